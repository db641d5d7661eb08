/*
 * Shows an equipped item's icon and grade at a fixed position so it can be played as an effect.
 * Play restarts the effect by deactivating and reactivating the object, which makes components
 * that start on enable run again.
 */
using UnityEngine;

public class UIObjectEquipEffect : MonoBehaviour
{
	/// <summary>
	/// The slot positions in SetData share y 196 and step 86 units along x, from -21 through 65 and
	/// 151 to 237.
	/// </summary>
	public enum slotPosType
	{
		None,
		SlotOne,
		SlotTwo,
		SlotThree,
		SlotFour
	}

	public UITexture textureImage;

	public UISprite spriteEquipGrade;

	public void Play()
	{
		base.gameObject.SetActive(false);
		base.gameObject.SetActive(true);
	}

	public void SetData(AccountGameCharacterItem equipitemData)
	{
		// Without BaseEquip data, the icon and grade keep their previous values, but the object is
		// still repositioned.
		if (equipitemData.BaseEquip != null)
		{
			this.textureImage.mainTexture = MonoSingleton<ResourceManager>.Instance.GetItemIconDirect(equipitemData.BaseEquip.EquipAsset);
			this.spriteEquipGrade.spriteName = CommonDefine.EQUIP_GRADE_ICON_NAMES[equipitemData.BaseEquip.EquipGrade];
			this.spriteEquipGrade.MakePixelPerfect();
		}
		UIObjectEquipEffect.slotPosType slotPosType = UIObjectEquipEffect.slotPosType.SlotOne;
		base.gameObject.transform.position = Vector3.zero;
		switch (slotPosType)
		{
		case UIObjectEquipEffect.slotPosType.SlotOne:
			base.gameObject.transform.localPosition = new Vector3(-21f, 196f, 0f);
			break;
		case UIObjectEquipEffect.slotPosType.SlotTwo:
			base.gameObject.transform.localPosition = new Vector3(65f, 196f, 0f);
			break;
		case UIObjectEquipEffect.slotPosType.SlotThree:
			base.gameObject.transform.localPosition = new Vector3(151f, 196f, 0f);
			break;
		case UIObjectEquipEffect.slotPosType.SlotFour:
			base.gameObject.transform.localPosition = new Vector3(237f, 196f, 0f);
			break;
		}
	}
}
