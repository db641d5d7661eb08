/*
 * Fills the fail-result panel that covers the character team. LoadData, called by the base class
 * when the panel is enabled, shows the team in grayscale slots with each character's in-game
 * score, sums the slots' recommended scores, and shows the recommended star count for the game
 * mode next to the team's current stars. It also shows the music attribute icon when the music has
 * one. Clicking a slot forwards the character to eventCharacterInfo.
 */
using System;
using UnityEngine;

public class UIObjectFailCharacter : UIObjectFailType 
{
	public UILabel labelRecommendStar;
	public UILabel labelCurrentStar;
	public UILabel labelRecommendCharacterScore;
	public UIObjectSlotEquipCharacter[] charSlot;

	public UISprite sprAttribute;
	public GameObject objAttribRoot;

	/// <summary>
	/// Raised with the character whose slot was clicked; OpenCharacterInfo relays slot clicks to
	/// it.
	/// </summary>
	public Action<AccountGameCharacter> eventCharacterInfo;

	protected override void LoadData()
	{
		AccountGameCharacter[] charDatas;

		// set account gamechar
		if(Singleton<GlobalData>.Instance.IsFreeSong)
		{
			// Free songs take the team set for the selected music group; otherwise the equipped
			// team for the current team index is used.
			charDatas = Singleton<AccountGameCharacterManager>.Instance.GetFreePlayGameCharacter(Singleton<GlobalData>.Instance.SelectMusicGroupKey);
		}
		else
		{
			charDatas = Singleton<AccountGameCharacterManager>.Instance.GetEquipGameCharacter(Singleton<GlobalData>.Instance.TeamIndex);
		}
		
		int recommendTotalScore = 0;
		for (int i = 0, max = charSlot.Length; i < max; i++)
		{
			// Slots beyond the number of characters are cleared with null, but they still count in
			// the recommended score sum below.
			if (i >= charDatas.Length)
			{				
				charSlot[i].SetData(null);
			}
			else
			{
				charSlot[i].SetData(charDatas[i]);
                // The grayscale shader renders filled slots in gray on the fail screen.
                charSlot[i].textureImage.shader = Shader.Find("tk2d/BlendVertexColorGrayScale");
				charSlot[i].eventCharacterInfo = OpenCharacterInfo;

				// In-game character scores are keyed by slot index; a slot with no entry shows 0.
				if(MonoSingleton<InGamePlayer>.Instance.Gamedata.characterScore.ContainsKey(i))
				{
					charSlot[i].SetScore(MonoSingleton<InGamePlayer>.Instance.Gamedata.characterScore[i].Int);
				}
				else
				{
					charSlot[i].SetScore(0);
				}
			}
			
			recommendTotalScore += charSlot[i].GetRecommendScore;
		}

		if( labelRecommendCharacterScore != null )
		{
			labelRecommendCharacterScore.text = Localization.Get("NumberPlus", recommendTotalScore);
		}

		int recommedStar = 0;
		// Only campaign, single ranking and daily challenge modes set a recommended star count;
		// other modes keep 0, which leaves the label empty below.
		switch(Singleton<GlobalData>.Instance.GameMode)
		{
		case RCommon.eGameMode.CampaignMode:
			BaseCommon.BaseStage stageData;
			if(MonoSingleton<XtsDataManager>.Instance.TryGetStageInfo(
				Singleton<GlobalData>.Instance.SelectStageKey, out stageData))
			{
				recommedStar = stageData.RecomendedStar; 
			}
			break;
		case RCommon.eGameMode.SingleRankingMode:
		case RCommon.eGameMode.DailyChallengeMode:
			XtsDataManager.MusicInfo musicInfo;
			if(MonoSingleton<XtsDataManager>.Instance.TryGetMusicInfo(
				Singleton<GlobalData>.Instance.SelectMusicKey, out musicInfo))
			{
				recommedStar = (int)musicInfo.iRecommandStar;
			}
			break;
		}

		// The music attribute string is turned into an equip type, and NONE hides the attribute
		// icon root.
		if(MonoSingleton<InGamePlayer>.Instance.Gamedata.musicAttr.ToEnum<CommonDefine.AddEquipType>()
		   != CommonDefine.AddEquipType.NONE)
		{
			if(objAttribRoot != null)
				objAttribRoot.SetActive(true);

			if(sprAttribute != null)
				sprAttribute.spriteName = CommonDefine.ATTRIB_ICON_NAMES[CommonDefine.GetAttributeImageIndex(
					MonoSingleton<InGamePlayer>.Instance.Gamedata.musicAttr.ToEnum<CommonDefine.AddEquipType>())];
		}
		else
		{
			if(objAttribRoot != null)
				objAttribRoot.SetActive(false);
		}

		if(recommedStar > 0)
		{
			labelRecommendStar.text = Localization.Get("Number", recommedStar);
		}
		else
		{
			labelRecommendStar.text = string.Empty;
		}

		// The current star count always comes from the equipped team at TeamIndex, even for free
		// songs.
		int currentStar = Singleton<AccountGameCharacterManager>.Instance.GetEquipGameCharactersStar(Singleton<GlobalData>.Instance.TeamIndex);
		labelCurrentStar.text = Localization.Get("Number", currentStar);
		
		// The label colour comes from comparing the current star count with the recommended one.
		labelCurrentStar.color = CommonDefine.GetStarColor(currentStar, recommedStar);
	}

	private void OpenCharacterInfo(AccountGameCharacter accountGamecharacter)
	{
		Utility.SafeInvoke<AccountGameCharacter>(eventCharacterInfo, accountGamecharacter);
	}
}
