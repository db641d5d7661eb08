/*
 * Showcase reward popup. SetData skins the boxes by the in-game star count and picks an intro
 * animation; OnIn plays the intro sound and animation; a coroutine waits for the animation to end
 * and then opens the reward boxes; and a box's close callback enables the OK button, which closes
 * the panel. SetData must run before OnIn, since Open reads m_rewards.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PanelPopupShowCaseResultReward : UIPopupPanel
{
	public UISprite[] sprBoxBottom;
	public UISprite[] sprBoxTop;
	public List<PanelPopupResultRewardBox> rewardBoxs;
	public Animation playAnimationObject;
	public AudioClip introAudioClip;
	public GameObject btnOk;

	public string rewardOneAnimation = "ResultShowcaseRewardIntro1";
	public string rewardTwoAnimation = "ResultShowcaseRewardIntro2";

	private string selectedAnimName = string.Empty;

	private List<RCommon.CampaignReward> m_rewards;
	private int coinCount;


	void Awake()
	{
		UIEventListener.Get(btnOk).onClick = OnClickFunction;
	}

	protected override void OnIn(bool isFirstCall)
	{
		Intro();
		// The OK button stays unclickable until a reward box calls Close.
		btnOk.collider.enabled = false;
	}

	public void SetData(List<RCommon.CampaignReward> rewards)
	{
		m_rewards = rewards;

		for (int i = 0; i < sprBoxTop.Length; i++)
		{
			sprBoxTop[i].spriteName = CommonDefine.CampaignRewardBoxType[MonoSingleton<InGamePlayer>.Instance.Gamedata.starCount.Int] + "Top";
			sprBoxBottom[i].spriteName = CommonDefine.CampaignRewardBoxType[MonoSingleton<InGamePlayer>.Instance.Gamedata.starCount.Int] + "Bottom";

			rewardBoxs[i].Clear();
		}

		// The last reward numbered 1 or 2 decides the animation, and a reward with any other
		// number leaves it unchanged.
		for (int i = 0; i < rewards.Count; i++)
		{
			if (rewards[i].Number == 1)
			{
				selectedAnimName = rewardOneAnimation;
			}
			else if (rewards[i].Number == 2)
			{
				selectedAnimName = rewardTwoAnimation;
			}
		}
	}

	void Intro()
	{
		MonoSingleton<AudioManager>.Instance.PlayAudioClip(introAudioClip);
		PlayAnimation(selectedAnimName);

		StartCoroutine(WaitIntroAndOpen());
	}

	void PlayAnimation(string animationName)
	{
		if (animationName == string.Empty)
		{
			return;
		}
		playAnimationObject.Stop();
		playAnimationObject.Play(animationName);
	}

	void Open()
	{
		for (int i = 0; i < m_rewards.Count; i++)
		{
			if (m_rewards[i].Number == 1)
			{
				rewardBoxs[0].Open(m_rewards[i], Close);
			}
			else if (m_rewards[i].Number == 2)
			{
				rewardBoxs[1].Open(m_rewards[i], Close);
			}
		}
	}

	void GoShop()
	{
		
	}

	/// <summary>
	/// Checks isPlaying once per frame, so if nothing is playing the boxes open on the first frame.
	/// </summary>
	IEnumerator WaitIntroAndOpen()
	{
		while (true)
		{
			if (!playAnimationObject.isPlaying)
			{
				break;
			}
			yield return null;
		}
		Open();
	}

	void Close()
	{
		btnOk.SetActive(true);
		btnOk.collider.enabled = true;
	}

	private void OnClickFunction(GameObject go)
	{
		if (go == btnOk)
		{
			Out();
		}
	}
}
