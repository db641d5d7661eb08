/*
 * Shows a soul obtained for a character: its image, running count, name, grade range, attribute,
 * and how many more souls the next step needs. SetData checks whether the account owns the
 * character. An owned character compares its soul count with the threshold for its current grade
 * when active, or for grade 0 when not. An unowned one compares the SoulCount argument with the
 * grade-0 threshold. Closing via btnClose or the skip object invokes eventResult, then Out.
 */
using UnityEngine;

public class PanelPopupSoulScene : UIPopupPanel
{
    public GameObject btnClose;

    public UITexture textureSoulImage;
    public UILabel labelSoulName;
    public UILabel labelSoulText;
    public UILabel labelSoulNum;
    public UISprite spriteGrade;
    public UISprite spriteGradeShadow;
    public UISprite spriteAttr;
    public GameObject objNew;
    public GameObject objSkip;
    public UIObjectSimpleCharStat uiobjSimpleCharStat;
    /// <summary>
    /// Invoked before Out by both close paths.
    /// </summary>
    public System.Action eventResult;

    void Awake()
    {
        UIEventListener.Get(btnClose).onClick = OnClickFunction;
        UIEventListener.Get(objSkip).onClick = OnClickFunction;
    }

    public void SetData(BaseCommon.BaseCharacter baseCharacter, int SoulCount)
    {
        //	キャラクタ画像
        textureSoulImage.mainTexture = MonoSingleton<ResourceManager>.Instance.GetCharThumbnailDirect(baseCharacter.Icon);

        //	何個目かを表示
        labelSoulNum.text = SoulCount.ToString();

        //  ソウルを獲得
        labelSoulName.text = Localization.Get("PanelPopupSoulScene_SoulScout_Head", baseCharacter.Name);

        //	属性Grade表示
        SetAttar(baseCharacter);

        //	所持キャラかどうか
        AccountGameCharacter account;
        if (Singleton<AccountGameCharacterManager>.Instance.TryGetGameCharacterFromCharId(baseCharacter.Id, false, out account))
        {
            // ソウル数
            int AccSoul = account.SoulCount;

            int MaxSoulData = 0;
            // The New marker shows when the owned count is 1 or less, and while it shows, the skip
            // object does nothing.
            objNew.SetActive(AccSoul <= 1);
            uiobjSimpleCharStat.SetData(account);
            if (account.IsActive)
            {
                MaxSoulData = MonoSingleton<XtsDataManager>.Instance.GetGradeUpgradeSoulNum(account.BaseCharacterData.SoulNumKey, account.GradeLevel); //  最大ソウル数

                // For example, with a threshold of 10, owning 7 shows 3 remaining, and owning 10
                // or more shows the max text.
                if( AccSoul >= MaxSoulData )
                {
                    labelSoulText.text = Localization.Get("PanelPopupSoulScene_SoulEnchant_Max");
                }
                else
                {
                    int NextSoul = MaxSoulData - AccSoul;   // 次のグレード変化に必要なソウル数
                    labelSoulText.text = Localization.Get("PanelPopupSoulScene_SoulEnchant_Count", NextSoul);
                }
            }
            else
            {
                MaxSoulData = MonoSingleton<XtsDataManager>.Instance.GetGradeUpgradeSoulNum(account.BaseCharacterData.SoulNumKey, 0); //  最大ソウル数

                if( AccSoul >= MaxSoulData )
                {
                    labelSoulText.text = Localization.Get("PanelPopupSoulScene_SoulScout_Max");
                }
                else
                {
                    int NextSoul = MaxSoulData - AccSoul;   // 次のグレード変化に必要なソウル数
                    labelSoulText.text = Localization.Get("PanelPopupSoulScene_SoulScout_Count", NextSoul, account.CharacterName);
                }
            }
        }
        else
        {
            // The SoulCount argument is subtracted from the grade-0 threshold. For example, a
            // threshold of 10 and a SoulCount of 1 shows 9.
            int MaxSoul = SoulCount;
            int MaxSoulData = MonoSingleton<XtsDataManager>.Instance.GetGradeUpgradeSoulNum(baseCharacter.SoulNumKey, 0); //  最大ソウル数
            int NextSoul = MaxSoulData - MaxSoul;   // 次のグレード変化に必要なソウル数
            labelSoulText.text = Localization.Get("PanelPopupSoulScene_SoulScout_Count", NextSoul, baseCharacter.Name);
        }
    }

    /// <summary>
    /// The grade icon uses the minimum grade and the shadow uses the maximum, so together they show
    /// the range.
    /// </summary>
    void SetAttar(BaseCommon.BaseCharacter baseCharacter)
    {
        //	グレード範囲
        spriteGrade.spriteName = CommonDefine.CHAR_GRADE_ICON_NAMES[baseCharacter.GradeMin];
        // Resizes the sprite to its native pixel size after the sprite name changes.
        spriteGrade.MakePixelPerfect();
        spriteGradeShadow.spriteName = CommonDefine.CHAR_GRADE_SHADOW_ICON_NAMES[baseCharacter.GradeMax];
        spriteGradeShadow.MakePixelPerfect();

        //	属性
        CommonDefine.AddEquipType _type = Singleton<AccountGameCharacterManager>.Instance.GetCharacterAttribute(baseCharacter.Id);
        // The attribute comes from the account manager by character id and is mapped to an icon
        // index by GetAttributeImageIndex.
        spriteAttr.spriteName = CommonDefine.ATTRIB_ICON_NAMES[CommonDefine.GetAttributeImageIndex(_type)];
    }

    void OnClickFunction(GameObject go)
    {
        //	決定ボタン
        if (btnClose == go)
        {
            Utility.SafeInvoke(eventResult);
            Out();
        }

        else if (objSkip == go)
        {
            if (objNew.activeSelf)
                return;

            Utility.SafeInvoke(eventResult);
            Out();
        }
    }
}
