/// <summary>Moves its item in when its screen enters.</summary>
public class MenuItemEntryAnim : MenuItemAnim
{
}
