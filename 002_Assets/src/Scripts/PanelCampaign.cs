/*
 * Runs the campaign map popup. It builds one act map object for each act id between the data
 * manager's minimum and maximum, shows only the current act with its difficulty colour and glow,
 * and places stage icons, connecting lines, the player marker and friend markers on that act's
 * stage slots. Icons, lines and friend markers are recycled through pool and active queue pairs:
 * placing a marker dequeues from the pool, or clones a template when the pool is empty, and
 * enqueues into the active queue, and RemoveActStageIcon moves markers back in the order they were
 * placed. OnIn registers server callbacks and calls CurrentCampaignSet, which resolves the stage
 * and act in Init unless a stage search supplied them, then builds the map through
 * SetStageDataAssetLoad and SetStageData. The next and previous buttons wrap between the first and
 * last act and play paired slide clips, and WaitAniStage blocks act and difficulty changes until
 * the longer clip ends.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class PanelCampaign : UIPopupPanel
{
	/// <summary>
	/// NextAct and PrevAct index these names: 0 and 1 are the outgoing and incoming clips for a
	/// forward move, 2 and 3 for a backward move. Each must match the name of a clip that
	/// CreatePanelCampaignAct adds from aniClip, because the Animation indexer looks clips up by
	/// name.
	/// </summary>
	public string[] aniActClipName = new string[] { "CampaignMapNext_Out", "CampaignMapNext_In", "CampaignMapPrev_Out", "CampaignMapPrev_In" };

	/// <summary>
	/// SetStageData tints the current act map with one of these three colours, chosen by
	/// m_CampaignActType.
	/// </summary>
	public Color MAP_COLOR_NORMAL;
	public Color MAP_COLOR_HARD;
	public Color MAP_COLOR_PRO;

	/// <summary>
	/// SetData fills these from objAct and writes the stage key StartStage + index into each one.
	/// </summary>
	public PanelCampaignPostionStageKey[] objStagePos;

	/// <summary>
	/// Stage slots of the act that was handled last. SetStageData, LineAttach and
	/// RemoveActStageIcon each reassign this field, so PlayerPositionSet and FriendPostionSet read
	/// whichever act was loaded most recently. SetStageData renames each slot to its stage key so
	/// the player's stage can be found by name.
	/// </summary>
	public List<GameObject> listStagePos;

	/// <summary>
	/// SetData indexes this array directly by act id, and StageGameObjectClear deactivates every
	/// entry.
	/// </summary>
	public  PanelCampaignAct[] objAct;
	public GameObject objActs;
	public List<PanelCampaignAct> listAct;

	/// <summary>
	/// CreateCampaignActMapGlowSprite clones this template once per act to hold the two glow
	/// overlay sprites.
	/// </summary>
	public UIObjectCampaignStageMapSprite UiobjspritreMap;

	/// <summary>
	/// Serves both as the template that EmptyStageIcon clones and as scratch storage for the icon
	/// being placed. After any placement loop it refers to the last icon handled, and later clones
	/// copy that icon. stageLine, objPlayer and objFriend are used the same way.
	/// </summary>
	public UIObjectStageIcon stageIcon;
	public UIObjectStageLine stageLine;

	/// <summary>
	/// RemoveActStageIcon moves icons, lines and friend markers under these parents when it returns
	/// them to the pool queues.
	/// </summary>
	public GameObject objPoolStage;
	public GameObject objPoolLine;
	public GameObject objPoolFriend;

	public UIObjectSlotPlayer objPlayer;
	public UIObjectSlotFriend objFriend;

	/// <summary>
	/// OpenDifficultList passes the act key and difficulty to this selector and subscribes
	/// EventDifficult to it.
	/// </summary>
	public PanelCampaignDifficulty btndifficulty;

	/// <summary>
	/// Difficulty of the displayed act. Its integer value also goes to GetPlayerStage and
	/// SetMapGlowlist.
	/// </summary>
	CommonDefine.CampaignActType m_CampaignActType;

	BaseCommon.BaseAct m_baseAct;
	BaseCommon.BaseAct_Star_Reward m_baseStarReward;
	BaseCommon.BaseStage m_baseStage;
	AccountActInfo m_accountActInfo;
	UIAtlas m_uiAtlas;

	CommonDefine.StageType m_stageType;

	/// <summary>
	/// Each kind of marker has a pair of queues. The pool queue holds parked objects ready for
	/// reuse, and the active queue holds the objects currently placed, in placement order.
	/// RemoveActStageIcon dequeues from the front of the active queue, so markers are released in
	/// the order they were placed.
	/// </summary>
	Queue<UIObjectStageLine> m_queueStageLine = new Queue<UIObjectStageLine>();
	Queue<UIObjectStageLine> m_queueActiveStageLine = new Queue<UIObjectStageLine>();
	Queue<UIObjectStageIcon> m_queueStageIcon = new Queue<UIObjectStageIcon>();
	Queue<UIObjectStageIcon> m_queueActiveStageIcon = new Queue<UIObjectStageIcon>();
	Queue<UIObjectSlotFriend> m_queueFriendIcon = new Queue<UIObjectSlotFriend>();
	Queue<UIObjectSlotFriend> m_queueActiveFriendIcon = new Queue<UIObjectSlotFriend>();

	List<UIObjectStageLine> m_vLineSLot = new List<UIObjectStageLine>();

	/// <summary>
	/// Set from outside through SetIsStageSearch. When it is true, Init is skipped, the stage point
	/// marker replaces the player marker at m_currentStage, and friend markers stay hidden.
	/// EventDifficult clears it.
	/// </summary>
	bool m_IsStageSearch;
	/// <summary>
	/// True while WaitAniStage is waiting. The act buttons and EventDifficult ignore input while it
	/// is set.
	/// </summary>
	bool m_IsStageAni;

	/// <summary>
	/// Database ID of the shown act (BaseAct.ID). m_currentActId holds the act's ActId instead, and
	/// that value is the key for m_dicAct and for navigation.
	/// </summary>
	int m_actKey;
	int m_currentActId;
	int m_currentStage;

	/// <summary>
	/// Inclusive range of act ids. An act map is created for every id in it, and navigation wraps
	/// from one end to the other.
	/// </summary>
	int m_minActId;
	int m_maxActId;

	/// <summary>
	/// Act id being left during a move. WaitAniStage hides that act and releases its markers once
	/// the animation ends.
	/// </summary>
	int m_OutActObjectID;
	int m_StageKey;

	public GameObject btnPrevAct;
	public GameObject btnNextAct;

	public GameObject btnMailBox;
	public GameObject objMailBoxClosed;
	public GameObject objMailBoxOpened;

	[SerializeField]
	GameObject objGiftReceived;
	[SerializeField]
	UIObjectCollectEventInfo scriptCollectInfo;

	public GameObject btnShop;

	public GameObject btnSongListOpen;
	public GameObject btnActReward;
	public GameObject objStagePoint;

	public GameObject objActDifficultDust;
	public GameObject objActDifficultGlow;

	public GameObject objAlramExpert;
	public GameObject objAlramAdvanced;

  
	//액트 네임텍스트
	public UILabel labelActName;
	//스타 텍스트
	public UILabel labelStar;

	public PanelCampaignSongList songList;

	[SerializeField]
	PanelBarTop panelBarTop;

	[SerializeField]
	GameObject btnBack;

    /// <summary>
    /// CreatePanelCampaignAct adds every act map object under this parent.
    /// </summary>
    public GameObject objLoadAssetAct;

	// 맵 움직임 애니메이션
	public Animation aniActMove;
	/// <summary>
	/// aniActMove belongs to the outgoing act and aniNextMove to the incoming act. Both are
	/// reassigned on each move, after their previous clip fields are cleared.
	/// </summary>
	public Animation aniNextMove;

	//맵체인지 사운드
	public AudioClip audioMapChange;

	//AnimationClip
	public AnimationClip[] aniClip;

	/// <summary>
	/// Act map components keyed by act id. SetStageDataAssetLoad fills the dictionary lazily and
	/// nothing here removes entries, so each act's map is instantiated once per panel instance.
	/// </summary>
	Dictionary<int, PanelCampaignAct> m_dicAct = new Dictionary<int, PanelCampaignAct>();

	/// <summary>
	/// OnClickFunction handles every button and tells them apart by comparing the sender with each
	/// button field.
	/// </summary>
	void Awake()
	{
		UIEventListener.Get(btnPrevAct).onClick = OnClickFunction;
		UIEventListener.Get(btnNextAct).onClick = OnClickFunction;
		UIEventListener.Get(btnMailBox).onClick = OnClickFunction;
		UIEventListener.Get(btnShop).onClick = OnClickFunction;
		UIEventListener.Get(btnSongListOpen).onClick = OnClickFunction;
		UIEventListener.Get(btnActReward).onClick = OnClickFunction;
		UIEventListener.Get(btnBack).onClick = OnClickFunction;

		//맵은 바로셋팅하면안되고 액트의 사이즈에따른 캠페인 맵을 사용한다.
		objActs.SetActive(false);
	}

	/// <summary>
	/// Releases the current act's markers to the pools before SetStageDataAssetLoad places them
	/// again, so a second set does not pile up in the active queues. m_dicAct must already hold
	/// m_currentActId; otherwise the indexer throws.
	/// </summary>
	protected override void OnFocus()
	{
		RemoveActStageIcon(m_currentActId);
		SetStageDataAssetLoad();
	}

	/// <summary>
	/// The reward, friend preset and gift list callbacks are registered every time the panel comes
	/// in, and then the map is rebuilt.
	/// </summary>
	protected override void OnIn(bool isFirstCall)
	{
		panelBarTop.Play();

		ActionHandlerObject.AddEvent_CampaignActReward(OnCampaignActReward);
		ActionHandlerObject.AddEvent_FindPresetCharacterInfo(OnFindPresetCharacterInfo);
		ActionHandlerObject.AddEvent_GiftList(OnResGiftList);

		if (isFirstCall)
		{
		}

		CurrentCampaignSet();
	}

	/// <summary>
	/// Init runs only when no stage search supplied the stage and act. Both branches build the map,
	/// check for an act star reward and open the difficulty selector, in that order. While the
	/// tutorial is incomplete (neither the local completion flag nor the tour flag is set),
	/// difficulty is forced to Normal and the tutorial is moved to its stage select step.
	/// </summary>
	void CurrentCampaignSet()
	{
		if(!m_IsStageSearch){
			Init();
		}
			
		if(!Singleton<LocalData>.Instance.LoadBool(LocalData.DataType.TutoAllComplete) &&
			!MonoSingleton<TutorialManager>.Instance.IsMustTourTutoComplete)
		{
			m_CampaignActType = CommonDefine.CampaignActType.Normal;
			m_actKey = 101;
			SetStageDataAssetLoad();
			ActReward ();
			OpenDifficultList ();
			MonoSingleton<TutorialManager>.Instance.SetTutorial(TutorialManager.TUTO_MUST_STEP.TOUR_STAGE_SELECT);
		}
		else
		{
			SetStageDataAssetLoad();
			ActReward ();
			OpenDifficultList ();
		}
	}

	/// <summary>
	/// Write-only. Init overwrites this act id unless m_IsStageSearch is true.
	/// </summary>
	public int SetAct
	{
		set
		{
			m_currentActId = value;
		}
	}
	/// <summary>
	/// Init reads this stage key and replaces it with the resolved stage ID. EventDifficult
	/// replaces it with the player's stage for the chosen difficulty.
	/// </summary>
	public int SetStage
	{
		get
		{
			return m_currentStage;
		}
		set
		{
			m_currentStage = value;
		}
	}
	/// <summary>
	/// Used as the difficulty as-is when m_IsStageSearch skips Init.
	/// </summary>
	public CommonDefine.CampaignActType SetCampaignActType
	{
		set
		{
			m_CampaignActType = value;
		}
	}
	public bool SetIsStageSearch
	{
		set
		{
			m_IsStageSearch = value;
		}
	}

	/// <summary>
	/// Clears the map when the panel stops.
	/// </summary>
	protected override void OnStopPanel ()
	{
		StageGameObjectClear();
	}

	/// <summary>
	/// Resolves the stage to show in up to three tries: m_currentStage, then m_currentStage - 1,
	/// then stage 1. For example, with m_currentStage at 25 and no stage 25 in the data, stage 24
	/// is used, and its act's ActId and ActType become current. Only the stage 1 fallback sets
	/// Normal difficulty without reading the act type.
	/// </summary>
	void Init()
	{
		m_minActId = MonoSingleton<XtsDataManager>.Instance.GetMinActId();
		m_maxActId = MonoSingleton<XtsDataManager>.Instance.GetMaxActId();
		
		if (MonoSingleton<XtsDataManager>.Instance.TryGetStageInfo(m_currentStage, out m_baseStage))
		{
			MonoSingleton<XtsDataManager>.Instance.TryGetActInfo(m_baseStage.ActKey, out m_baseAct);
			m_currentStage = m_baseStage.ID;
			m_currentActId = m_baseAct.ActId;
			m_CampaignActType = (CommonDefine.CampaignActType)m_baseAct.ActType;
		}
		else
		{
			m_currentStage =  m_currentStage - 1;
			if(MonoSingleton<XtsDataManager>.Instance.TryGetStageInfo(m_currentStage, out m_baseStage))
			{
				MonoSingleton<XtsDataManager>.Instance.TryGetActInfo(m_baseStage.ActKey, out m_baseAct);
				m_currentStage = m_baseStage.ID;
				m_currentActId = m_baseAct.ActId;
				m_CampaignActType = (CommonDefine.CampaignActType)m_baseAct.ActType;
			}
			else
			{
				MonoSingleton<XtsDataManager>.Instance.TryGetStageInfo(1, out m_baseStage);
				MonoSingleton<XtsDataManager>.Instance.TryGetActInfo(m_baseStage.ActKey, out m_baseAct);
				m_currentStage = m_baseStage.ID;
				m_currentActId = m_baseAct.ActId;
				m_CampaignActType = CommonDefine.CampaignActType.Normal;
			}
		}
	}

	/// <summary>
	/// Claims an act star reward automatically for the act of GlobalData.SelectStageKey, not for
	/// m_currentStage. A request is sent only when all of these hold: the account has progress in
	/// the act, a star reward row exists, the reward was not yet claimed up to its StarCount, and
	/// the cleared star count has reached it. The server reply arrives in OnCampaignActReward.
	/// </summary>
	void ActReward()
	{
		//세팅한 스테이지 키값을 받아옵니다.
		BaseCommon.BaseStage baseStage;
		BaseCommon.BaseAct	 baseAct;
		CommonDefine.CampaignActType actType = CommonDefine.CampaignActType.Normal;
		//액트가 클리어(한번씩만)가 될때마다 호출하지않고 5성싫ㅇ 달성했을때 마다 호츌한다.
		int actId = 1;
		int actDBId = 1;

		int stageID = Singleton<GlobalData>.Instance.SelectStageKey;
		if(MonoSingleton<XtsDataManager>.Instance.TryGetStageInfo(stageID, out baseStage))
		{
			MonoSingleton<XtsDataManager>.Instance.TryGetActInfo(baseStage.ActKey, out baseAct);
			actId = baseAct.ActId;
			actDBId = baseAct.ID;
			actType = (CommonDefine.CampaignActType)baseAct.ActType;
			AccountActInfo accracvityinfo = Singleton<AccountCampaignManager>.Instance.GetAccountActInfo(actId, actType);

			if(accracvityinfo != null)
			{
				BaseCommon.BaseAct_Star_Reward baseactreward ;
				MonoSingleton<XtsDataManager>.Instance.TryGetActStarRewardInfo(baseAct.ID, out baseactreward);
				//보상받은 여부
				if(baseactreward == null)
				{
					return;
				}
				// Example: with a reward StarCount of 30, a rewardStarCount of 30 stops here,
				// while a rewardStarCount of 0 with 31 cleared stars sends the request with 31.
				if(accracvityinfo.rewardStarCount >= baseactreward.StarCount)
				{
					return;
				}

				int clearstarCount = Singleton<AccountCampaignManager>.Instance.GetActStarCount(accracvityinfo.actKey);
				if(clearstarCount >= baseactreward.StarCount)
				{
					MonoSingleton<RWebSocketClientManager>.Instance.CampaignActReward(actDBId, clearstarCount);
				}
			}
		}
	}

	/// <summary>
	/// For each act id in range that has no entry in m_dicAct yet, this builds an act object with
	/// its base map sprite and animation clips. It then instantiates the prefab named STAGE plus
	/// the id under it (STAGE3 for act 3), lets the act record its stage list and adds the glow
	/// overlay. After that, SetStageData shows the current act.
	/// </summary>
	void SetStageDataAssetLoad()
	{
		m_minActId = MonoSingleton<XtsDataManager>.Instance.GetMinActId();
		m_maxActId = MonoSingleton<XtsDataManager>.Instance.GetMaxActId();
		for(int i = m_minActId ; i <= m_maxActId ; ++i)
		{
			if(!m_dicAct.ContainsKey(i))
			{
				PanelCampaignAct campaignAct = CreatePanelCampaignAct(objLoadAssetAct, i);

				string actAssetName = string.Format("STAGE{0}",i);

				GameObject stage = GameObject.Instantiate(MonoSingleton<ResourceManager>.Instance.GetStage(actAssetName)) as GameObject;
				stage.name = actAssetName;
				stage.transform.parent = campaignAct.gameObject.transform;
				stage.transform.localScale = Vector3.one;

				campaignAct.SetStageList(actAssetName);

				CreateCampaignActMapGlowSprite(campaignAct.gameObject, i);

				m_dicAct.Add(i, campaignAct);
			}
		}
		SetStageData();
	}

	/// <summary>
	/// StageActUISetData must run first because it refreshes m_baseAct, which supplies m_actKey and
	/// StartStage below. A missing map for the current act id is loaded before the dictionary
	/// lookups that follow.
	/// </summary>
	void SetStageData()
	{
		StageActUISetData();

		m_actKey = m_baseAct.ID;

		if(!m_dicAct.ContainsKey(m_currentActId))
		{
			SetStageDataAssetLoad();
		}

		//!!맵 색깔 지정//
		switch(m_CampaignActType)	
		{
		// Normal shows only the glow, Hard shows glow and dust, and Pro shows neither. Each case
		// also tints the map with its colour.
		case CommonDefine.CampaignActType.Normal:
			objActDifficultGlow.SetActive(true);
			objActDifficultDust.SetActive(false);
			m_dicAct[m_currentActId].SetMapColor(MAP_COLOR_NORMAL);
			break;
		case CommonDefine.CampaignActType.Hard:
			objActDifficultDust.SetActive(true);
			objActDifficultGlow.SetActive(true);
			m_dicAct[m_currentActId].SetMapColor(MAP_COLOR_HARD);
			break;
		case CommonDefine.CampaignActType.Pro:
			objActDifficultDust.SetActive(false);
			objActDifficultGlow.SetActive(false);
			m_dicAct[m_currentActId].SetMapColor(MAP_COLOR_PRO);
			break;
		}

		scriptCollectInfo.UpdateData();

		//맵은 가져오고 Active 상태를 변경해주어 다른  StageMap은 보이지않게한다.
		m_dicAct[m_currentActId].gameObject.SetActive(true);
		// The glow list index is the integer value of the difficulty type.
		m_dicAct[m_currentActId].SetMapGlowlist((int)m_CampaignActType);
		m_dicAct[m_currentActId].transform.localPosition = Vector3.zero;

		listStagePos = m_dicAct[m_currentActId].GetListStagePos;
		for (int i = 0; i < listStagePos.Count; i++) 
		{
			// Slot i holds stage StartStage + i, so with StartStage 21, slot 0 gets key 21 and
			// slot 2 gets key 23.
			int stageKey = m_baseAct.StartStage +i;
			listStagePos[i].name = stageKey.ToString();
		
			BaseCommon.BaseStage baseStage;
			MonoSingleton<XtsDataManager>.Instance.TryGetStageInfo(stageKey, out baseStage);

			// A parked icon is reused when the pool has one; otherwise the stageIcon template is
			// cloned into the slot.
			if(m_queueStageIcon.Count > 0)
			{
				stageIcon = m_queueStageIcon.Dequeue();
				stageIcon.transform.parent = listStagePos[i].gameObject.transform;
				stageIcon.transform.localPosition = Vector3.zero;
			}
			else
			{
				stageIcon = EmptyStageIcon(listStagePos[i].gameObject);
			}
			
			stageIcon.SetData(m_actKey, baseStage, m_IsStageSearch);
			//기존 delegate 연결 해제.
			stageIcon.eventStageResult = EventOpenPanelStageSelect;
			stageIcon.gameObject.name = stageKey.ToString();
			// Icons are enqueued in slot order, so RemoveActStageIcon releases this act's icons
			// before any placed later.
			m_queueActiveStageIcon.Enqueue(stageIcon);
		}

		// The order matters. The player and friend markers use listStagePos as set above, and
		// LineAttach reads the icons just placed to decide which lines to draw and whether each is
		// cleared.
		PlayerPositionSet();

		FriendPostionSet();

		LineAttach();

		// PlayerPositionSet may have saved these alarm flags a moment ago, so a newly unlocked
		// difficulty alarm shows on this same build.
		objAlramExpert.SetActive(Singleton<LocalData>.Instance.LoadBool(LocalData.DataType.ActAlramExpert));
		objAlramAdvanced.SetActive(Singleton<LocalData>.Instance.LoadBool(LocalData.DataType.ActAlramAdvanced));

		UpdateMailBoxState ();
	}

  
	/// <summary>
	/// Works like SetStageData but takes the act from the preassigned objAct array, indexed by act
	/// id, and stores stage keys in the position components instead of renaming slots. It also
	/// clears m_IsStageAni.
	/// </summary>
	void SetData()
	{
		StageActUISetData();

		m_IsStageAni = false;

		scriptCollectInfo.UpdateData();

		//맵은 가져오고 Active 상태를 변경해주어 다른  StageMap은 보이지않게한다.
		objAct[m_currentActId].gameObject.SetActive(true);
		objAct[m_currentActId].SetMapGlow((int)m_CampaignActType);
		objAct[m_currentActId].transform.localPosition = Vector3.zero;

		objStagePos = objAct[m_currentActId].GetStagePos;

		//!!맵 색깔 지정//
        switch(m_CampaignActType)	
		{
		// The colour and glow choice is the same as in SetStageData.
		case CommonDefine.CampaignActType.Normal:
			objActDifficultGlow.SetActive(true);
			objActDifficultDust.SetActive(false);
			objAct[m_currentActId].SetMapColor(MAP_COLOR_NORMAL);
			break;
		case CommonDefine.CampaignActType.Hard:
			objActDifficultDust.SetActive(true);
			objActDifficultGlow.SetActive(true);
			objAct[m_currentActId].SetMapColor(MAP_COLOR_HARD);
			break;
		case CommonDefine.CampaignActType.Pro:
			objActDifficultDust.SetActive(false);
			objActDifficultGlow.SetActive(false);
			objAct[m_currentActId].SetMapColor(MAP_COLOR_PRO);
			break;
		}

		m_actKey = m_baseAct.ID;
		for (int i = 0; i < objStagePos.Length; i++) 
		{
			// Slot i holds stage StartStage + i, as in SetStageData.
			int stageKey = m_baseAct.StartStage +i;
			objStagePos[i].stageKey = stageKey;

			BaseCommon.BaseStage baseStage;
			MonoSingleton<XtsDataManager>.Instance.TryGetStageInfo(stageKey, out baseStage);

			if(m_queueStageIcon.Count > 0)
			{
				stageIcon = m_queueStageIcon.Dequeue();
				stageIcon.transform.parent = objStagePos[i].gameObject.transform;
				stageIcon.transform.localPosition = Vector3.zero;
			}
			else
			{
				stageIcon = EmptyStageIcon(objStagePos[i].gameObject);
			}

			stageIcon.SetData(m_actKey, baseStage, m_IsStageSearch);
			//기존 delegate 연결 해제.
			stageIcon.eventStageResult = EventOpenPanelStageSelect;
			stageIcon.gameObject.name = stageKey.ToString();
			m_queueActiveStageIcon.Enqueue(stageIcon);
		}

		PlayerPositionSet();

		FriendPostionSet();

		LineAttach();

		objAlramExpert.SetActive(Singleton<LocalData>.Instance.LoadBool(LocalData.DataType.ActAlramExpert));
		objAlramAdvanced.SetActive(Singleton<LocalData>.Instance.LoadBool(LocalData.DataType.ActAlramAdvanced));

		UpdateMailBoxState();
	}

	/// <summary>
	/// Hides the given act's map and moves markers from the active queues back to the pools under
	/// their pool parents. It returns up to one icon per slot, up to the slot count minus two
	/// lines, and up to one friend marker per slot. For an act with 10 slots, that is up to 10
	/// icons, 8 lines and 10 friend markers. As soon as any active queue runs empty the method
	/// returns, so the remaining kinds are not released in that call.
	/// </summary>
	void RemoveActStageIcon(int ActId)
	{
		//현재 Act를 호출하기기전 이전 액트오브젝트아이콘  을 지워줍니다.
		m_dicAct[ActId].gameObject.SetActive(false);
		
		listStagePos = m_dicAct[ActId].GetListStagePos;
		for(int i = 0 ; i < listStagePos.Count ; ++i)
		{
			if(m_queueActiveStageIcon.Count <= 0)
				return;

			stageIcon = m_queueActiveStageIcon.Dequeue();
			stageIcon.gameObject.transform.parent = objPoolStage.transform;
			m_queueStageIcon.Enqueue(stageIcon);
		}

		for(int i = 0 ; i < listStagePos.Count - 2; ++i)
		{
			if(m_queueActiveStageLine.Count <= 0)
				return;

			stageLine = m_queueActiveStageLine.Dequeue();
			stageLine.gameObject.transform.parent = objPoolLine.transform;
			m_queueStageLine.Enqueue(stageLine);
		}

		for(int i = 0 ; i < listStagePos.Count ; ++i)
		{
			if(m_queueActiveFriendIcon.Count <= 0)
				return;

			objFriend = m_queueActiveFriendIcon.Dequeue();
			objFriend.gameObject.transform.parent = objPoolFriend.transform;
			m_queueFriendIcon.Enqueue(objFriend);
		}
	}

	/// <summary>
	/// Links each pair of consecutive slots, i and i+1, with a line whose state follows whether
	/// stage i is cleared. A pair is skipped when the next icon is a hidden stage. With 10 slots
	/// there are at most 9 lines. Reused lines go under the slots' parent and new lines under the
	/// act object, both at local position zero, so the slot local positions passed to SetData can
	/// serve as the endpoints.
	/// </summary>
	void LineAttach()
	{
		Vector3 firstPostion = Vector3.zero;
		Vector3 secondPostion = Vector3.zero;

		listStagePos = m_dicAct[m_currentActId].GetListStagePos;

		for (int i = 0; i < listStagePos.Count - 1; i++) 
		{
			// Finds the icon that SetStageData placed in this slot. Every slot needs one for the
			// calls below.
			stageIcon = listStagePos[i].GetComponentInChildren<UIObjectStageIcon>();

			UIObjectStageIcon nextStageIcon  = listStagePos[i+1].GetComponentInChildren<UIObjectStageIcon>();

			//숨겨진스테이지이면 라인을 할당하지 않음
			if(nextStageIcon.GetHiddenStage == CommonDefine.StageType.Hidden)
				continue;
				
			if(m_queueStageLine.Count > 0)
			{
				stageLine = m_queueStageLine.Dequeue();
				stageLine.transform.parent = listStagePos[i].gameObject.transform.parent;
				stageLine.transform.localPosition = Vector3.zero;

			}
			else
			{
				stageLine = CreateStageLine(m_dicAct[m_currentActId].gameObject);
			}

			firstPostion = listStagePos[i].transform.localPosition;
			secondPostion = listStagePos[i+1].transform.localPosition;

			stageLine.SetData(firstPostion,secondPostion , stageIcon.IsGetStageClear);

			// The line name is built from the slot name, which is the stage key, for example
			// Line21.
			stageLine.gameObject.name = string.Format("Line" + listStagePos[i].name);
			m_queueActiveStageLine.Enqueue(stageLine);
		}
	}

	/// <summary>
	/// Places the player marker and the stage point in the slot whose name equals the target stage
	/// key. The target is the account's current stage for this difficulty, or m_currentStage during
	/// a stage search. Only one of the two markers is shown: the stage point in search mode, the
	/// player marker otherwise. If no slot matches, the player marker stays hidden.
	/// </summary>
	void PlayerPositionSet()
	{
		objPlayer.gameObject.SetActive(false);
		//전달받은 액트의 플레이어 스테이지 위치로 옮김
		int playerstage;
		if(!m_IsStageSearch)
		{
			Singleton<AccountCampaignManager>.Instance.GetPlayerStage((int)m_CampaignActType, out playerstage);
		}
		else
		{
			playerstage = m_currentStage;
		}
		

		//캐릭터 위치 대입
		for (int i = 0; i < listStagePos.Count; i++) 
		{
			if(listStagePos[i].gameObject.name.Equals(playerstage.ToString()))
			{
				objPlayer.gameObject.transform.parent = listStagePos[i].transform;
				objPlayer.transform.localPosition = Vector3.zero;
				objStagePoint.transform.parent = listStagePos[i].transform;
				objStagePoint.transform.localPosition = Vector3.zero;
				objStagePoint.SetActive(m_IsStageSearch);

				objPlayer.gameObject.SetActive(!m_IsStageSearch);

				//사진 url을 넘겨줌
				string url = string.Empty;
				if(Singleton<AccountManager>.Instance.GetkakaoMainPlayer != null)
				{
					url = Singleton<AccountManager>.Instance.GetkakaoMainPlayer.GetImageUrl;
				}
				objPlayer.SetData(url);
			}
		}

		//액트 완료 후 난이도 액트 열림 알림
		if(Singleton<GlobalData>.Instance.IsActClear)
		{
			if(Singleton<GlobalData>.Instance.CurretnDifficultActType == CommonDefine.ActDifficultType.Expert)
			{
				Singleton<LocalData>.Instance.SaveBool(LocalData.DataType.ActAlramExpert, true);

				MonoSingleton<MessageBoxUI>.Instance.OpenShortNotify(Localization.Get("MessageBox_ShortNotify_Difficult_Expert_UnLock"), 2f);
			}
			else if(Singleton<GlobalData>.Instance.CurretnDifficultActType == CommonDefine.ActDifficultType.Advanced)
			{
				Singleton<LocalData>.Instance.SaveBool(LocalData.DataType.ActAlramAdvanced, true);

				MonoSingleton<MessageBoxUI>.Instance.OpenShortNotify(Localization.Get("MessageBox_ShortNotify_Difficult_Advanced_UnLock"), 2f);
			}

			Singleton<GlobalData>.Instance.SetActClear(false, CommonDefine.ActDifficultType.None);
		}
	}

	/// <summary>
	/// Only friends that exist on the game server are considered, and they are grouped by their
	/// last stage. When none are found, the method returns without placing friend markers.
	/// Otherwise every slot gets a marker, so the active friend queue gains one entry per slot for
	/// RemoveActStageIcon.
	/// </summary>
	void FriendPostionSet()
	{
		//친구들 위치 표시
		List<AccountKaKaoUserData> kakaofriends = Singleton<AccountManager>.Instance.GetKaKaoTotalFriendData.FindAll(p => p.IsGameServerDBchack == true);

		//getplayer목록중 predcicate 로 찾음
		if (kakaofriends.Count <= 0 || kakaofriends == null) 
		{
			return;
		}
		
		for (int i = 0; i < listStagePos.Count; i++) 
		{
			int stageKey = m_baseAct.StartStage +i;
			// stageKey is declared inside the loop, so each predicate captures this iteration's
			// key.
			List<AccountKaKaoUserData> stagefriend = kakaofriends.FindAll(p => p.GetLastStage ==  stageKey);
			if(stagefriend.Count>0)
			{
				// Ascending by campaign clear time, so the marker shows the friend with the
				// smallest clear time. For example, two friends on stage 23 with times 50 and 40
				// show the one with 40, with a count of 2.
				stagefriend.Sort(delegate(AccountKaKaoUserData a, AccountKaKaoUserData b) { return a.GetCampaignClearTime.CompareTo(b.GetCampaignClearTime); });

				if(m_queueFriendIcon.Count > 0)
				{
					objFriend = m_queueFriendIcon.Dequeue();
					objFriend.transform.parent = listStagePos[i].gameObject.transform;
					objFriend.transform.localPosition = Vector3.zero;
				}
				else
				{
					objFriend = EmptyFriendIcon(listStagePos[i].gameObject);
				}

				// Friend markers stay hidden in stage search mode.
				objFriend.gameObject.SetActive(!m_IsStageSearch);

				string url = stagefriend[0].GetImageUrl;
				string id = stagefriend[0].KakaoProfileID;
				objFriend.gameObject.name = stagefriend[0].GetNickName;
				objFriend.SetData(id, url, stagefriend.Count);
				objFriend.eventFriendProfile = EventFriendSelect;
				m_queueActiveFriendIcon.Enqueue(objFriend);
			}
			// 엠티 슬롯 프레임을 비활성화 합니다.
			else
			{
				// Slots without friends still take a marker, hidden and emptied, so the
				// one-marker-per-slot count holds.
				if(m_queueFriendIcon.Count > 0)
				{
					objFriend = m_queueFriendIcon.Dequeue();
					objFriend.transform.parent = listStagePos[i].gameObject.transform;
					objFriend.transform.localPosition = Vector3.zero;
				}
				else
				{
					objFriend = EmptyFriendIcon(listStagePos[i].gameObject);
				}

				objFriend.gameObject.SetActive(false);

				objFriend.gameObject.name = "EmptypIcon";
				objFriend.SetData(string.Empty, string.Empty, 0);
				m_queueActiveFriendIcon.Enqueue(objFriend);
			}
		}
	}

	/// <summary>
	/// Refreshes m_baseAct and the star and act name labels for the current act id and difficulty.
	/// When the account has progress, its act record supplies m_baseAct and the label shows earned
	/// over maximum stars, such as 12/30. Without progress, the act is looked up by id and type and
	/// the label shows 0/max. If that lookup fails too, the method returns and m_baseAct and the
	/// labels keep the previous act's values.
	/// </summary>
	void StageActUISetData()
	{ 
		m_accountActInfo = Singleton<AccountCampaignManager>.Instance.GetAccountActInfo(m_currentActId, m_CampaignActType);

		if (m_accountActInfo != null)
		{
			m_baseAct = m_accountActInfo.baseAct;

			labelStar.text = string.Format("{0}/{1}",Singleton<AccountCampaignManager>.Instance.GetActStarCount(m_accountActInfo.actKey), m_baseAct.StarMax,m_currentActId);
			labelActName.text =  Localization.Get("PanelPopupCampaignSongListDetail_Tap_name", m_baseAct.ActId);
		}
		else
		{
			if(!MonoSingleton<XtsDataManager>.Instance.TryGetActInfo(m_currentActId,m_CampaignActType, out m_baseAct))
			{
				return;
			}

			labelStar.text = string.Format("{0}/{1}",0,m_baseAct.StarMax,m_currentActId);
			labelActName.text =  Localization.Get("PanelPopupCampaignSongListDetail_Tap_name", m_baseAct.ActId);

		}
	}

	
	//현재 액트 인덱스에서 +1
	void NextAct()
	{
		// Moves to the next act id and wraps from the maximum to the minimum: with acts 1 to 5,
		// act 5 goes to act 1. The outgoing act gets the forward out clip and the incoming act the
		// forward in clip. SetStageData builds the incoming act before the animation starts. The
		// outgoing act's markers are the oldest in the active queues, and WaitAniStage releases
		// them only after the animation.
		m_OutActObjectID = m_currentActId;
		// 이미 AniClip을 담아있는 shared Animation 이므로 재생하기전 Clip을 release 해준다.
		if( null != aniActMove || null != aniNextMove )
		{
			aniActMove.clip = null;
			aniNextMove.clip = null;
		}

		if(m_currentActId == m_maxActId)
		{
			aniActMove = m_dicAct[m_currentActId].GetComponent<Animation>();
			aniNextMove = m_dicAct[m_minActId].GetComponent<Animation>();

			AnimationClip ani = aniActMove.GetClip(aniActClipName[0]);

			aniActMove.clip = aniActMove[aniActClipName[0]].clip;
			aniNextMove.clip = aniNextMove[aniActClipName[1]].clip;
			m_currentActId = m_minActId;
		}
		else
		{
			aniActMove = m_dicAct[m_currentActId].GetComponent<Animation>();
			++m_currentActId;
			aniNextMove = m_dicAct[m_currentActId].GetComponent<Animation>();
			aniActMove.clip = aniActMove[aniActClipName[0]].clip;
			aniNextMove.clip = aniNextMove[aniActClipName[1]].clip;
		}

		labelActName.text =  Localization.Get("PanelPopupCampaignSongListDetail_Tap_name", m_currentActId);

		SetStageData();
		PlayStageAni();

	}

	//현재 액트 인덱스에서 -1
	void PrevAct()
	{
		// Mirrors NextAct in the other direction: it wraps from the minimum to the maximum and
		// uses the backward clips, 2 and 3.
		m_OutActObjectID = m_currentActId;
		// 이미 AniClip을 담아있는 shared Animation 이므로 재생하기전 Clip을 release 해준다.
		if( null != aniActMove || null != aniNextMove )
		{
			aniActMove.clip = null;
			aniNextMove.clip = null;
		}

		if(m_currentActId == m_minActId)
		{
			aniActMove = m_dicAct[m_currentActId].GetComponent<Animation>();
			aniNextMove = m_dicAct[m_maxActId].GetComponent<Animation>();
			aniActMove.clip = aniActMove[aniActClipName[2]].clip;
			aniNextMove.clip = aniNextMove[aniActClipName[3]].clip;
			m_currentActId = m_maxActId;
		}
		else
		{
			aniActMove = m_dicAct[m_currentActId].GetComponent<Animation>();
			--m_currentActId;
			aniNextMove = m_dicAct[m_currentActId].GetComponent<Animation>();
			aniActMove.clip = aniActMove[aniActClipName[2]].clip;
			aniNextMove.clip = aniNextMove[aniActClipName[3]].clip;
		}

		labelActName.text =  Localization.Get("PanelPopupCampaignSongListDetail_Tap_name", m_currentActId);

		SetStageData();
		PlayStageAni();
	}
  
	void PlayStageAni()
	{
		// Activates the incoming map before playing, because PlayStageAni animates it into view.
		aniNextMove.gameObject.SetActive(true);
		if( null != aniActMove && null != aniNextMove )
		{
			ActiveAnimation.Play(aniActMove, aniActMove.clip.name, AnimationOrTween.Direction.Forward);
			ActiveAnimation.Play(aniNextMove, aniNextMove.clip.name, AnimationOrTween.Direction.Forward);

			// Stopping by name cancels a wait still pending from an earlier move before a new one
			// starts.
			StopCoroutine("WaitAniStage");
			StartCoroutine("WaitAniStage");
		}
		else
		{
			// Without both animations, the act is rebuilt directly and no wait runs.
			SetStageData();
		}
	}
	
	IEnumerator WaitAniStage()
	{
		m_IsStageAni = true;

		// Waits for the longer of the two clips: with lengths of 0.5 s and 0.8 s, it waits 0.8 s.
		float anitime = Mathf.Max(aniActMove.clip.length, aniNextMove.clip.length);

		yield return new WaitForSeconds(anitime);

		m_IsStageAni = false;

		//Out 이동 완료 후 Object Hide 시킨다.
		RemoveActStageIcon(m_OutActObjectID);
	}
  
	/// <summary>
	/// When the panel stops, hides every preassigned act object, returns the current act's markers
	/// to the pools and hides the player marker and stage point.
	/// </summary>
	void StageGameObjectClear()
	{
		for (int i = 0; i < m_vLineSLot.Count; i++) 
		{
		    Destroy(m_vLineSLot[i].gameObject);
		}
		m_vLineSLot.Clear();

		for(int i=0; i<objAct.Length; i++)
		{
			objAct[i].gameObject.SetActive(false);
		}

		RemoveActStageIcon(m_currentActId);

		objPlayer.gameObject.SetActive(false);
		objStagePoint.SetActive(false);
	}

	UIObjectStageIcon EmptyStageIcon(GameObject objpos)
	{
		// Clones whatever stageIcon refers to at this moment as a child of the slot.
		GameObject go = NGUITools.AddChild(objpos, stageIcon.gameObject);
		UIObjectStageIcon objCampaignSlot = go.GetComponent<UIObjectStageIcon>();
		go.SetActive(true);

		return objCampaignSlot;
	}

	UIObjectSlotFriend EmptyFriendIcon(GameObject objpos)
	{
		GameObject go = NGUITools.AddChild(objpos, objFriend.gameObject );
		UIObjectSlotFriend objFriendSlot = go.GetComponent<UIObjectSlotFriend>();
		go.SetActive(true);

		return objFriendSlot;
	}

	UIObjectStageLine CreateStageLine(GameObject objpos)
	{
		GameObject go = NGUITools.AddChild(objpos, stageLine.gameObject);
		UIObjectStageLine objCampaignLine = go.GetComponent<UIObjectStageLine>();
		go.SetActive(true);

		return objCampaignLine;
	}

	PanelCampaignAct CreatePanelCampaignAct(GameObject objpos, int actID)
	{
		// Builds an empty act object under objLoadAssetAct with PanelCampaignAct, UISprite and
		// Animation components. m_uiAtlas is read right after GetStageAtlas is called, so the
		// sprite gets whatever atlas LoadAtlas has stored at that point. Every clip in aniClip is
		// added under its own name, autoplay is off so clips run only from PlayStageAni, and the
		// object starts inactive.
		GameObject go = NGUITools.AddChild(objpos);
		go.name = string.Format("Act{0}",actID);
		go.AddComponent<PanelCampaignAct>();
		go.AddComponent<UISprite>();
		go.AddComponent<Animation>();

		UISprite mapsprite = go.GetComponent<UISprite>();
		
		BaseCommon.BaseAct_Resource actResource;
		if(MonoSingleton<XtsDataManager>.Instance.GetActResourceID(actID ,out actResource))
		{
			MonoSingleton<ResourceManager>.Instance.GetStageAtlas(actResource.MainAtlasAb, actResource.ActStageName,LoadAtlas);
			mapsprite.atlas = m_uiAtlas;
			mapsprite.spriteName = actResource.SpriteName;
			mapsprite.depth = actResource.Depth;
			mapsprite.width = actResource.Width;
			mapsprite.height = actResource.Height;
		}



		Animation animation = go.GetComponent<Animation>();
		animation.playAutomatically = false;
		for(int i = 0 ; i <aniClip.Length ; ++i)
		{
			animation.AddClip(aniClip[i] ,aniClip[i].name);
		}	

		PanelCampaignAct objCampaignAct = go.GetComponent<PanelCampaignAct>();
		objCampaignAct.gameObject.SetActive(false);

		return objCampaignAct;
	}

	void CreateCampaignActMapGlowSprite(GameObject objpos, int actID)
	{
		// Clones the glow template into the act and sets both overlay sprites from the act's
		// resource row: the sub atlas, sprite names, a shared depth, and a size and position for
		// each sprite. The clone is left active, so its visibility follows its parent act.
		GameObject go = NGUITools.AddChild(objpos, UiobjspritreMap.gameObject);
		go.name = string.Format("SpriteMap{0}",actID);

		UIObjectCampaignStageMapSprite glowMap = go.GetComponent<UIObjectCampaignStageMapSprite>();

		BaseCommon.BaseAct_Resource actResource;
		if(MonoSingleton<XtsDataManager>.Instance.GetActResourceID(actID ,out actResource))
		{
			MonoSingleton<ResourceManager>.Instance.GetStageAtlas(actResource.SubAtlasAb, actResource.SubAtlasName, LoadAtlas);

			glowMap.spriteGlowMap1.atlas = m_uiAtlas;
			glowMap.spriteGlowMap1.spriteName = actResource.SubSpriteName1;
			glowMap.spriteGlowMap1.depth = actResource.SubDepth;
			glowMap.spriteGlowMap1.width = actResource.SubWidth;
			glowMap.spriteGlowMap1.height = actResource.SubHeight;
			glowMap.spriteGlowMap1.gameObject.transform.localPosition = new Vector3(actResource.Sub1_Pos_X, actResource.Sub1_Pos_Y, 0);

			glowMap.spriteGlowMap2.atlas = m_uiAtlas;
			glowMap.spriteGlowMap2.spriteName = actResource.SubspriteName2;
			glowMap.spriteGlowMap2.depth = actResource.SubDepth;
			glowMap.spriteGlowMap2.width = actResource.Sub2Width;
			glowMap.spriteGlowMap2.height = actResource.Sub2Height;
			glowMap.spriteGlowMap2.gameObject.transform.localPosition = new Vector3(actResource.Sub_2_Pos_X, actResource.Sub_2_Pos_Y, 0);
		}

		go.SetActive(true);
	}



	void LoadAtlas(UnityEngine.Object _object)
	{
		// Callback for GetStageAtlas. A null result keeps the previously stored atlas.
		if(_object != null)
		{
			GameObject go = _object as GameObject;
			m_uiAtlas = go.GetComponent<UIAtlas>();
		}
	}

	void OpenPanelShop()
	{
		// The store opens on its event menu.
		PanelPopupStore store = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupStore>("PanelPopupStore");
		//이벤트는 신규 상품이 올라 가있는 샵으로 보여줌
		store.SetStoreType = CommonDefine.StoreMenuType.Event;
		UIPopupPanelManager.PlayPopup(store, true);
	}
  
	void OpenPanelSongList()
	{
		PanelPopupCampaignSongListDetail songListDetail = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupCampaignSongListDetail>("PanelPopupCampaignSongListDetail");
		// Passes the act's database ID (m_actKey), not its ActId.
		songListDetail.SetActKey = m_actKey;
		UIPopupPanelManager.PlayPopup(songListDetail);
	}

	void OpenDifficultList()
	{
		// Assigned rather than added, so repeated calls keep a single handler.
		btndifficulty.Play(m_actKey, m_CampaignActType);
		btndifficulty.eventDifficulty = EventDifficult;
	}

	void OpenPanelMailBaox()
	{
		//메일박스는 클릭시 열리게 한다.

		// 선물창 내부에서 receive all을 실행시 메일박스 갱신처리를 진행하는 로직이 있습니다.
		MonoSingleton<RWebSocketClientManager>.Instance.Request_RefreshInfo();
		// The mail box popup opens only when the gift list reply arrives in OnResGiftList.
		MonoSingleton<RWebSocketClientManager>.Instance.Request_GiftList();
	}

	void OpenPanelActReward(bool isActReward)
	{
		// isActReward is true when the panel opens from the server reward reply and false when it
		// opens from the reward button.
		MonoSingleton<XtsDataManager>.Instance.TryGetActStarRewardInfo(m_baseAct.ID, out m_baseStarReward);
		PanelPopupCampaignClearAllStar panel = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupCampaignClearAllStar>("PanelPopupCampaignClearAllStar");

		panel.SetData(m_actKey, isActReward, m_baseStarReward);
		UIPopupPanelManager.PlayPopup(panel, true);
	}

	void OpenPanelFriend(AccountKaKaoUserData kakaouserData)
	{
		PanelPopupUserCharacterInfo popupCharacterinfo = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupUserCharacterInfo>("PanelPopupUserCharacterInfo");
		popupCharacterinfo.SetData(kakaouserData);
		UIPopupPanelManager.PlayPopup(popupCharacterinfo);

	}

	//라운드 키값을 넘겨줌.
	void EventOpenPanelStageSelect(int stageKey, int musicKey, int stageType)
	{
		// Handles stage icon clicks. When all conditions for the stage are met, boss, sub-boss and
		// hidden stages open the boss popup and other stages the regular stage popup, each given
		// the stage, music group and difficulty. An unmet hidden stage opens the hidden stage
		// popup with the act's earned stars (0 without account progress) and its condition group.
		// Any other unmet stage shows a message box with condition text and current over required
		// counts.
		m_StageKey = stageKey; 
		m_stageType = (CommonDefine.StageType)stageType;

		if(Singleton<AccountCampaignManager>.Instance.IsAllConditionOk(m_StageKey))
		{
			if(m_stageType == CommonDefine.StageType.Boss || m_stageType == CommonDefine.StageType.SubBoss ||  m_stageType == CommonDefine.StageType.Hidden)
			{
				PanelPopupCampaignStageBoss popup = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupCampaignStageBoss>("PanelPopupCampaignStageBoss");
				popup.SetStageKey = stageKey;
				popup.SetMusicGroupKey = musicKey;
				popup.SetCampaignStageType = m_stageType;
				popup.SetCampaignActType = m_CampaignActType ;
				UIPopupPanelManager.PlayPopup(popup);
			}
			else
			{
				//스테이지 게임 정보 패널 팝업
				PanelPopupCampaignStageSelect panel = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupCampaignStageSelect>("PanelPopupCampaignStageSelect");
				panel.SetStageKey = stageKey;
				panel.SetMusicGroupKey = musicKey;
				panel.SetCampaignActType = m_CampaignActType;

				UIPopupPanelManager.PlayPopup(panel);
			}
		}
		else if(m_stageType == CommonDefine.StageType.Hidden)
		{
			MonoSingleton<XtsDataManager>.Instance.TryGetStageInfo(m_StageKey, out m_baseStage);

			PanelPopupHiddenStage popup = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupHiddenStage>("PanelPopupHiddenStage");
			if(m_accountActInfo != null)
			{
				popup.SetStarCount = Singleton<AccountCampaignManager>.Instance.GetActStarCount(m_accountActInfo.actKey);
				popup.SetActKey = m_actKey;
			}
			else
			{
				popup.SetStarCount = 0;
				popup.SetActKey = m_actKey;
			}
			
			popup.SetPlayCondionGroupKey = m_baseStage.PlayConditionGroupKey;
			UIPopupPanelManager.PlayPopup(popup);
		}	
		else
		{
			//현재 스테이지의 인풋 조건을 안맞췄을 경우 온오픈 메세지 박스 팝업
			MonoSingleton<XtsDataManager>.Instance.TryGetStageInfo(m_StageKey, out m_baseStage);
			List<BaseCommon.BaseStage_Play_Condition_Group> listcondition = new List<BaseCommon.BaseStage_Play_Condition_Group>();
			listcondition = MonoSingleton<XtsDataManager>.Instance.GetPlayCondition(m_baseStage.PlayConditionGroupKey);

			int currentclearCount = 0;
			int maxclearCount = 0;

			string conditiondesc = string.Empty;
			// Without account progress for the act, the act's database key is used instead.
			int stageactkey = (m_accountActInfo == null) ? m_actKey : m_accountActInfo.actKey;
			for(int i = 0 ; i < listcondition.Count ; ++i)
			{
				Singleton<AccountCampaignManager>.Instance.GetPlayCoditionValue(stageactkey , listcondition[i], out currentclearCount, out maxclearCount);

				conditiondesc = listcondition[i].PlayConditionDesc;
			}

			MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_Head_StagePlayerCondition"),
			                                                    Localization.Get("MessageBox_Text_StagePlayerCondition\n" + conditiondesc +"{0}/{1}",currentclearCount,maxclearCount),
			                                  			PanelPopupMsgBox.BtnType.Ok, null, null);
		}

	}

	void EventDifficult(int actType)
	{
		// Ignored during an act animation, because RemoveActStageIcon is still due for the
		// outgoing act.
		if (m_IsStageAni)
		{
			return;
		}

		m_CampaignActType = (CommonDefine.CampaignActType)actType;

		// The new difficulty starts at the player's stage for it, and that stage's act becomes
		// current.
		Singleton<AccountCampaignManager>.Instance.GetPlayerStage(actType, out m_currentStage);
		
		MonoSingleton<XtsDataManager>.Instance.TryGetStageInfo(m_currentStage, out m_baseStage);
		MonoSingleton<XtsDataManager>.Instance.TryGetActInfo(m_baseStage.ActKey, out m_baseAct);

		//난이도 변경 시 현재 맵에 UI 인스턴스들을 삭제
		RemoveActStageIcon(m_currentActId);
		m_currentStage = m_baseStage.ID;
		m_currentActId = m_baseAct.ActId;
		m_IsStageSearch = false;

		SetStageData();

		btndifficulty.btnChange();
	}

	void EventFriendSelect(string uid)
	{
		// The reply arrives in OnFindPresetCharacterInfo, which opens the friend's popup.
		MonoSingleton<RWebSocketClientManager>.Instance.Request_FindPresetCharacterInfo(uid);
	}

	void OnFriendListSync(RCommon.FriendListSyncNotify notify)
	{
		if(MonoSingleton<RWebSocketClientManager>.Instance.IsSuccessNotify(notify))
		{
			// A successful friend list sync rebuilds the campaign view so friend markers match the
			// new list.
			CurrentCampaignSet();
		}
	}

	void OnCampaignActReward(RCommon.CampaignActRewardNotify notify)
	{
		//보상 수락 팝업  열어줍니다.
		if(MonoSingleton<RWebSocketClientManager>.Instance.IsSuccessNotify(notify))
		{
			OpenPanelActReward(true);

			// Marks a gift as received so the mail box shows its gift state the next time
			// UpdateMailBoxState runs.
			Singleton<AccountGiftManager>.Instance.IsGiftReceived = true;
		}
	}

	void OnFindPresetCharacterInfo(RCommon.FindPresetCharacterInfoNotify notify)
	{
		//해당 유저의 캐릭터 프리셋을 요청한 결과
		if(MonoSingleton<RWebSocketClientManager>.Instance.IsSuccessNotify(notify))
		{
			//선택된 유저의 프로필 아이디로 위치찾기
			AccountKaKaoUserData kakaouserData = Singleton<AccountManager>.Instance.GetKaKaoTotalFriendData.Find(p => p.KakaoProfileID == notify.ProfileID);

			if(kakaouserData != null)
			{
				OpenPanelFriend(kakaouserData);
			}
		}
	}

	void OnResGiftList(RCommon.GiftListNotify notify)
	{
		//기프트 리스트 정보 받아옴
		if(MonoSingleton<RWebSocketClientManager>.Instance.IsSuccessNotify(notify))
		{
			PanelPopupMailBox  panelPopupMile = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupMailBox>("PanelPopupMailBox");
			UIPopupPanelManager.PlayPopup(panelPopupMile, true);
		}
	}

	void UpdateMailBoxState()
	{
		if (true == Singleton<AccountGiftManager>.Instance.IsGiftReceived)
		{

			objGiftReceived.SetActive(true);
			objMailBoxClosed.SetActive(false);

		}
		else
		{
			objGiftReceived.SetActive(false);
			objMailBoxClosed.SetActive(true);
		}

		// The opened icon mirrors the closed icon, so exactly one of the two is active.
		objMailBoxOpened.SetActive(!(objMailBoxClosed.activeSelf));
	}

	void OnClickFunction(GameObject go)
	{
        // The act buttons are ignored during an animation. StageActUISetData runs again after each
        // move to refresh the labels for the new act.
        if (go == btnNextAct && !m_IsStageAni)
        {
			MonoSingleton<AudioManager>.Instance.PlayAudioClip(audioMapChange);
			NextAct();

			StageActUISetData();
		}
		else if (go == btnPrevAct && !m_IsStageAni)
        {
			MonoSingleton<AudioManager>.Instance.PlayAudioClip(audioMapChange);
			PrevAct();

			StageActUISetData();
		}
		else if( go == btnShop)
		{
			OpenPanelShop();
		}
		else if( go == btnSongListOpen)
		{
			 OpenPanelSongList();
		}
		else if(go == btnActReward)
		{
			OpenPanelActReward(false);
		}
		else if( go == btnMailBox)
		{
			OpenPanelMailBaox();
		}
		else if(go == btnBack)
		{
			// The back button leaves the panel through Out.
			Out();
		}
	}
}
