/*
 * Shows a costume's name, star points and stat bonus for a given character. With no costume, it
 * shows a default name and empty stats.
 */
using BaseCommon;
using UnityEngine;

public class UIObjectCostumeInfo : MonoBehaviour
{
	[SerializeField]
	private UILabel labelName;

	[SerializeField]
	private UIObjectStatStarPoint scriptStarPoint;

	[SerializeField]
	private UIObjectStat[] scriptStat;

	public void Activate(AccountGameCharacter target_char, BaseCharacter_Costume costume_data)
	{
		if (costume_data != null)
		{
			this.labelName.text = costume_data.CostumeName;
			this.scriptStarPoint.SetData(target_char, CommonDefine.StatEffType.Costume, costume_data.ID);
			// The costume's EffectList value is cast directly to an equip type. The same type is
			// used both to look up the character's added stat and to label the first stat slot.
			CommonDefine.AddEquipType equipType = (CommonDefine.AddEquipType)costume_data.EffectList;
			int value = target_char.GetAddedStat(equipType, CommonDefine.StatEffType.Costume, costume_data.ID);
			this.scriptStat[0].SetData(equipType, value);
			// Only the first stat widget is used for a costume, so every widget after it is
			// cleared.
			for (int i = 1; i < this.scriptStat.Length; i++)
			{
				this.scriptStat[i].Clear();
			}
		}
		else
		{
			// A null costume stands for the default outfit, so the localized default name is shown
			// and every stat is cleared.
			this.labelName.text = Localization.Get("PanelPopupCostumeListSlot_DefaultCostumeName", new object[0]);
			this.scriptStarPoint.Clear();
			for (int j = 0; j < this.scriptStat.Length; j++)
			{
				this.scriptStat[j].Clear();
			}
		}
	}

	public void Clear()
	{
		this.labelName.text = string.Empty;
		this.scriptStarPoint.Clear();
		for (int i = 0; i < this.scriptStat.Length; i++)
		{
			this.scriptStat[i].Clear();
		}
	}
}
