/*
 * Shows the option stats of an item at a given enchant level and a star point derived from them.
 * SetData looks up the item, then the effect row for its enchant key and level. It fills one
 * StatData row for each option with a non-zero effect id and blanks the rest. It then computes the
 * star point from the flat attack ("Sing") and HP totals alone. UIObjectItemStatDiff reuses that
 * result to compare against the item the target character wears in the same slot.
 */
using UnityEngine;

public class UIObjectItemStat : MonoBehaviour
{
    /// <summary>
    /// labelStat and objArrow may be left unassigned; labelStatPoint must be set on every entry.
    /// </summary>
    [System.Serializable]
    public class StatData
    {
        public UILabel labelStat;
        public UILabel labelStatPoint;
        public GameObject objArrow;
    }

    [SerializeField] private UILabel labelStatStar;
    [SerializeField] private UILabel labelStarPoint;
    [SerializeField] private StatData[] statData;

    /// <summary>
    /// These are protected so the subclass can read the lookup results and star point after
    /// base.SetData.
    /// </summary>
    protected BaseCommon.BaseEquip_List m_targetItem;
    protected BaseCommon.BaseEquip_Effect m_targetEffectData;
    protected int m_nStarPoint;

    private void Awake()
    {
        if (labelStatStar != null)
            labelStatStar.text = Localization.Get("StarValue");
    }

    public virtual void SetData(int item_key, int enchant)
    {
        MonoSingleton<XtsDataManager>.Instance.TryGetItem(item_key, out m_targetItem);
        // A missing item or effect row returns early, leaving the labels and m_nStarPoint at their
        // previous values.
        if (m_targetItem == null)
            return;

        MonoSingleton<XtsDataManager>.Instance.TryGetItemEffect(m_targetItem.EquipEnchantKey, enchant, out m_targetEffectData);

        if (m_targetEffectData == null)
            return;

        int nHPPoint, nAttackPoint;
        nAttackPoint = nHPPoint = 0;
        
        // Filled rows are packed from the top: with option IDs 0, 5 and 7, rows 0 and 1 show
        // options 2 and 3 and row 2 is blanked. statData needs at least as many entries as there
        // are non-zero options.
        int nSetIndex = 0;
        if (m_targetEffectData.OptionEffectID1 > 0)
            SetStatData(nSetIndex++, m_targetEffectData.OptionEffectID1, m_targetEffectData.OptionType1, m_targetEffectData.OptionValue1, ref nAttackPoint, ref nHPPoint);
        if (m_targetEffectData.OptionEffectID2 > 0)
            SetStatData(nSetIndex++, m_targetEffectData.OptionEffectID2, m_targetEffectData.OptionType2, m_targetEffectData.OptionValue2, ref nAttackPoint, ref nHPPoint);
        if (m_targetEffectData.OptionEffectID3 > 0)
            SetStatData(nSetIndex++, m_targetEffectData.OptionEffectID3, m_targetEffectData.OptionType3, m_targetEffectData.OptionValue3, ref nAttackPoint, ref nHPPoint);

        //남은 Stat Object 초기화
        for (int nIndex = nSetIndex; nIndex < statData.Length; nIndex++)
        {
            if (statData[nIndex].labelStat != null)
                statData[nIndex].labelStat.text = string.Empty;
            statData[nIndex].labelStatPoint.text = string.Empty;

            if(statData[nIndex].objArrow != null)
                statData[nIndex].objArrow.SetActive(false);
        }

        // StarPoint 계산
        m_nStarPoint = AccountGameCharacter.GetStarPointFromStat(nAttackPoint, nHPPoint);

        // Example: flat Sing 50 plus flat HP 200 give GetStarPointFromStat(50, 200), shown through
        // the "Number" string.
        labelStarPoint.text = Localization.Get("Number", m_nStarPoint);
    }

    /// <summary>
    /// effect_id indexes ADDSTAT_TYPE_NAME. Type 1 is shown as a flat "NumberPlus" value and any
    /// other type as "NumberPercent".
    /// </summary>
    private void SetStatData(int index,int effect_id, int type, int value, ref int sing_value, ref int hp_value)
    {
        if (statData[index].labelStat != null)
            statData[index].labelStat.text = Localization.Get(CommonDefine.ADDSTAT_TYPE_NAME[effect_id]);
        
        if (statData[index].objArrow != null)
            statData[index].objArrow.SetActive(true);

        //숫자+ or 숫자%
        string strFormat = type == 1 ? "NumberPlus" : "NumberPercent";
        statData[index].labelStatPoint.text = Localization.Get(strFormat, value);

        // A percent option or any effect other than HP and Sing is only displayed. Example: flat
        // Sing 50, percent HP 10 and flat HP 200 leave sing_value at 50 and hp_value at 200.
        if (type == 1) //고정치만 스타포인트 계산에 넣는다.
        {
            switch ((CommonDefine.AddEquipType)effect_id)
            {
                case CommonDefine.AddEquipType.HP:
                    hp_value += (int)value;
                    break;
                case CommonDefine.AddEquipType.Sing:
                    sing_value += (int)value;
                    break;
            }
        }
    }

    /// <summary>
    /// Only the point labels are blanked; stat names and arrows keep their last state.
    /// </summary>
    public virtual void Clear()
    {
        m_targetItem = null;
        m_targetEffectData = null;

        for(int i = 0, end =statData.Length; i < end; ++i)
            statData[i].labelStatPoint.text = string.Empty;
    }
}

public class UIObjectItemStatDiff : UIObjectItemStat
{
    [SerializeField] private UILabel labelStarUpValue;
    [SerializeField] private UILabel labelStarDownValue;
    
    /// <summary>
    /// The star point from base.SetData is compared with the one produced by the character's item
    /// in the same slot.
    /// </summary>
    public void SetData(AccountGameCharacter target_char, int item_key, int enchant)
    {
        base.SetData(item_key,enchant);
        if (m_targetItem == null)
            return;
        
        // An empty slot gives a null charItem, so both flat totals stay 0.
        AccountGameCharacterItem charItem = target_char.GetAccountGameCharacterItem((CommonDefine.ItemType)m_targetItem.EquipSlot);

        //공격력
        int nAttackAdd = 0;
        int nAttackAddPer = 0;
        if (charItem != null)
            AccountGameCharacterItem.GetAddedStat(CommonDefine.AddEquipType.Sing, charItem.ItemId, charItem.Enchant, ref nAttackAdd, ref nAttackAddPer);
        //체력
        int nHpAdd = 0;
        int nHpAddPer = 0;
        if (charItem != null)
            AccountGameCharacterItem.GetAddedStat(CommonDefine.AddEquipType.HP, charItem.ItemId, charItem.Enchant, ref nHpAdd, ref nHpAddPer);
        
        // Only the flat parts feed the star point, as in the base class; the percent outputs are
        // not used here.
        int nCharTotalStarPoint = AccountGameCharacter.GetStarPointFromStat(nAttackAdd, nHpAdd);

        //비교
        int compareStar = m_nStarPoint - nCharTotalStarPoint;

        //계산이 같을 경우 모두 비활성
        if (compareStar == 0)
        {
            // Example: this item at 150 against a worn 170 gives -20, which falls to the down
            // label and is negated to show 20.
            labelStarDownValue.gameObject.SetActive(false);
            labelStarUpValue.gameObject.SetActive(false);
            return;
        }

        //장착부위가 비어 있거나 더 좋을 때
        if (compareStar > 0)
        {
            labelStarDownValue.gameObject.SetActive(false);
            labelStarUpValue.gameObject.SetActive(true);

            labelStarUpValue.text = Localization.Get("Number", compareStar);
        }
        //안좋을 때
        else
        {
            labelStarUpValue.gameObject.SetActive(false);
            labelStarDownValue.gameObject.SetActive(true);
            
            labelStarDownValue.text = Localization.Get("Number", -compareStar);
        }
    }

    /// <summary>
    /// Only the base state is cleared; the up and down labels keep their last visibility.
    /// </summary>
    public override void Clear()
    {
        base.Clear();
    }
}
