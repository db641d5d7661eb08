/*
 * Fills the result screen's song panel from a finished game's GameData together with the globally
 * selected mode, stage, music, course and team. SetData first sets the mission text through
 * MissionCheck, then score, grade, attribute icon and record markers. Everything that needs the
 * selected song's MusicInfo runs only when that lookup succeeds, including the
 * recommended-character helper. Last it switches between the single-song and course layouts. Most
 * widgets are null-checked and may be left unassigned, but labelMission, the difficultyObject and
 * texAlbums arrays and each labelJudgment entry are used directly.
 */
using UnityEngine;
using System.Collections.Generic;
using RCommon;

public class PanelPopupResultSuccessMusicInfo : MonoBehaviour
{
	public UITexture            texAlbum;                   //앨범 컨트롤
	/// <summary>
	/// Indexed by position in SelectCourseMusicKey, so it needs at least as many entries as the
	/// course has songs.
	/// </summary>
	public UITexture[]			texAlbums;					// 코스 앨범 컨트롤
	public GameObject			goOnSong;					// 단일 곡 연주 정보
	public GameObject			goCourseSong;				// 코스 곡 연주 정보
	public UILabel              labelSongName;              //곡이름 컨트롤
	public UILabel              labelSingerName;            //가수이름 컨트롤
	public UILabel              labelMaxCombo;              //최대 combo 컨트롤
	/// <summary>
	/// Entry i shows gameData.judgmentCount[i], so judgmentCount must have at least as many entries
	/// as this array.
	/// </summary>
	public UILabel[]            labelJudgment;              //판정 컨트롤
    public UILabel              labelTeamStar;              //팀점수 label
	public UILabel				labelRecommandTeamStar;		//팀추천점수 label
	public UILabel				labelRecommandTeamStarScore;// 추천 팀 보너스
    public UILabel              labelRecommandCharacterEquipState;             // 추천캐릭터 장비상태
	public UILabel				labelScore;
    public UILabel				labelHighScore;
    public UILabel              labelMission;
    public GameObject           objAllCombo;                //퍼펙트 컨트롤
    public UISprite             sprGrade;                   //등급 컨트롤
    /// <summary>
    /// Indexed by SongDifficult values 0 through 5, so it needs at least six entries; null entries
    /// are skipped.
    /// </summary>
    public GameObject[]         difficultyObject;           // 난이도 체크를 위한 Object
    public UISprite             spriteAttr;                 //속성 이미지
    public GameObject           newRecordObject;            // 최고기록 New이미지
    public GameObject           goRecommandTeam;            //	팀 스타점수 이미지
    public GameObject           newLeagueRecord;            // 리그 최고 기록갱신
	public UILabel				labelLeagueScore;		//리그 점수

	//미션 달성 체크 스테이지 게임모드 무조건 1개는 존재.
	//캠페인 게임모드  2개 보여줌.
    //쇼케이스 게임모드  미션없음
	void MissionCheck()
	{
		// Campaign shows the first clear condition of the selected stage's sub-condition group,
		// plus the second one when the group has more than one. Showcase clears the text. Any
		// other mode, or a stage key that is not found, leaves labelMission unchanged.
		if(Singleton<GlobalData>.Instance.GameMode == eGameMode.CampaignMode)
		{
			BaseCommon.BaseStage _BaseStage;
			if(MonoSingleton<XtsDataManager>.Instance.TryGetStageInfo(Singleton<GlobalData>.Instance.SelectStageKey,out _BaseStage))
			{
				List< BaseCommon.BaseStage_Clear_Condition >_ClearCondition = MonoSingleton<XtsDataManager>.Instance.GetStageClearCondition(_BaseStage.SubClearConditionGroupKey);


				//미션 달성 체크
				if(_ClearCondition.Count  > 1)
				{ 
					// The first description is shown as is, while the second is used as a format
					// string with ClearConditionNum filling {0}; for example "Combo {0}" with 50
					// yields "<first>, Combo 50".
					labelMission.text = string.Format("{0}, {1}"
					                                  ,_ClearCondition[0].ClearConditionDesc
					                                  ,string.Format(_ClearCondition[1].ClearConditionDesc,_ClearCondition[1].ClearConditionNum));
				}
				else
				{
					// Requires the group to hold at least one condition.
					labelMission.text = _ClearCondition[0].ClearConditionDesc;

				}
			}
		}
        else if (Singleton<GlobalData>.Instance.GameMode == eGameMode.ShowCaseMode)
        {
            labelMission.text = string.Empty;
        }

	}

    public void SetData(GameData gameData)
    {
		MissionCheck();
		// Score and high score are written here and again inside the music branch, so they still
		// appear when the selected music key is not found.
		if(labelScore != null)
		{
			labelScore.text = Localization.Get("Number",gameData.score.Int);
		}

		if(labelHighScore != null)
		{
			labelHighScore.text = Localization.Get("Number",gameData.highScore.Int);
		}

		// All-die always uses icon index 6. Otherwise gameData.grade picks the icon only when
		// IsCampaignPlayable accepts gameData.beforelevel, else index 0 is shown.
		if(gameData.isAllDie.ToBoolean())
		{
			//올 다이면 D
			if(sprGrade != null)
			{
					sprGrade.spriteName = CommonDefine.GRADE_ICON_NAMES[6];
            }
		}
		else
		{
			if(sprGrade != null)
			{
				if(Singleton<AccountManager>.Instance.IsCampaignPlayable(gameData.beforelevel.Int))
				{
						// gameData.grade is used as a raw index into GRADE_ICON_NAMES, so it must
						// lie within that array.
						sprGrade.spriteName = CommonDefine.GRADE_ICON_NAMES[gameData.grade.Int];
                }
				else
				{
					//D-1 등급
                        sprGrade.spriteName = CommonDefine.GRADE_ICON_NAMES[0];
                }


			}
		}

        if (spriteAttr != null)
        {
            // Campaign, single ranking and showcase map the song's musicAttr through
            // GetAttributeImageIndex. Daily challenge uses the league attribute for SelectDayKey
            // as a direct index into ATTRIB_ICON_NAMES. Every other mode hides the icon.
            if (Singleton<GlobalData>.Instance.GameMode == eGameMode.CampaignMode ||
                Singleton<GlobalData>.Instance.GameMode == eGameMode.SingleRankingMode ||Singleton<GlobalData>.Instance.GameMode == RCommon.eGameMode.ShowCaseMode)
            {
                spriteAttr.spriteName = CommonDefine.ATTRIB_ICON_NAMES[CommonDefine.GetAttributeImageIndex(gameData.musicAttr.ToEnum<CommonDefine.AddEquipType>())];
            }
            else if (Singleton<GlobalData>.Instance.GameMode == eGameMode.DailyChallengeMode)
            {
                spriteAttr.spriteName = CommonDefine.ATTRIB_ICON_NAMES[Singleton<AccountRankingManager>.Instance.GetChallengeLeagueAttr(Singleton<GlobalData>.Instance.SelectDayKey)];
            }
            else
            {
                spriteAttr.gameObject.SetActive(false);
            }
        }

        //최고기록 갱신시 활성화
        if (newRecordObject != null)
        {
            newRecordObject.SetActive(gameData.isNewRecord.ToBoolean());
        }
        //리그 랭킹 기록 넣기
        if (newLeagueRecord != null)
        {
            newLeagueRecord.SetActive(gameData.isNewLeagueRecord.ToBoolean());
        }

		if(labelLeagueScore != null)
		{
			labelLeagueScore.text = Localization.Get("Number",gameData.leagueScore.Int);
		}

        XtsDataManager.MusicInfo _musicInfo;

        // On a failed lookup, none of the song-dependent widgets in this block are touched, so
        // they keep whatever they showed before.
        if (MonoSingleton<XtsDataManager>.Instance.TryGetMusicInfo(Singleton<GlobalData>.Instance.SelectMusicKey, out _musicInfo))
        {
            //곡정보 텍스트 갱신 부분

            for(CommonDefine.SongDifficult i = CommonDefine.SongDifficult.None; (int)i < 6; ++i)
            {
                if (difficultyObject[(int)i] == null)
                    continue;

                // At most one marker is active, the one whose index equals the song's difficulty;
                // a difficulty outside 0 to 5 hides all of them.
                difficultyObject[(int)i].SetActive(_musicInfo.eSongDifficult == i);
            }

            if (objAllCombo != null)
            {
                // All-combo shows when judgment slot 2 is zero, the slot that the stage report
                // labels Miss.
                objAllCombo.SetActive(gameData.judgmentCount[2].Int == 0);
            }
			if(texAlbum != null)
			{
				texAlbum.mainTexture = MonoSingleton<ResourceManager>.Instance.GetAlbumIconDirect(_musicInfo.strMusicCoverAsset);
			}

			if(labelSongName != null)
			{
				labelSongName.text = _musicInfo.strMusicName;
			}
			if(labelSingerName != null)
			{
					labelSingerName.text = _musicInfo.strMusicSinger;
			}
			if(labelMaxCombo != null)
			{
				labelMaxCombo.text = Localization.Get("Number",gameData.maxCombo.Int);
			}

			if(labelHighScore != null)
			{
				labelHighScore.text = Localization.Get("Number",gameData.highScore.Int);
			}
			if(labelScore != null)
			{
				labelScore.text = Localization.Get("Number",gameData.score.Int);
			}
			if(labelJudgment != null)
			{
				for(int i = 0;i < labelJudgment.Length; ++i)
				{
					labelJudgment[i].text = Localization.Get("Number",gameData.judgmentCount[i].Int);
				}
			}



			//모드가 캠페인 모드거나 랭킹모드 일때만 표시
			switch(Singleton<GlobalData>.Instance.GameMode)
			{
				// Campaign shows the stage's RecomendedStar. Ranking and daily challenge show the
				// song's iRecommandStar, or blank text when it is zero or less. Other modes leave
				// the label as it was.
				case eGameMode.CampaignMode:
                    BaseCommon.BaseStage _BaseStage;
				if(MonoSingleton<XtsDataManager>.Instance.TryGetStageInfo(Singleton<GlobalData>.Instance.SelectStageKey,out _BaseStage) && labelRecommandTeamStar != null)
				{
						labelRecommandTeamStar.text = Localization.Get("Number",_BaseStage.RecomendedStar);
				}
				break;
				case eGameMode.SingleRankingMode:
                case eGameMode.DailyChallengeMode:
                    if (_musicInfo.iRecommandStar > 0)
                    {
                            if (labelRecommandTeamStar != null)
                            {
                                labelRecommandTeamStar.text = Localization.Get("Number", _musicInfo.iRecommandStar);
                            }
                    }
                    else
                    {
                            if (labelRecommandTeamStar != null)
                            {
                                labelRecommandTeamStar.text = string.Empty;
                            }
                    }
                    break;
            }

			//추천캐릭터 셋팅셋팅
			if(labelRecommandCharacterEquipState != null)
			{
                // Called only when this label exists, because the helper writes to it without a
                // check.
                RecoommendCharacterActiveChack();
			}

			//TEAM STAR 갱신
			int starValue = Singleton<AccountGameCharacterManager>.Instance.GetEquipGameCharactersStar(Singleton<GlobalData>.Instance.TeamIndex);
			if(labelTeamStar != null)
			{
				labelTeamStar.text = Localization.Get("Number",starValue);
				// The colour compares the team star with the song's iRecommandStar in every mode,
				// including campaign, where the recommended label shows the stage value instead.
				labelTeamStar.color = CommonDefine.GetStarColor(starValue,_musicInfo.iRecommandStar);
			}
			if(goRecommandTeam != null)
			{
				// This only ever activates the object, so its hidden state when no bonus was
				// scored has to come from elsewhere.
				if(gameData.skillBonusScore.Int > 0)
				{
					goRecommandTeam.SetActive(true);
				}

			}

		}

		// Course play hides the single-song block and loads each course song's cover into
		// texAlbums at the same index. It also blanks the song and singer names. A course key that
		// is not found leaves that slot's texture unchanged.
		if(Singleton<GlobalData>.Instance.IsCourse)
		{
			if(goCourseSong != null)
			{
				goCourseSong.SetActive(true);
			}
			if(goOnSong != null)
			{
				goOnSong.SetActive(false);
			}

			List<int> tmp = Singleton<GlobalData>.Instance.SelectCourseMusicKey;
			for(int i = 0 ; i < tmp.Count; i++)
			{
				XtsDataManager.MusicInfo music;
				if(MonoSingleton<XtsDataManager>.Instance.TryGetMusicInfo( tmp[i],out music))
				{
					texAlbums[i].mainTexture = MonoSingleton<ResourceManager>.Instance.GetAlbumIconDirect(music.strMusicCoverAsset);
				}
			}

			if(labelSongName != null)
			{
				labelSongName.text = string.Empty;
			}
			if(labelSingerName != null)
			{
				labelSingerName.text = string.Empty;
			}
		}
		else
		{
			if(goCourseSong != null)
			{
				goCourseSong.SetActive(false);
			}
			if(goOnSong != null)
			{
				goOnSong.SetActive(true);
			}
		}
    }
	
	/// <summary>
	/// Counts the non-null equipped characters of the current team that are recommended, and sums
	/// their recommend star bonus. For example, two such characters worth 3 and 5 give findCount 2
	/// and bonusStar 8, shown as NumberPlus 8 and as the Type1 text with 2 and 8. With none found,
	/// the text is Type2 when IsActiveRecommend holds for the team, and Type3 otherwise.
	/// </summary>
	private void RecoommendCharacterActiveChack()
	{
		//이조건은 플레이중인 것들 체크
		byte teamIndex = Singleton<GlobalData>.Instance.TeamIndex;
		AccountGameCharacter[] _gameCharacters = Singleton<AccountGameCharacterManager>.Instance.GetEquipGameCharacter(teamIndex);
		int bonusStar = 0;
		int findCount = 0;

        
		// Cleared first so the bonus label stays empty when no recommended character is found.
		if(labelRecommandTeamStarScore != null)
		{
			labelRecommandTeamStarScore.text = "";
		}

		for(int i = 0, iMax = _gameCharacters.Length; i < iMax; ++i)
		{
			if(_gameCharacters[i] != null && _gameCharacters[i].IsRecommend )
			{
				bonusStar += _gameCharacters[i].GetRecommendStarScore;
				findCount++;

			}
		}

		labelRecommandCharacterEquipState.text = string.Empty;

		if(findCount > 0)
		{
			if(labelRecommandTeamStarScore != null)
			{
				labelRecommandTeamStarScore.text = Localization.Get("NumberPlus",bonusStar);
			}
			labelRecommandCharacterEquipState.text = Localization.Get("PanelPopupCampaignStagePlay_Recommend_STATE_Type1",findCount,bonusStar);

		}
		else if(Singleton<AccountGameCharacterManager>.Instance.IsActiveRecommend(teamIndex))
		{
			labelRecommandCharacterEquipState.text = Localization.Get("PanelPopupCampaignStagePlay_Recommend_STATE_Type2") ;
		}
		else
		{
			labelRecommandCharacterEquipState.text = Localization.Get("PanelPopupCampaignStagePlay_Recommend_STATE_Type3") ;

		}
	}
}
