/*
 * Displays one campaign stage node using one of four slot variants, chosen by stage type. SetData
 * hides all variants, then takes clear state, stars, music key and reward group from the account
 * stage info if it exists, or defaults from the base stage if not. It then activates and fills the
 * matching slot and routes that slot's click to EventSelectStage. That handler checks the act and
 * the preceding stage before raising eventStageResult, or shows a short notice.
 */
using System;
using System.Collections.Generic;
using BaseCommon;
using UnityEngine;


public class UIObjectStageIcon : UIPopupPanel
{
	public UIObjectSlotStageIcon objNormal;
	public UIObjectSlotStageIcon objHidden;
	public UIObjectSlotStageIcon objBoss;
	public UIObjectSlotStageIcon objSubBoss;
	public Action<int, int, int> eventStageResult;
	
	private AccountStageInfo m_accountStageInfo;
	private BaseCommon.BaseStage m_baseStage;
	private CommonDefine.StageType m_stageType;
	private bool m_isClear;
	private int m_stageKey;
	private int m_musicKey;
	private int m_starCout;
	private int m_actKey;
	private List<XtsDataManager.StageRewardInfo> m_vstreward = new List<XtsDataManager.StageRewardInfo>();
	private int m_rewardItemGroupKey = 0;
	
	public void SetData(int actKey ,BaseCommon.BaseStage baseStage, bool IsStageSearch)
	{
		Init();
		m_actKey = actKey;
		m_stageKey = baseStage.ID;
		m_accountStageInfo = Singleton<AccountCampaignManager>.Instance.GetAccountStageInfo(m_stageKey);

		// No account record: music key 0, not cleared, zero stars, and the reward group taken from
		// the passed base stage.
		if( m_accountStageInfo == null )
		{
			m_baseStage = baseStage;
			m_musicKey = 0;
			m_isClear = false;
			m_starCout = 0;
			m_rewardItemGroupKey = baseStage.RewardItemKey;
		}
		else
		{
			m_baseStage = m_accountStageInfo.baseStage;
			m_musicKey = (int)m_accountStageInfo.musicGroupKey;
			m_isClear = m_accountStageInfo.IsClear;
			m_starCout = m_accountStageInfo.starCount;
			m_rewardItemGroupKey = m_accountStageInfo.baseStage.RewardItemKey;
		}

		// The type is read from m_baseStage, which is the account's copy when a record exists, not
		// the baseStage argument.
		m_stageType = (CommonDefine.StageType)m_baseStage.StageType;

		// None leaves every variant hidden and sets no click handler.
		switch(m_stageType)
		{
		case CommonDefine.StageType.None:
			break;
		case CommonDefine.StageType.Normal:
			objNormal.gameObject.SetActive(true);
			objNormal.SetData(m_baseStage, m_musicKey, m_isClear, m_starCout, IsStageSearch);
			objNormal.eventStage  = EventSelectStage;
			break;
		case CommonDefine.StageType.Hidden:
			objHidden.gameObject.SetActive(true);
			objHidden.SetDataHidden(m_baseStage, m_musicKey, m_isClear, m_starCout, IsStageSearch);
			objHidden.eventStage = EventSelectStage;
			break;
		case CommonDefine.StageType.SubBoss:
			objSubBoss.gameObject.SetActive(true);
			objSubBoss.SetData(m_baseStage, m_musicKey, m_isClear, m_starCout, IsStageSearch);
			// The out parameter replaces m_vstreward with whatever list the lookup returns.
			MonoSingleton<XtsDataManager>.Instance.TryGetStageRewardInfo(m_rewardItemGroupKey, out m_vstreward);
			// An empty reward list ends SetData here, before SetSoulIcon and before eventStage is
			// assigned.
			if(m_vstreward.Count <= 0)
			{
				return;
			}
			objSubBoss.SetSoulIcon(m_vstreward);
			objSubBoss.eventStage = EventSelectStage;
			break;
		case CommonDefine.StageType.Boss:
			objBoss.gameObject.SetActive(true);
			objBoss.SetData(m_baseStage, m_musicKey, m_isClear, m_starCout, IsStageSearch);
			MonoSingleton<XtsDataManager>.Instance.TryGetStageRewardInfo(m_rewardItemGroupKey, out m_vstreward);
			if(m_vstreward.Count <= 0)
			{
				return;
			}
			objBoss.SetSoulIcon(m_vstreward);
			objBoss.eventStage = EventSelectStage;
			break;
		}
	}

	private void Init()
	{
		objNormal.gameObject.SetActive(false);
		objHidden.gameObject.SetActive(false);
		objBoss.gameObject.SetActive(false);
		objSubBoss.gameObject.SetActive(false);
	}

	private void EventSelectStage()
	{
		// When the act cannot be played, nothing is shown at all.
		if(Singleton<AccountCampaignManager>.Instance.IsPlayActPossible(m_actKey) == false)
		{
			return;
		}

		// Hidden stages bypass the preceding-stage check; every other type needs IsBeforeStageOk.
		if(Singleton<AccountCampaignManager>.Instance.IsBeforeStageOk(m_stageKey) || m_stageType == CommonDefine.StageType.Hidden)
		{
			// Arguments in order are stage key, music key and stage type as an int.
			Utility.SafeInvoke<int,int,int>(eventStageResult, m_stageKey, m_musicKey, (int)m_stageType);
		}
		else
		{
			MonoSingleton<MessageBoxUI>.Instance.OpenShortNotify(Localization.Get("MessageBox_ShortNotify_NotPlay"), 2.0f);
		}
	}

	public bool IsGetStageClear
	{
		get
		{
			return m_isClear;
		}
	}

	/// <summary>
	/// Returns the stage type for every kind of stage, not only Hidden.
	/// </summary>
	public CommonDefine.StageType GetHiddenStage
	{
		get
		{
			return m_stageType;
		}
	}

	/// <summary>
	/// Reads the parent's localPosition, not this object's own.
	/// </summary>
	public Vector3 GetLineLocalPosition
	{
		get
		{
			return gameObject.transform.parent.gameObject.transform.localPosition;
		}
	}

	public BaseCommon.BaseStage GetBaseStage
	{
		get
		{
			return m_baseStage;
		}
	}
}
