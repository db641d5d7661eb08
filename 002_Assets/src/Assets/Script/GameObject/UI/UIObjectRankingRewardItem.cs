/*
 * Holds one reward tier, a range of ranks from minLevel to maxLevel with a reward type, value and
 * count, and draws it as a row: trophy icon, a rank or rank-range label with its colour, the
 * reward icon and the count.
 */
using UnityEngine;
using UniRx;
using RCommon;
using UniRx.Triggers;
using BaseCommon;

public struct  RankingRewardItem
{
	public int minLevel;
	public int maxLevel;
	public int rewardType;
	public int rewardValue;
	public int rewardCount;

	public RankingRewardItem(int _minLevel, int _maxLevel, int _rewardType, int _rewardValue, int _rewardCount)
	{
		minLevel	= _minLevel;
		maxLevel	= _maxLevel;
		rewardType	= _rewardType;
		rewardValue	= _rewardValue;
		rewardCount	= _rewardCount;
	}
	public RankingRewardItem( BaseRanking_Reward _reward )
	{
		// minLevel and maxLevel take the table's RankMin and RankMax.
		minLevel	= _reward.RankMin;
		maxLevel	= _reward.RankMax;
		rewardType	= _reward.RewardType;
		rewardValue	= _reward.RewardValue;
		rewardCount	= _reward.RewardCount;
	}
}

public class UIObjectRankingRewardItem : MonoBehaviour
{
	public UISprite sprTrophy;
	public UISprite sprRewardType;
	public UILabel 	labelRank;
	public UILabel 	labelRewardCount;

	public void SetData( RankingRewardItem _data )
	{
		if(sprTrophy != null){
			// minLevel indexes RANK_ICON_NAMES, so a tier starting at rank 0 gets entry 0; from
			// rank 4 up the trophy is hidden.
			if( _data.minLevel < 4 ){
				sprTrophy.spriteName = CommonDefine.RANK_ICON_NAMES[_data.minLevel];
			}
			else{
				sprTrophy.gameObject.SetActive(false);
			}
		}
		// A single rank of 0 reads as "RankAll"; a single rank of 1 to 3 gets that rank's gradient
		// colours; any other single rank uses the default colour. A range such as 4 to 10 goes
		// through RankToRankNumber with the default colour.
		if(_data.maxLevel - _data.minLevel == 0){
			if(labelRank != null){
				if( _data.maxLevel == 0 ){
					labelRank.text = Localization.Get( "RankAll" );		
					labelRank.applyGradient = false;
					labelRank.color = CommonDefine.RANK_COLOR_TOP[0];
				}
				else if(_data.maxLevel < 4){
					labelRank.text = Localization.Get( "RankNumber", _data.minLevel );		
					labelRank.applyGradient = true;
					labelRank.gradientTop = CommonDefine.RANK_COLOR_TOP[_data.minLevel];
					labelRank.gradientBottom = CommonDefine.RANK_COLOR_BOTTOM[_data.minLevel];
				}
				else{
					labelRank.text = Localization.Get( "RankNumber", _data.minLevel );		
					labelRank.applyGradient = false;
					labelRank.color = CommonDefine.RANK_COLOR_TOP[CommonDefine.rankDefaultColorIndex];
				}
			}

		}else if(labelRank != null){
			labelRank.text = Localization.Get( "RankToRankNumber", _data.minLevel, _data.maxLevel );		
			labelRank.applyGradient = false;
			labelRank.color = CommonDefine.RANK_COLOR_TOP[CommonDefine.rankDefaultColorIndex];
		}

		if(sprRewardType != null){
			// Types below 5 index REWARD_ICON_NAME directly.
			if( _data.rewardType  < 5 ){
				sprRewardType.spriteName = CommonDefine.REWARD_ICON_NAME[_data.rewardType];
			}
			else
			{
				switch( (CommonDefine.RewardType)_data.rewardType )
				{
				case CommonDefine.RewardType.GameCharacter:
					break;
				case CommonDefine.RewardType.GameCharacterItem:
					break;
				case CommonDefine.RewardType.GameCharacterSoul:
					break;
				}
			}
		}

		if(labelRewardCount != null){
			// The label shows rewardCount, not rewardValue.
			labelRewardCount.text = Localization.Get( "Number" , _data.rewardCount);
		}
	}
}
