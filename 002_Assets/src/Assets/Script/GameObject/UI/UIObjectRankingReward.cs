/*
 * Shows one ranking reward panel: a heading, the rank as localized text with either a top-three
 * trophy or a blank sprite, one icon and amount per reward type, and the league name and icon for
 * the given league index, which defaults to 0.
 */
using UnityEngine;
using UniRx;
using RCommon;
using UniRx.Triggers;

public class UIObjectRankingReward : MonoBehaviour
{
	public	UILabel		labelHead;
	public	UISprite	sprRankTrophy;
	public	UILabel		labelRank;
	public	UISprite[]	sprRankRewardType;
	public	UILabel[]	labelRankReward;
	public	UISprite	sprLeague;
	public	UILabel		labelLeague;

	public void SetData( string _head, int _rank, int[] _types, int[] _type_values, int _league=0 )
	{
		if(labelHead != null){
			labelHead.text = _head;
		}
		if( _rank <= 3 && _rank > 0 ){
			if(labelRank != null) 
				labelRank.text = Localization.Get( "NumberRank" , _rank);
			if(sprRankTrophy != null) 
				sprRankTrophy.spriteName = CommonDefine.TROPHY_TOP_ICON_NAMES[_rank];
		}else{
			if(labelRank != null) 
				labelRank.text = Localization.Get( "NumberRank" , _rank);
			if(sprRankTrophy != null) 
				sprRankTrophy.spriteName = "blank";
		}

		// Zero types are skipped, leaving that slot as it was; slots beyond the sprite or label
		// arrays are ignored, but _type_values is read at the same index, so it needs at least as
		// many entries as _types.
		for (int i = 0; i < _types.Length; i++) {
			if( _types[i] != 0 ){
				if( sprRankRewardType.Length > i ){
					sprRankRewardType[i].spriteName = CommonDefine.REWARD_ICON_NAME[_types[i]];
				}
				if( labelRankReward.Length > i ){
					labelRankReward[i].text = Localization.Get( "Number" , _type_values[i]);
				}
			}
		}

		if( labelLeague != null ){
			labelLeague.text = CommonDefine.LEAGUE_STRING_NAMES[_league];
		}
		if( sprLeague != null ){
			sprLeague.spriteName = CommonDefine.LEAGUE_ICON_NAMES[_league];
		}
	}
}
