/*
 * Sums the option bonuses of a character's equipped items per stat and writes one line per bonus
 * into a fixed set of labels. SetData clears the previous state, collects the three options of
 * each equipped item into a dictionary that merges repeats of the same stat, then SetDisplay walks
 * that dictionary. Each stat can produce a percent line and a flat line, and each line takes the
 * next free label. Lines beyond the label count are dropped.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIObjectEquipStats : MonoBehaviour
{
	[SerializeField]
	UILabel[]	labelStats;

	/// <summary>
	/// Maps each stat type to a pair of (summed percent, summed flat value); Clear must run before
	/// a new character is gathered, or totals carry over.
	/// </summary>
	private Dictionary<CommonDefine.AddEquipType, KeyValuePair<int, int>> m_dicData = new Dictionary<CommonDefine.AddEquipType, KeyValuePair<int, int>>();

	/// <summary>
	/// Index of the next unused label in labelStats; GetEmptyLabel advances it and Clear resets it
	/// to 0.
	/// </summary>
	private int m_nActivatedCount;

	public void SetData(AccountGameCharacter target_data)
	{
		Clear();

		for(int i=0;i<(int)CommonDefine.max_equip_slot;++i)
		{
			// Equip slot i is looked up as item type i+1, so slot 0 reads item type 1; empty slots
			// and items without equip data are skipped.
			AccountGameCharacterItem item_data = target_data.GetAccountGameCharacterItem((CommonDefine.ItemType)(i+1));
			if( item_data == null || item_data.BaseEquip == null ) continue;

			AddData(item_data.BaseEquipEffect);
		}

		SetDisplay(target_data.Attribute);
	}

	void AddData(BaseCommon.BaseEquip_Effect equip_info)
	{
		// Each item carries up to three options, and an option whose effect ID is NONE is skipped.
		CommonDefine.AddEquipType type = (CommonDefine.AddEquipType)equip_info.OptionEffectID1;
		if( type != CommonDefine.AddEquipType.NONE ) 
			AddData(type, (CommonDefine.AddType)equip_info.OptionType1, equip_info.OptionValue1);

		type = (CommonDefine.AddEquipType)equip_info.OptionEffectID2;
		if( type != CommonDefine.AddEquipType.NONE ) 
			AddData(type, (CommonDefine.AddType)equip_info.OptionType2, equip_info.OptionValue2);

		type = (CommonDefine.AddEquipType)equip_info.OptionEffectID3;
		if( type != CommonDefine.AddEquipType.NONE )
			AddData(type, (CommonDefine.AddType)equip_info.OptionType3, equip_info.OptionValue3);
	}

	void AddData(CommonDefine.AddEquipType type, CommonDefine.AddType option_type, int value)
	{
		// HP and Sing bonuses are never collected, so they never get a label.
		if(type == CommonDefine.AddEquipType.HP || type == CommonDefine.AddEquipType.Sing ) return;

		int percent = 0;
		int add = 0;
		if( option_type == CommonDefine.AddType.Percent )
		{
			percent = value;
		}
		else
		{
			add = value;
		}

		// Dictionary pairs can't be changed in place, so the old totals are added into the new
		// values and the entry is replaced. Example: a Dance +5% option then a Dance +10 flat
		// option give (5, 0) and then (5, 10).
		if(m_dicData.ContainsKey(type))
		{
			KeyValuePair<int, int> cur = m_dicData[type];

			percent += cur.Key;
			add += cur.Value;

			m_dicData.Remove(type);
		}

		m_dicData.Add(type, new KeyValuePair<int, int>(percent, add));		
	}

	void SetDisplay(CommonDefine.AddEquipType _char_attrib)
	{
		if(m_dicData.Count == 0)
			return;
		
		Dictionary<CommonDefine.AddEquipType, KeyValuePair<int, int>>.Enumerator iter = m_dicData.GetEnumerator();
		while(iter.MoveNext())
		{
			KeyValuePair<int, int> temp = iter.Current.Value;

			CommonDefine.AddEquipType type = iter.Current.Key;

			bool bActivated = true;
			// When the character's attribute is one of the four main attributes, bonuses for the
			// other three are shown as inactive. Example: a Vocal character shows a Dance bonus
			// inactive and a Vocal bonus active; a bonus for any stat outside the four is always
			// active.
			if( _char_attrib == CommonDefine.AddEquipType.Dance || 
			    _char_attrib == CommonDefine.AddEquipType.Entertainment || 
			    _char_attrib == CommonDefine.AddEquipType.Rap || 
			    _char_attrib == CommonDefine.AddEquipType.Vocal)
			{
				if( type == CommonDefine.AddEquipType.Dance || 
				    type == CommonDefine.AddEquipType.Entertainment || 
				    type == CommonDefine.AddEquipType.Rap || 
				    type == CommonDefine.AddEquipType.Vocal )
				{
					bActivated = _char_attrib == type;
				}
			}

			// A stat whose percent total and flat total are both above 0 uses two labels, percent
			// first.
			if( temp.Key > 0 )
			{
				SetOptionDesc(type, CommonDefine.AddType.Percent, temp.Key, bActivated);
			}

			if( temp.Value > 0 )
			{
				SetOptionDesc(type, CommonDefine.AddType.Plus, temp.Value, bActivated);
			}
		}
	}

	void SetOptionDesc(CommonDefine.AddEquipType type, CommonDefine.AddType option_type, int value, bool activated)
	{
		// Returns null once all labels are used, so extra bonuses are not shown.
		UILabel label_option = GetEmptyLabel();
		if( label_option == null ) return;

		string format = string.Empty;
		if(activated)
		{
			if(option_type == CommonDefine.AddType.Percent)
			{
				format = Localization.Get("ItemOptionFormatPercent");
			}
			else
			{
				format = Localization.Get("ItemOptionFormatPlus");
			}
		}
		else
		{	
			if(option_type == CommonDefine.AddType.Percent)
			{
				format = Localization.Get("NonActiveItemOptionFormatPercent");
			}
			else
			{
				format = Localization.Get("NonActiveItemOptionFormatPlus");
			}
		}


		// The format gets the localized stat name as argument 0 and the value as argument 1; the
		// stat name is looked up by the enum's integer value.
		label_option.text = string.Format(format, Localization.Get(CommonDefine.ADDSTAT_TYPE_NAME[(int)type]), value);
	}

	UILabel GetEmptyLabel()
	{
		if(m_nActivatedCount >= labelStats.Length) return null;

		return labelStats[m_nActivatedCount++];
	}

	public void Clear()
	{
		m_nActivatedCount = 0;

		// Blanks every label so lines from a previous character do not remain.
		for(int i=0;i<labelStats.Length;++i)
		{
			labelStats[i].text = string.Empty;
		}

		m_dicData.Clear();
	}
}
