/*
 * Fills one ranking row from a RankingItemData: photo, name, score, difficulty, league, rank and
 * friend markers. Each part is shown or hidden depending on whether the row is the player's own, a
 * friend's, or an entry with AllowInfo above zero. SetData caches what it was given so that repeat
 * calls for the same entry return early. The photo arrives later through the SetPhoto callback,
 * and Clear cancels that pending request before the row is hidden and reused. Clicking the row
 * opens a profile popup for the cached entry.
 */
using UnityEngine;
using UniRx;
using RCommon;
using UniRx.Triggers;
using BaseCommon;

public class UIObjectRankingItem : MonoBehaviourObject
{
	/// <summary>
	/// Equals int.MaxValue; any larger score is displayed as this value.
	/// </summary>
	const int m_limitMaxScore = 2147483647;

	public UILabel labelName;
	public UILabel labelScore;
	public UITexture texPhoto;
	public UISprite sprDifficulty;
	public GameObject objIsMine;
	public UISprite sprOrder;
	public GameObject objNoScore;
	public UILabel labelRanking;
	public UISprite sprLeague;
	public UILabel labelLeague;
	public GameObject goFriendIcon;
	public GameObject goRankUpEffect;

	public UISprite sprInGameNoteEffect;
	public UISprite sprInGameNoteSpeed;

    /// <summary>
    /// Entry last shown: SetData compares new data against it, Clear uses its URL to cancel the
    /// photo request, and OnClick passes it to the popup.
    /// </summary>
    private RankingItemData		rankData	= new RankingItemData();

	public RankingItemData GetData(){ return rankData; }
	//프로퍼티 및 기타 정보들은 다 채우되, 프로필 사진만 받아라.
	public void SetData( RankingItemData data, bool is_mine, bool is_ForceRefresh=false )
	{
        // Skips all work when profile, AllowInfo and score match the cached entry and a photo is
        // already on screen, unless forced; a change of rank or name alone does not get past this
        // check.
        if(data.profileId == rankData.profileId && data.AllowInfo == rankData.AllowInfo && data.score == rankData.score
		&& !is_ForceRefresh && texPhoto != null && texPhoto.mainTexture != null)
		{
			return;
		}

        rankData	= data.Clone();

		_gameObject.SetActive( true );

		if(texPhoto != null)
		{
			if(!string.IsNullOrEmpty(data.profileUrl))
			{
				// The own row and friends show the real photo only in ProfileMode; other players
				// show it only when AllowInfo is above zero; every other case, including an empty
				// URL, gets the default thumbnail.
				if(is_mine || data.isFriend)
				{
					if(Singleton<AccountManager>.Instance.GameMode == eLoginMode.ProfileMode)
						MonoSingleton<ResourceManager>.Instance.GetProfiledPhoto( data.profileUrl, SetPhoto );
					else
						texPhoto.mainTexture = MonoSingleton<ResourceManager>.Instance.GetDefaultCharacterThumbnail();
				}
				else
				{   
					if(data.AllowInfo > 0)
					{
                        MonoSingleton<ResourceManager>.Instance.GetProfiledPhoto(data.profileUrl, SetPhoto);
					}
					else
					{
						texPhoto.mainTexture = MonoSingleton<ResourceManager>.Instance.GetDefaultCharacterThumbnail();
					}
				}
			}
			else
			{
				texPhoto.mainTexture = MonoSingleton<ResourceManager>.Instance.GetDefaultCharacterThumbnail();
			}
		}

		if(goRankUpEffect != null){
			goRankUpEffect.SetActive( false );
		}

		if(labelName != null) 
		{
			// Names of other players with AllowInfo of zero or below are replaced by a localized
			// placeholder.
			if(is_mine || data.isFriend || data.AllowInfo > 0)
			{
				labelName.text = data.name;
			}
			else
			{
				labelName.text = Localization.Get( "AllowInfo_Active_NAME" );
			}
		}

		if(data.score > 0)
		{
			if(objNoScore != null){
				objNoScore.SetActive( false );
			}
			if(labelScore != null) labelScore.text = Localization.Get( "Number", data.score > m_limitMaxScore ? m_limitMaxScore : data.score );
			
			// difficulty is used as an index into MODE_ICON_NAMES, so zero means no icon.
			if(data.difficulty > 0){
				if(sprDifficulty != null){
					sprDifficulty.gameObject.SetActive( true );
					sprDifficulty.spriteName = CommonDefine.MODE_ICON_NAMES[data.difficulty];
				}
			}
			else{
				if(sprDifficulty != null) sprDifficulty.gameObject.SetActive( false );
			}

		}
		else
		{
			if(objNoScore != null)
			{
				objNoScore.SetActive( true );
			}
			if(labelScore != null) labelScore.text = string.Empty; 
			if(sprDifficulty != null) sprDifficulty.gameObject.SetActive( false );
		}

		if( is_mine )
		{
			// A null league info leaves labelLeague unchanged and falls back to the
			// LeagueBuffTypeIndex icon.
			AccountDailyChallengeMyLeagueInfo league_info = Singleton<AccountRankingManager>.Instance.GetChallengeMyLeagueInfo();
			if( league_info != null )
			{
				if(sprLeague != null){
					sprLeague.spriteName = CommonDefine.LEAGUE_ICON_NAMES[league_info.league];
				}
				if(labelLeague != null){
					labelLeague.text = CommonDefine.LEAGUE_STRING_NAMES[league_info.league] + " - " + league_info.leagueSub;
				}
			}
			else
			{
				if(sprLeague != null){
					sprLeague.spriteName = CommonDefine.LEAGUE_ICON_NAMES[Singleton<AccountRankingManager>.Instance.LeagueBuffTypeIndex];
				}
			}
		}
		else
		{
			// -1 marks an unknown league, which is replaced by LeagueBuffTypeIndex before indexing
			// LEAGUE_ICON_NAMES.
			if(data.leagueIndex == -1){
				data.leagueIndex = Singleton<AccountRankingManager>.Instance.LeagueBuffTypeIndex;
			}

			if(sprLeague != null){
				sprLeague.spriteName = CommonDefine.LEAGUE_ICON_NAMES[data.leagueIndex];
			}
		}

		if(labelRanking != null)
		{
			// Ranks 1 to 3 show an icon instead of text, ranks from 4 up show the number, and zero
			// or negative shows "-"; for example, rank 2 leaves the label empty and shows
			// RANK_ICON_NAMES[2].
			if(data.rank < 4 && data.rank > 0)
			{
				labelRanking.text = string.Empty;
			}
			else if(data.rank >= 4)
			{
				labelRanking.text = data.rank.ToString();
			}
			else
			{
				labelRanking.text = "-";
			}
		}

		if(data.rank > 0 && data.rank < CommonDefine.RANK_ICON_NAMES.Length){
			if(sprOrder != null)
			{ 
				sprOrder.gameObject.SetActive(true);
				sprOrder.spriteName = CommonDefine.RANK_ICON_NAMES[data.rank];
			}
		}
		else
		{
			if(sprOrder != null) sprOrder.gameObject.SetActive(false); 
		}

		if(objIsMine != null) objIsMine.SetActive(is_mine);

		if(Singleton<AccountManager>.Instance.GameMode == eLoginMode.ProfileMode)
		{
			// The friend icon needs ProfileMode and a non-empty name.
			if(goFriendIcon != null) goFriendIcon.SetActive( data.isFriend && data.name.Length >0 );
		}
		else
		{
			if(goFriendIcon != null) goFriendIcon.SetActive( false );
		}
	}

	public void Clear()
	{
		if(labelName != null) 
			labelName.text = string.Empty;
		if(labelScore != null) 
			labelScore.text = string.Empty;
		if(sprOrder != null) 
			sprOrder.gameObject.SetActive(false); 
		if(objIsMine != null) 
			objIsMine.SetActive(false);

		_gameObject.SetActive(false);

		// The cancel uses rankData.profileUrl, so it runs before rankData.Clear(); otherwise a
		// late SetPhoto could put an old photo on a reused row.
		if( rankData != null )
			MonoSingleton<ResourceManager>.Instance.CancelReserve(rankData.profileUrl, SetPhoto );

		rankData.Clear();
	}

	public void OnRankUpEffect(){
		if( goRankUpEffect != null){
			// SetActive(true) does nothing on an object that is already active, so switching it
			// off first makes the effect start again.
			goRankUpEffect.SetActive( false );
			goRankUpEffect.SetActive( true );
		}
	}

	/// <summary>
	/// Opens the popup with the cached entry from SetData.
	/// </summary>
	void OnClick()
	{
		//이 사람의 ID로 프로필을 보여준다.
		PanelPopupUserTotalRankBest5 new_panel = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupUserTotalRankBest5>( "PanelPopupUserTotalRankBest5" );
		new_panel.SetData(rankData);
		UIPopupPanelManager.PlayPopup(new_panel);
	}

	void SetPhoto( Texture2D tex )
	{
		// A null texture leaves the default or earlier photo in place.
		if(tex != null)
		{
			texPhoto.mainTexture = tex;
		}
	}
}
