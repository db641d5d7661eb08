using BaseCommon;
using UnityEngine;

/// <summary>
/// Draws one day of the daily reward calendar. It shows the day index, picks one of its item views
/// by reward type, and marks or animates the day as gained. Every item view except the chosen one
/// is cleared, so only one reward display is visible at a time.
/// </summary>
public class UIObjectDailyReward : MonoBehaviour
{
	[SerializeField]
	private UILabel labelIndex;

	[SerializeField]
	private Animation aniReward;

	[SerializeField]
	private UIObjectDailyItemBase[] items;

	[SerializeField]
	private GameObject objGained;

	public void SetData(int index, BaseMonthlyreward data)
	{
		this.labelIndex.text = index.ToString();
		// The returned index selects the item view to fill. The items array is expected to hold
		// the currency view at 0, the gacha view at 1 and the soul view at 2.
		int resourceIndex = this.GetResourceIndex((CommonDefine.RewardType)data.RewardType);
		for (int i = 0; i < this.items.Length; i++)
		{
			if (i == resourceIndex)
			{
				this.items[i].SetData(data);
			}
			else
			{
				this.items[i].Clear();
			}
		}
	}

	private int GetResourceIndex(CommonDefine.RewardType type)
	{
		// Reward types not listed here fall back to view 0.
		int result = 0;
		switch (type)
		{
		case CommonDefine.RewardType.Cash:
		case CommonDefine.RewardType.Gold:
		case CommonDefine.RewardType.SkillPoint:
		case CommonDefine.RewardType.HonorPoint:
			result = 0;
			break;
		case CommonDefine.RewardType.NormalGacha:
		case CommonDefine.RewardType.HighlyGacha:
			result = 1;
			break;
		case CommonDefine.RewardType.GameCharacterSoul:
			result = 2;
			break;
		}
		return result;
	}

	public void Clear()
	{
		// Rewinding and then sampling puts the reward animation back to its first-frame pose
		// before the items are hidden.
		this.aniReward.Rewind();
		this.aniReward.Sample();
		for (int i = 0; i < this.items.Length; i++)
		{
			this.items[i].Clear();
		}
	}

	public void SetGained(PanelPopupDailyReward.GainType gain_type, bool IsAni)
	{
		switch (gain_type)
		{
		case PanelPopupDailyReward.GainType.Gained:
			this.objGained.SetActive(true);
			break;
		case PanelPopupDailyReward.GainType.NotGained:
			this.objGained.SetActive(false);
			break;
		// Gain marks the day as gained like Gained does, and also plays the reward animation when
		// asked to.
		case PanelPopupDailyReward.GainType.Gain:
			this.objGained.SetActive(true);
			if (IsAni)
			{
				this.aniReward.Play();
			}
			break;
		}
	}
}
