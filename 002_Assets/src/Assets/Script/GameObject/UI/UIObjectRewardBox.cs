/*
 * Plays a reward popup. Open starts the legacy animation, writes the amount and switches the money
 * or soul visuals by reward type. It then restarts a coroutine that waits for the animation to
 * stop and raises eventClose. For a character soul, the thumbnail is loaded and, if the character
 * exists in the table, a soul popup is also opened. The int overload always uses Gold.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UniRx;
using RCommon;
using UniRx.Triggers;
using BaseCommon;

public class UIObjectRewardBox : MonoBehaviour 
{
	public UILabel labelReward;
	public UISprite spriteIcon;
	public GameObject objMoney;
	public GameObject objSoul;
	public UITexture texSoulCharacter;

	/// <summary>
	/// Raised once the animation has stopped.
	/// </summary>
	public Action eventClose;

	public void Open( CampaignReward reward )
	{

		animation.Play();
		
		labelReward.text = reward.Count.ToString();

		// Types other than these four cases leave both objMoney and objSoul as they were.
		switch(reward.Type)
		{
		case RCommon.eRewardType.Cash:
		{
			objMoney.gameObject.SetActive(true);
			objSoul.gameObject.SetActive(false);
			spriteIcon.spriteName = CommonDefine.REWARD_ICON_NAME[(int)reward.Type];
			spriteIcon.MakePixelPerfect();
		}
			break;
		case RCommon.eRewardType.HonorPoint:
		{
			objMoney.gameObject.SetActive(true);
			objSoul.gameObject.SetActive(false);
			spriteIcon.spriteName = CommonDefine.REWARD_ICON_NAME[(int)reward.Type];
			spriteIcon.MakePixelPerfect();
		}
			break;
		case RCommon.eRewardType.Gold:
		{
			objMoney.gameObject.SetActive(true);
			objSoul.gameObject.SetActive(false);
			spriteIcon.spriteName = CommonDefine.REWARD_ICON_NAME[(int)reward.Type];
			spriteIcon.MakePixelPerfect();
		}
			break;

		case RCommon.eRewardType.CharacterSoul:
		{
			objSoul.gameObject.SetActive(true);
			
			objMoney.gameObject.SetActive(false);

			BaseCharacter chart_character;
			// reward.Value is the character ID; if it is not found, the thumbnail and popup are
			// skipped.
			bool res = MonoSingleton<XtsDataManager>.Instance.TryGetBaseCharacter( (int)reward.Value, out chart_character );
			if(res)
			{
				texSoulCharacter.mainTexture = MonoSingleton<ResourceManager>.Instance.GetCharThumbnailDirect(chart_character.Icon);

				PanelPopupSoulScene newPanel = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupSoulScene>( "PanelPopupSoulScene" );
				newPanel.SetData(chart_character, reward.Count );
				UIPopupPanelManager.PlayPopup(newPanel);
			}
		}
			break;
		}

		// The coroutine is started by name so that StopCoroutine with the same name can end an
		// earlier wait; without this, a second Open would raise eventClose twice.
		StopCoroutine( "anim" );
		StartCoroutine( "anim" );
	}

	public void Open( int count )
	{
		// Fixed to Gold, so only the Gold case below runs.
		RCommon.eRewardType type = RCommon.eRewardType.Gold;
		
		animation.Play();
		
		labelReward.text = count.ToString(); 

		switch(type)
		{
		case RCommon.eRewardType.Cash:
			objMoney.gameObject.SetActive(true);
			objSoul.gameObject.SetActive(false);
			spriteIcon.spriteName = CommonDefine.REWARD_ICON_NAME[(int)eRewardType.Cash];
			spriteIcon.MakePixelPerfect();
			break;
		case RCommon.eRewardType.HonorPoint:
			objMoney.gameObject.SetActive(true);
			objSoul.gameObject.SetActive(false);
			spriteIcon.spriteName = CommonDefine.REWARD_ICON_NAME[(int)eRewardType.HonorPoint];
			spriteIcon.MakePixelPerfect();
			break;
		case RCommon.eRewardType.Gold:
			objMoney.gameObject.SetActive(true);
			objSoul.gameObject.SetActive(false);
			spriteIcon.spriteName = CommonDefine.REWARD_ICON_NAME[(int)eRewardType.Gold];
			spriteIcon.MakePixelPerfect();
			break;
		}
		
		StopCoroutine( "anim" );
		StartCoroutine( "anim" );
	}
	
	IEnumerator anim()
	{
		// Checked once per frame.
		while(animation.isPlaying)
			yield return null;
		
		Utility.SafeInvoke(eventClose);
	}
}
