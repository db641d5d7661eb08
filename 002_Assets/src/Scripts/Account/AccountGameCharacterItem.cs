using UnityEngine;
using BaseCommon;

/// <summary>
/// Equipment information characters maintained by the game.
/// Sits in the character is one coming out of AccountGameCharacter.
/// </summary>
public class AccountGameCharacterItem
{
    private long m_srl = 0;
    private bool m_isMaxEnchant;
    private int m_starPoint;
	private AccountGameCharacter m_owner_char;

    /// <summary>
    /// Get the equipment ID.
    /// </summary>
    /// <value>The identifier.</value>
    public int ItemId
    {
        get
        {
            // 0 when no base equipment data is loaded.
            return m_equip == null ? 0 : m_equip.Id;
        }
    }

    /// <summary>
    /// Get the grade.
    /// </summary>
    /// <value>The grade.</value>
    public byte Grade
    {
        get
        {
            // Falls back to 1, not 0, when no base data is loaded.
            return m_equip != null ? (byte)m_equip.EquipGrade : (byte)(1);
        }
    }

    /// <summary>
    /// Starting stars when a character has a specified equipment combination of
    /// </summary>
    /// <value>The star point.</value>
    public int StarPoint
    {
        get{
            return m_starPoint;
        }
    }

    private BaseEquip_List m_equip = null;
    private BaseEquip_Effect m_equipEffect = null;
    private RCommon.ItemInfo m_itemEquipInfo = null;

    /// <summary>
    /// Equipment ID of the user owning.
    /// </summary>
    /// <value>The item srl.</value>
    public long ItemSrl
    {
        get
        {
            return m_srl;
        }
    }

    /// <summary>
    /// Get the enchant level.
    /// </summary>
    /// <value>The enchant.</value>
    public byte Enchant
    {
        get
        {
            // Comes only from the server item info, which the id-and-enchant overload of
            // UpdateData never sets.
            return m_itemEquipInfo != null ? m_itemEquipInfo.Enchant : (byte)(0);
        }
    }

    /// <summary>
    /// Determine whether the enchant level is MAX.
    /// </summary>
    /// <value><c>true</c> if this instance is max enchant; otherwise, <c>false</c>.</value>
    public bool IsMaxEnchant
    {
        get
        {
            return m_isMaxEnchant;
        }
    }

    /// <summary>
    /// Determines whether this instance is equipped with equipment.
    /// </summary>
    /// <value><c>true</c> if this instance is equip; otherwise, <c>false</c>.</value>
    public bool IsEquip
    {
        get
        {
            // A serial of 0 means no item. Refresh resets it to 0 whenever a lookup fails.
            return m_srl != 0;
        }
    }

    public BaseEquip_List BaseEquip
    {
        get
        {
            return m_equip;
        }
    }

    public BaseEquip_Effect BaseEquipEffect
    {
        get
        { 
            return m_equipEffect;
        }
    }

    /// <summary>
    /// Update and Refresh.
    /// </summary>
    /// <param name="item_srl">Item srl.</param>
    private void Refresh(long item_srl){
        // The serial is stored first and cleared again below if the item info or its base data
        // cannot be found. A failed refresh therefore always leaves an empty slot with serial,
        // base data, effect and item info all reset.
        this.m_isMaxEnchant = false;
        this.m_srl = item_srl;

        Singleton<AccountItemManager>.Instance.TryGetItemInfo(item_srl, out this.m_itemEquipInfo);
        if(this.m_itemEquipInfo != null){
            MonoSingleton<XtsDataManager>.Instance.TryGetItem(this.m_itemEquipInfo.ItemKey, out this.m_equip);
        }
        if(this.m_equip != null && this.m_itemEquipInfo != null){
            MonoSingleton<XtsDataManager>.Instance.TryGetItemEffect(this.m_equip.EquipEnchantKey, this.m_itemEquipInfo.Enchant, out this.m_equipEffect);
            // Reaching EquipEnchantMax, or going past it, counts as max.
            this.m_isMaxEnchant = this.m_itemEquipInfo.Enchant >= this.m_equip.EquipEnchantMax;
        }else{
            this.m_srl = 0;
            this.m_equip = null;
            this.m_equipEffect = null;
            this.m_itemEquipInfo = null;
        }
    }

    public void UpdateData(long item_srl, AccountGameCharacter owner_char){
        this.Refresh(item_srl);

        // Reset before the early return, so an empty slot or a missing owner gives 0 rather than a
        // value from an earlier call.
        this.m_starPoint = 0;
        if(this.m_itemEquipInfo == null || owner_char == null){
            return;
        }

        this.m_starPoint = GetStarPoint (owner_char, this.m_itemEquipInfo.ItemKey, this.m_itemEquipInfo.Enchant);
    }

    public void UpdateData(int item_id, int enchant, AccountGameCharacter owner_char){
        // The serial and server item info are not touched here. They stay as the last serial-based
        // refresh left them.
        MonoSingleton<XtsDataManager>.Instance.TryGetItem(item_id, out this.m_equip);
        if(this.m_equip != null){
            MonoSingleton<XtsDataManager>.Instance.TryGetItemEffect(this.m_equip.EquipEnchantKey, enchant, out this.m_equipEffect);
            this.m_isMaxEnchant = enchant >= this.m_equip.EquipEnchantMax;
        }else{
            this.m_equipEffect = null;
            this.m_isMaxEnchant = false;
        }
        // With an unknown id no bonus is found, so both stats reach GetStarPointFromStat as 0.
        this.m_starPoint = GetStarPoint (owner_char, item_id, (byte)enchant);
    }

    /// <summary>
    /// Gets the added stat.
    /// Gets the added amount and percentage.
    /// </summary>
    /// <param name="type">Type.</param>
    /// <param name="item_id">Item identifier.</param>
    /// <param name="enchant_level">Enchant level.</param>
    /// <param name="added">Added.</param>
    /// <param name="percent">Percent.</param>
    public static void GetAddedStat(CommonDefine.AddEquipType type, int item_id, byte enchant_level, ref int added, ref int percent){
        // Adds into the caller's totals instead of setting them, so callers must zero added and
        // percent first. If the item or its effect row is missing, the totals are left unchanged.
        // The three option slots are checked independently and matching slots sum. Option type 2
        // goes to percent; any other type goes to added.
        BaseEquip_List equip = null;
        MonoSingleton<XtsDataManager>.Instance.TryGetItem(item_id, out equip);
        if(equip == null){
            return;
        }

        BaseEquip_Effect effect = null;
        MonoSingleton<XtsDataManager>.Instance.TryGetItemEffect(equip.EquipEnchantKey, enchant_level, out effect);
        if(effect == null){
            return;
        }

        if(effect.OptionEffectID1 == (int)type){
            if(effect.OptionType1 == 2){
                percent += effect.OptionValue1;
            }else{
                added += effect.OptionValue1;
            }
        }
        if(effect.OptionEffectID2 == (int)type){
            if(effect.OptionType2 == 2){
                percent += effect.OptionValue2;
            }else{
                added += effect.OptionValue2;
            }
        }
        if(effect.OptionEffectID3 == (int)type){
            if(effect.OptionType3 == 2){
                percent += effect.OptionValue3;
            }else{
                added += effect.OptionValue3;
            }
        }
    }

    /// <summary>
    /// Gets the added amount and percentage for the given attribute.
    /// Options with effect ID 10 are counted as well.
    /// </summary>
    /// <param name="type">Target attribute.</param>
    /// <param name="item_id">Equipment identifier.</param>
    /// <param name="enchant_level">Enchant level.</param>
    /// <param name="added">Sum of the option values of type 1.</param>
    /// <param name="percent">Sum of the option values of type 2.</param>
    public static void GetAddedStatAttribute(CommonDefine.AddEquipType type, int item_id, byte enchant_level, ref int added, ref int percent){
        BaseEquip_List equip = null;
        MonoSingleton<XtsDataManager>.Instance.TryGetItem(item_id, out equip);
        if(equip == null){
            return;
        }

        BaseEquip_Effect effect = null;
        MonoSingleton<XtsDataManager>.Instance.TryGetItemEffect(equip.EquipEnchantKey, enchant_level, out effect);
        if(effect == null){
            return;
        }

        if(effect.OptionEffectID1 == (int)type || effect.OptionEffectID1 == 10){
            if(effect.OptionType1 == 2){
                percent += effect.OptionValue1;
            }else{
                added += effect.OptionValue1;
            }
        }
        if(effect.OptionEffectID2 == (int)type || effect.OptionEffectID2 == 10){
            if(effect.OptionType2 == 2){
                percent += effect.OptionValue2;
            }else{
                added += effect.OptionValue2;
            }
        }
        if(effect.OptionEffectID3 == (int)type || effect.OptionEffectID3 == 10){
            if(effect.OptionType3 == 2){
                percent += effect.OptionValue3;
            }else{
                added += effect.OptionValue3;
            }
        }
    }

    /// <summary>
    /// Gets the star point.
    /// </summary>
    /// <returns>The star point.</returns>
    /// <param name="char_data">Char data.</param>
    /// <param name="item_id">Item identifier.</param>
    /// <param name="enchant_level">Enchant level.</param>
    public static int GetStarPoint(AccountGameCharacter char_data, int item_id, byte enchant_level){
        // Yields only the item's bonus, not the character's total stat. The base is the grade
        // value plus the level value; it is scaled by the item's percent, then the flat amount is
        // added.
        int added = 0;
        int percent = 0;

        // Get the singing stat increase
        added = percent = 0;
        AccountGameCharacterItem.GetAddedStat(CommonDefine.AddEquipType.Sing, item_id, enchant_level, ref added, ref percent);
        int end = char_data.BaseGradeEffectData.Sing;
        end += char_data.BaseLevelEffectData.Sing;
        // Example: base 100 + 20, percent 10 and added 5 give (int)(120 * 10 * 0.01f) + 5 = 17.
        // The cast truncates toward zero.
        end = (int)(end * percent * 0.01f) + added;

        // Get the HP increase
        added = percent = 0;
        AccountGameCharacterItem.GetAddedStat(CommonDefine.AddEquipType.HP, item_id, enchant_level, ref added, ref percent);
        int life = char_data.BaseGradeEffectData.Hp;
        life += char_data.BaseLevelEffectData.Hp;
        life = (int)(life * percent * 0.01f) + added;

        return AccountGameCharacter.GetStarPointFromStat(end, life);
    }

    /// <summary>
    /// Gets the attribute point.
    /// </summary>
    /// <returns>The attribute point.</returns>
    /// <param name="char_data">Char data.</param>
    /// <param name="item_id">Item identifier.</param>
    /// <param name="enchant_level">Enchant level.</param>
    /// <param name="attribute">Attribute.</param>
	public static int GetAttributePoint(AccountGameCharacter char_data, int item_id, byte enchant_level, CommonDefine.AddEquipType attribute){
        int added = 0;
        int percent = 0;

		// Get capacity to increase the specified target
        added = percent = 0;
		// Attrib means the character's own attribute, so it is swapped for that before matching.
		CommonDefine.AddEquipType attrib = attribute == CommonDefine.AddEquipType.Attrib ? char_data.Attribute : attribute;
		AccountGameCharacterItem.GetAddedStatAttribute(attrib, item_id, enchant_level, ref added, ref percent);
		int end = char_data.BaseGradeEffectData.Sing;
        end += char_data.BaseLevelEffectData.Sing;
        end = (int)(end * percent * 0.01f) + added;

        return end;
    }

    /// <summary>
    /// Each option value is converted by its effect ID before summing. Options with any other ID
    /// count at face value.
    /// </summary>
    private static int CalculateItemStarValue(int item_id, byte enchant_level){
        BaseEquip_List item = null;
        MonoSingleton<XtsDataManager>.Instance.TryGetItem(item_id, out item);
        if(item == null){
            return 0;
        }

        BaseEquip_Effect effect = null;
        MonoSingleton<XtsDataManager>.Instance.TryGetItemEffect(item.EquipEnchantKey, enchant_level, out effect);
        if(effect == null){
            return 0;
        }

        int score = 0;

        int value = effect.OptionValue1;

        if(effect.OptionEffectID1 == (int)CommonDefine.AddEquipType.HP){
            // Example: 50 becomes (int)(50 * 0.01f / 72f * 100000f) = 694 after truncation.
            value = (int)(value * 0.01f / 72f * 100000f);
        }
        if(effect.OptionEffectID1 == (int)CommonDefine.AddEquipType.Sing){
            // Example: 5 becomes 1500.
            value *= 300;
        }

        score += value;

        value = effect.OptionValue2;
        if(effect.OptionEffectID2 == (int)CommonDefine.AddEquipType.HP){
            value = (int)(value * 0.01f / 72f * 100000f);
        }
        if(effect.OptionEffectID2 == (int)CommonDefine.AddEquipType.Sing){
            value *= 300;
        }

        score += value;

        value = effect.OptionValue3;
        if(effect.OptionEffectID3 == (int)CommonDefine.AddEquipType.HP){
            value = (int)(value * 0.01f / 72f * 100000f);
        }
        if(effect.OptionEffectID3 == (int)CommonDefine.AddEquipType.Sing){
            value *= 300;
        }

        score += value;

        return score;
    }

}
