/*
 * Fills a character thumbnail slot with icon, level, an optional name, and grade and attribute
 * badges. Inactive characters show only image and level, and labelName and spriteGradeBack are
 * skipped when unassigned.
 */
using UnityEngine;

public class UIObjectSlotCharacter : MonoBehaviour
{
    [SerializeField]
    private UITexture textureImage;

    [SerializeField]
    private UILabel labelLevel;

    [SerializeField]
    private UILabel labelName;

    [SerializeField]
    private UISprite spriteGrade;

    [SerializeField]
    private UISprite spriteGradeBack;

    [SerializeField]
    private UISprite spriteAttr;

    public void SetData(global::AccountGameCharacter accoutcharacter)
    {
        textureImage.mainTexture = MonoSingleton<ResourceManager>.Instance.GetCharThumbnailDirect(accoutcharacter.BaseCharacterData.Icon);
        labelLevel.text = Localization.Get("NumberLevel", accoutcharacter.Level);
        if (labelName != null)
        {
            labelName.text = accoutcharacter.CharacterName;
        }

        // Grade, backdrop and attribute sprites are shown only for active characters and hidden
        // otherwise, so a reused slot keeps no stale badges.
        if (accoutcharacter.IsActive)
        {
            spriteGrade.gameObject.SetActive(true);
            // GradeLevel indexes the icon table directly, while the backdrop uses the base data's
            // GradeMax.
            spriteGrade.spriteName = CommonDefine.CHAR_GRADE_ICON_NAMES[accoutcharacter.GradeLevel];
            spriteGrade.MakePixelPerfect();
            if (spriteGradeBack != null)
            {
                spriteGradeBack.gameObject.SetActive(true);
                spriteGradeBack.spriteName = CommonDefine.CHAR_GRADE_SHADOW_ICON_NAMES[accoutcharacter.BaseCharacterData.GradeMax];
                spriteGradeBack.MakePixelPerfect();
            }

            // An Attribute of 0 hides the icon; other values are mapped to a table index through
            // GetAttributeImageIndex.
            if (accoutcharacter.Attribute != 0)
            {
                spriteAttr.gameObject.SetActive(true);
                spriteAttr.spriteName = CommonDefine.ATTRIB_SMALL_ICON_NAMES[CommonDefine.GetAttributeImageIndex(accoutcharacter.Attribute)];
            }
            else
            {
                spriteAttr.gameObject.SetActive(false);
            }
        }
        else
        {
            spriteGrade.gameObject.SetActive(false);
            if (spriteGradeBack != null)
            {
                spriteGradeBack.gameObject.SetActive(false);
            }

            spriteAttr.gameObject.SetActive(false);
        }
    }
}
