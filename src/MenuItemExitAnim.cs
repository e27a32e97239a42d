/// <summary>Moves its item out when its screen exits.</summary>
public class MenuItemExitAnim : MenuItemAnim
{
}
