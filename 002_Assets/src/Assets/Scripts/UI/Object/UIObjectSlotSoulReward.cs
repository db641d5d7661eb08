/*
 * Fills a reward slot with a character's thumbnail, name, grade icons and attribute icon for an
 * ID. If the character lookup fails, the image, name and grade sprites keep whatever they showed
 * before, but the attribute icon is still updated.
 */
using UnityEngine;

public class UIObjectSlotSoulReward : MonoBehaviour
{
	public UITexture textureImage;
	public UILabel labelName;
	public UISprite spriteGrade;
	public UISprite spriteGradeBack;
	public UISprite spriteAttr;

	public void SetData(int soulID)
	{
		// The slot is shown before the lookup, so it stays visible even when no character matches.
		this.gameObject.SetActive(true);
		BaseCommon.BaseCharacter baseCharacter;
		if (MonoSingleton<XtsDataManager>.Instance.TryGetBaseCharacter(soulID, out baseCharacter))
		{
			textureImage.mainTexture = MonoSingleton<ResourceManager>.Instance.GetCharThumbnailDirect(baseCharacter.Icon);
			labelName.text = baseCharacter.Name;

			spriteGrade.gameObject.SetActive(true);
			spriteGrade.spriteName = CommonDefine.CHAR_GRADE_ICON_NAMES[baseCharacter.GradeMin];
			spriteGrade.MakePixelPerfect();

			spriteGradeBack.gameObject.SetActive(true);
			// The back sprite uses the maximum grade, while the front sprite uses the minimum
			// grade.
			spriteGradeBack.spriteName = CommonDefine.CHAR_GRADE_SHADOW_ICON_NAMES[baseCharacter.GradeMax];
			spriteGradeBack.MakePixelPerfect();
		}
        // The attribute sprite is optional and is skipped when unassigned.
        if (spriteAttr != null)
        {
            CommonDefine.AddEquipType attr = Singleton<AccountGameCharacterManager>.Instance.GetCharacterAttribute(soulID);
            // A zero attribute hides the icon, so a reused slot does not keep an earlier icon.
            if ((int)attr != 0)
            {
                spriteAttr.gameObject.SetActive(true);
                spriteAttr.spriteName = CommonDefine.ATTRIB_SMALL_ICON_NAMES[CommonDefine.GetAttributeImageIndex(attr)];
            }
            else
            {
                spriteAttr.gameObject.SetActive(false);
            }
        }
	}
}
