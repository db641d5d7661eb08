using BaseCommon;
using UnityEngine;

/// <summary>
/// Shows one daily reward of a currency or gacha-ticket type as an icon plus a count label. The
/// base class makes the item visible before the type-specific icon and text are set.
/// </summary>
public class UIObjectDailyItem : UIObjectDailyItemBase
{
	[SerializeField]
	private UISprite sprData;

	[SerializeField]
	private UILabel labelData;

	public override void SetData(BaseMonthlyreward data)
	{
		base.SetData(data);
		// Currency types show their icon with a "NumberPlus" count. The two gacha types prefix
		// GiftAsset to a "NumberMultiply" count. Any other reward type leaves the sprite and label
		// as they were.
		switch ((CommonDefine.RewardType)data.RewardType)
		{
		case CommonDefine.RewardType.Cash:
			this.sprData.spriteName = "IconCash";
			this.labelData.text = Localization.Get("NumberPlus", new object[]
			{
				data.RewardCount
			});
			break;
		case CommonDefine.RewardType.Gold:
			this.sprData.spriteName = "IconGameMoney";
			this.labelData.text = Localization.Get("NumberPlus", new object[]
			{
				data.RewardCount
			});
			break;
		case CommonDefine.RewardType.SkillPoint:
			this.sprData.spriteName = "IconSkillPoint";
			this.labelData.text = Localization.Get("NumberPlus", new object[]
			{
				data.RewardCount
			});
			break;
		case CommonDefine.RewardType.HonorPoint:
			this.sprData.spriteName = "IconVSPoint";
			this.labelData.text = Localization.Get("NumberPlus", new object[]
			{
				data.RewardCount
			});
			break;
		case CommonDefine.RewardType.NormalGacha:
			this.sprData.spriteName = "IconGachaFree1";
			this.labelData.text = string.Format("{0}{1}", data.GiftAsset, Localization.Get("NumberMultiply", new object[]
			{
				data.RewardCount
			}));
			break;
		case CommonDefine.RewardType.HighlyGacha:
			this.sprData.spriteName = "IconGachaFree2";
			this.labelData.text = string.Format("{0}{1}", data.GiftAsset, Localization.Get("NumberMultiply", new object[]
			{
				data.RewardCount
			}));
			break;
		}
	}

	/// <summary>
	/// Hides the item through the base class and empties the count text. The icon sprite is left
	/// unchanged.
	/// </summary>
	public override void Clear()
	{
		base.Clear();
		this.labelData.text = string.Empty;
	}
}
