/*
 * Character icon that also shows a small attribute badge sprite.
 */
using UnityEngine;

public class UIObjectCharIconAttrib : UIObjectCharacterIcon
{
	public UISprite sprAttrib;

	public void Activate(CommonDefine.AddEquipType type, string thumbnail_img)
	{
		Activate(thumbnail_img);

		sprAttrib.gameObject.SetActive(true);
		// The type becomes an image index, which selects the small badge sprite name.
		sprAttrib.spriteName = CommonDefine.ATTRIB_SMALL_ICON_NAMES[CommonDefine.GetAttributeImageIndex(type)];
	}

	public override void Clear()
	{
		base.Clear();

		sprAttrib.gameObject.SetActive(false);
	}
}
