/*
 * Reward widgets for mail and level rewards. The base class only shows the widget in SetData and
 * hides it in Clear. The character and equipment subclasses read values[0] as a table key and fill
 * a thumbnail and badges from it. The gacha subclass reads values[0] as the reward type and
 * values[1] as the gift value, and picks type, grade and box sprites from them. Each subclass
 * calls the base SetData, so a widget is shown even when its table lookup fails.
 */
using UnityEngine;

public class UIObjectMailReward : MonoBehaviour
{
    private bool m_isAwake;
    private GameObject objSelf;

    private void Awake()
    {
        Awaken();
    }

    /// <summary>
    /// Unity runs Awake only once the object is active, so SetData and Clear call this themselves
    /// to have objSelf cached on an inactive widget.
    /// </summary>
    private void Awaken()
    {
        if (m_isAwake)
            return;

        m_isAwake = true;
        objSelf = gameObject;
    }

    /// <summary>
    /// The base ignores values and only activates the widget.
    /// </summary>
    public virtual void SetData(params int[] values)
    {
        Awaken();

        objSelf.SetActive(true);
    }

    public virtual void Clear()
    {
        Awaken();

        objSelf.SetActive(false);
    }
}

public class UIObjectMailRewardChar : UIObjectMailReward
{
    [SerializeField] private UITexture texChar;
    [SerializeField] private UISprite sprAttrib;
    [SerializeField] private UISprite sprGrade;

    public override void SetData(params int[] values)
    {
        BaseCommon.BaseCharacter data;
        // values[0] is the character key; an unknown key keeps the previous images but still shows
        // the widget.
        MonoSingleton<XtsDataManager>.Instance.TryGetBaseCharacter(values[0], out data);

        if (data != null)
        {
            texChar.mainTexture = MonoSingleton<ResourceManager>.Instance.GetCharThumbnailDirect(data.Icon);
            
            CommonDefine.AddEquipType emType = Singleton<AccountGameCharacterManager>.Instance.GetCharacterAttribute(values[0]);
            // The character's attribute maps through GetAttributeImageIndex into the small
            // attribute icon names.
            sprAttrib.spriteName = CommonDefine.ATTRIB_SMALL_ICON_NAMES[CommonDefine.GetAttributeImageIndex(emType)];
            // GradeMin indexes CHAR_GRADE_ICON_NAMES.
            sprGrade.spriteName = CommonDefine.CHAR_GRADE_ICON_NAMES[data.GradeMin];
            sprGrade.MakePixelPerfect();
        }

        base.SetData(values);
    }

    public override void Clear()
    {
        base.Clear();
        // The thumbnail asset is unloaded and its reference dropped, so the next SetData fetches
        // it again.
        if (texChar.mainTexture != null)
        {
            Resources.UnloadAsset(texChar.mainTexture);
            texChar.mainTexture = null;
        }
    }
}

public class UIObjectMailRewardEquip : UIObjectMailReward
{
    [SerializeField] private UITexture texItem;
    [SerializeField] private UISprite sprGrade;

    public override void SetData(params int[] values)
    {
        BaseCommon.BaseEquip_List data;
        // values[0] is the item key; EquipGrade indexes EQUIP_GRADE_ICON_NAMES.
        MonoSingleton<XtsDataManager>.Instance.TryGetItem(values[0], out data);

        if (data != null)
        {
            texItem.mainTexture = MonoSingleton<ResourceManager>.Instance.GetItemIconDirect(data.EquipAsset);
            sprGrade.spriteName = CommonDefine.EQUIP_GRADE_ICON_NAMES[data.EquipGrade];
            sprGrade.MakePixelPerfect();
        }

        base.SetData(values);
    }

    public override void Clear()
    {
        base.Clear();
    }
}

public class UIObjectMailRewardGacha : UIObjectMailReward
{
    [SerializeField] private UISprite sprGrade;
    [SerializeField] private UISprite sprBox;
    [SerializeField] private UISprite sprType; // 캐릭터, 아이템, 소울

    public override void SetData(params int[] values)
    {
        // The base call comes first, so the widget is shown even if the gift lookup fails.
        base.SetData(values);
        // Box mapping used below: 0 gives IconItemrBox1, 1 gives IconItemrBox2, 2 gives
        // IconItemrBox3, 3 gives IconItemrBox0.
        int BoxType = 0;

        BaseCommon.BaseGift gift_data = MonoSingleton<XtsDataManager>.Instance.GetGiftInfo(values[0], values[1]);

        // A missing gift row falls back to icon type 0.
        int nIconType = gift_data != null ? gift_data.GiftIconType : 0;
        // Types other than the four gacha kinds leave sprType and sprGrade as they were and
        // BoxType at 0.
        switch ((RCommon.eGiftRewardType)values[0])
        {
            // Exact grades 1 to 5 use that index of CHAR_GRADE_ICON_NAMES, while ranges use index
            // 0. Grades 3, 4 and range 2-4 select box 1; grade 5 and range 3-5 select box 2.
            // Example: ItemGachaGrade4 gives CHAR_GRADE_ICON_NAMES[4] and "IconItemrBox2".
            case RCommon.eGiftRewardType.ItemGacha:
                sprType.spriteName = "IconItemEquipBox";
                sprType.MakePixelPerfect();

                switch ((RCommon.eGiftRewardSubItemGachaType)nIconType)
                {
                    case RCommon.eGiftRewardSubItemGachaType.ItemGachaGrade1:
                        sprGrade.spriteName = CommonDefine.CHAR_GRADE_ICON_NAMES[1];
                        break;
                    case RCommon.eGiftRewardSubItemGachaType.ItemGachaGrade2:
                        sprGrade.spriteName = CommonDefine.CHAR_GRADE_ICON_NAMES[2];
                        break;
                    case RCommon.eGiftRewardSubItemGachaType.ItemGachaGrade1Between3:
                        sprGrade.spriteName = CommonDefine.CHAR_GRADE_ICON_NAMES[0];
                        break;

                    case RCommon.eGiftRewardSubItemGachaType.ItemGachaGrade3:
                        sprGrade.spriteName = CommonDefine.CHAR_GRADE_ICON_NAMES[3];
                        BoxType = 1;
                        break;
                    case RCommon.eGiftRewardSubItemGachaType.ItemGachaGrade4:
                        sprGrade.spriteName = CommonDefine.CHAR_GRADE_ICON_NAMES[4];
                        BoxType = 1;
                        break;
                    case RCommon.eGiftRewardSubItemGachaType.ItemGachaGrade2Between4:
                        sprGrade.spriteName = CommonDefine.CHAR_GRADE_ICON_NAMES[0];
                        BoxType = 1;
                        break;

                    case RCommon.eGiftRewardSubItemGachaType.ItemGachaGrade5:
                        sprGrade.spriteName = CommonDefine.CHAR_GRADE_ICON_NAMES[5];
                        BoxType = 2;
                        break;
                    case RCommon.eGiftRewardSubItemGachaType.ItemGachaGrade3Between5:
                        sprGrade.spriteName = CommonDefine.CHAR_GRADE_ICON_NAMES[0];
                        BoxType = 2;
                        break;
                    default:
                        sprGrade.spriteName = CommonDefine.CHAR_GRADE_ICON_NAMES[0];
                        break;
                }
                break;


            // The character gacha follows the same grade-to-sprite and grade-to-box pattern as the
            // item gacha.
            case RCommon.eGiftRewardType.CharacterGacha:
                sprType.spriteName = "IconItemCharacterBox";
                sprType.MakePixelPerfect();

                switch ((RCommon.eGiftRewardSubCharacterGachaType)nIconType)
                {
                    case RCommon.eGiftRewardSubCharacterGachaType.CharacterGachaGrade1:
                        sprGrade.spriteName = CommonDefine.CHAR_GRADE_ICON_NAMES[1];
                        break;
                    case RCommon.eGiftRewardSubCharacterGachaType.CharacterGachaGrade2:
                        sprGrade.spriteName = CommonDefine.CHAR_GRADE_ICON_NAMES[2];
                        break;
                    case RCommon.eGiftRewardSubCharacterGachaType.CharacterGachaGrade1Between3:
                        sprGrade.spriteName = CommonDefine.CHAR_GRADE_ICON_NAMES[0];
                        break;

                    case RCommon.eGiftRewardSubCharacterGachaType.CharacterGachaGrade3:
                        sprGrade.spriteName = CommonDefine.CHAR_GRADE_ICON_NAMES[3];
                        BoxType = 1;
                        break;
                    case RCommon.eGiftRewardSubCharacterGachaType.CharacterGachaGrade4:
                        sprGrade.spriteName = CommonDefine.CHAR_GRADE_ICON_NAMES[4];
                        BoxType = 1;
                        break;
                    case RCommon.eGiftRewardSubCharacterGachaType.CharacterGachaGrade2Between4:
                        sprGrade.spriteName = CommonDefine.CHAR_GRADE_ICON_NAMES[0];
                        BoxType = 1;
                        break;

                    case RCommon.eGiftRewardSubCharacterGachaType.CharacterGachaGrade5:
                        sprGrade.spriteName = CommonDefine.CHAR_GRADE_ICON_NAMES[5];
                        BoxType = 2;
                        break;
                    case RCommon.eGiftRewardSubCharacterGachaType.CharacterGachaGrade3Between5:
                        sprGrade.spriteName = CommonDefine.CHAR_GRADE_ICON_NAMES[0];
                        BoxType = 2;
                        break;
                    default:
                        sprGrade.spriteName = CommonDefine.CHAR_GRADE_ICON_NAMES[0];
                        break;
                }
                break;


            case RCommon.eGiftRewardType.SoulGacha:
                sprType.spriteName = "IconItemSoulBox";
                sprType.MakePixelPerfect();

                // Soul grades index EQUIP_GRADE_ICON_NAMES in the same pattern, but the default
                // case takes CHAR_GRADE_ICON_NAMES[0].
                switch ((RCommon.eGiftRewardSubSoulGachaType)nIconType)
                {
                    case RCommon.eGiftRewardSubSoulGachaType.SoulGachaGrade1:
                        sprGrade.spriteName = CommonDefine.EQUIP_GRADE_ICON_NAMES[1];
                        break;
                    case RCommon.eGiftRewardSubSoulGachaType.SoulGachaGrade2:
                        sprGrade.spriteName = CommonDefine.EQUIP_GRADE_ICON_NAMES[2];
                        break;
                    case RCommon.eGiftRewardSubSoulGachaType.SoulGachaGrade1Between3:
                        sprGrade.spriteName = CommonDefine.EQUIP_GRADE_ICON_NAMES[0];
                        break;

                    case RCommon.eGiftRewardSubSoulGachaType.SoulGachaGrade3:
                        sprGrade.spriteName = CommonDefine.EQUIP_GRADE_ICON_NAMES[3];
                        BoxType = 1;
                        break;
                    case RCommon.eGiftRewardSubSoulGachaType.SoulGachaGrade4:
                        sprGrade.spriteName = CommonDefine.EQUIP_GRADE_ICON_NAMES[4];
                        BoxType = 1;
                        break;
                    case RCommon.eGiftRewardSubSoulGachaType.SoulGachaGrade2Between4:
                        sprGrade.spriteName = CommonDefine.EQUIP_GRADE_ICON_NAMES[0];
                        BoxType = 1;
                        break;

                    case RCommon.eGiftRewardSubSoulGachaType.SoulGachaGrade5:
                        sprGrade.spriteName = CommonDefine.EQUIP_GRADE_ICON_NAMES[5];
                        BoxType = 2;
                        break;
                    case RCommon.eGiftRewardSubSoulGachaType.SoulGachaGrade3Between5:
                        sprGrade.spriteName = CommonDefine.EQUIP_GRADE_ICON_NAMES[0];
                        BoxType = 2;
                        break;
                    default:
                        sprGrade.spriteName = CommonDefine.CHAR_GRADE_ICON_NAMES[0];
                        break;
                }
                break;

            case RCommon.eGiftRewardType.RandomGacha:
                sprType.spriteName = "IconItemRandomBox";
                sprType.MakePixelPerfect();

                // The random gacha reads the icon type through the soul-gacha enum and always
                // clears the grade sprite, so the badge is hidden below. Grade1 maps to box 3,
                // Grade3 to box 1, Grade4 to box 2, and the rest to box 0.
                switch ((RCommon.eGiftRewardSubSoulGachaType)nIconType)
                {
                    case RCommon.eGiftRewardSubSoulGachaType.SoulGachaGrade1:
                        sprGrade.spriteName = string.Empty;
                        BoxType = 3;
                        break;
                    case RCommon.eGiftRewardSubSoulGachaType.SoulGachaGrade2:
                        sprGrade.spriteName = string.Empty;
                        break;
                    case RCommon.eGiftRewardSubSoulGachaType.SoulGachaGrade3:
                        sprGrade.spriteName = string.Empty;
                        BoxType = 1;
                        break;
                    case RCommon.eGiftRewardSubSoulGachaType.SoulGachaGrade4:
                        sprGrade.spriteName = string.Empty;
                        BoxType = 2;
                        break;

                    default:
                        sprGrade.spriteName = string.Empty;
                        break;
                }
                break;
        }

        switch (BoxType)
        {
            case 1: sprBox.spriteName = "IconItemrBox2"; break;
            case 2: sprBox.spriteName = "IconItemrBox3"; break;
            case 3: sprBox.spriteName = "IconItemrBox0"; break;
            default: sprBox.spriteName = "IconItemrBox1"; break;
        }

        // An empty grade name hides the badge; otherwise the badge is shown and resized to its
        // sprite.
        if (string.IsNullOrEmpty(sprGrade.spriteName))
        {
            sprGrade.gameObject.SetActive(false);
        }
        else
        {
            sprGrade.gameObject.SetActive(true);
            sprGrade.MakePixelPerfect();
        }
    }

    public override void Clear()
    {
        base.Clear();
    }
}
