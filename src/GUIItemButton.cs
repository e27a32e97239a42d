using UnityEngine;

/// <summary>
/// A GUIItem that shows the texture of its state on its GUITexture; a disabled one shows the
/// disabled texture and sends no events.
/// </summary>
public class GUIItemButton : GUIItem
{
	public Texture2D _texNormalState;
	public Texture2D _texSelectedState;
	public Texture2D _texHoverState;
	public Texture2D _texDisabledState;

	protected override void SetPressed(bool pressed)
	{
		base.SetPressed(pressed);
		Show(pressed ? _texSelectedState : _texNormalState);
	}

	public void setDisabled(bool disabled)
	{
		mbDisabled = disabled;
		mbPressed = false;
		Show(disabled ? _texDisabledState : _texNormalState);
	}

	void Show(Texture2D texture)
	{
		if(texture != null && guiTexture != null)
			guiTexture.texture = texture;
	}
}
