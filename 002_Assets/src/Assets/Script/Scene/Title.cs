/*
 * Runs the title scene as an ordered chain of states: StartTitle registers each State with enter,
 * leave and update delegates, then lays out the play order in a linked list. NextState moves one
 * node forward at the end of the frame, and each enter handler either calls NextState itself or
 * leaves that to an asynchronous callback such as a server notify, a popup button or a Kakao
 * response. OnPlatformLogin can insert Registration right after the current node for accounts that
 * are not yet registered. When the list runs out, patch progress is shown until resources finish
 * loading, then either the registration reward popup or the main menu follows.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

using KakaoNative;


using RCommon;


using ZenvoNia.Client.BaseDatas;

public class Title : MonoSingleton<Title> {
	/// <summary>
	/// Declaration order is not play order; StartTitle builds the real sequence, and Registration
	/// and RegistrationReward are not in the initial sequence.
	/// </summary>
	public enum State {
		Invalid = -1,

		TitleIntro,

		CheckPath,					// 패치 경로 확인

		ConnectServer,              // 서버 접속

		LoadDoc,					// 문서 로드

		DataPatch,                  // 데이터 패치

		LoadDefaultAssetData,       // 필요한 기본 에셋 데이터 로딩

		Agreement,					// 게임 데이터 수집 및 퍼블리싱 약관 

		KaKaoTokenCheck,            // 카카오톡 토큰 체크 진행

		PlatformLogin,              // 로그인 진행

		// 로그인 이후 분기

		Registration,				// DB 등록 (최초 진입자)

		Login,						// 로그인 확인 (가입자)

		RegistrationReward,			// 선물 이벤트

        CheckNotice,

		MAX_NUM,
	};

	public GameObject	btnKaKaoLogIn;                  // 카카오톡 로그인 버튼

	public GameObject objProgressbar;
	public GameObject objLoding;

    public UILabel labelServerType;

	[SerializeField] private Camera[] cameras;

	private RServer_ActionHandler m_actionHandler;
	
	/// <summary>
	/// Holds one state's callbacks; only EnterDelegate is set by the shown registrations, the leave
	/// and update slots are null.
	/// </summary>
	private class TitleState
	{
		public TitleState( State _state, VoidDelegate enterDelegate, VoidDelegate leaveDelegate, VoidDelegate updateDelegate )
		{
			state = _state;
			
			EnterDelegate = enterDelegate;
			LeaveDelegate = leaveDelegate;
			UpdateDelegate = updateDelegate;
		}
		
		public State state { get; private set; }
		
		public VoidDelegate EnterDelegate { get; private set; }
		public VoidDelegate LeaveDelegate { get; private set; }
		public VoidDelegate UpdateDelegate { get; private set; }
	};

	private State m_prevState = State.Invalid;
	private State m_currentState = State.Invalid;

	/// <summary>
	/// Lookup of every registered state, used to build and extend the play list.
	/// </summary>
	private Dictionary<State, TitleState> m_dictTitleState = new Dictionary<State, TitleState>();
	/// <summary>
	/// Play order; m_currentStateNode is null before the first advance, which makes UpdateNextState
	/// start from the list head.
	/// </summary>
	private LinkedList<TitleState> m_listTitleState = new LinkedList<TitleState>();
	private LinkedListNode<TitleState> m_currentStateNode = null;

	/// <summary>
	/// Set only by a successful OnUserCreate; chooses the reward popup over going straight to the
	/// main menu once all states are done.
	/// </summary>
	private bool isNewUser = false;

	/// <summary>
	/// Listeners receive progress text and a fraction, e.g. the connect and login messages at 1 and
	/// patch progress between 0 and 1.
	/// </summary>
	public Action<CommonDefine.TextData> eventText;
    public Action eventComplete;

    public Action eventLoadAsset;

	protected override void OnAwake()
	{
		CameraAdjust.AdjustScreenRatio(cameras);
	}
		
	//# Title Start ==============================================================
	void Start()
	{
		// Saved as true on every title entry.
		Singleton<LocalData>.Instance.SaveBool(LocalData.DataType.InitTuto, true);

		MonoSingleton<GoogleAnalyticsV3>.Instance.LogScreen("TITLE");

        MonoSingleton<RWebSocketClientManager>.Instance.SocketCreate();
        

        if (btnKaKaoLogIn != null)
		{
			// The Kakao button is wired here but stays hidden until KaKaoTokenCheck calls
			// ShowLoginBtns(true).
			UIEventListener.Get(btnKaKaoLogIn).onClick = OnClickFunction;
		}

		//# Network 이벤트 호출의 Subscript 객체를 생성한다.
		m_actionHandler = MonoSingleton<RWebSocketClientManager>.Instance.GetSubActionHandler();
		
		// Server notifies drive the login states forward, so these handlers must be attached
		// before StartTitle reaches ConnectServer and later states.
		if( m_actionHandler != null )
		{
			m_actionHandler.AddEvent_PlatformLogin( OnPlatformLogin );
			m_actionHandler.AddEvent_Login( OnLogIn );
			m_actionHandler.AddEvent_UserCreate( OnUserCreate );
			m_actionHandler.AddEvent_RefreshSetting( OnRefreshSetting );
		}
		
		MonoSingleton<ResourceManager>.Instance.Clear();
		Singleton<OptionManager>.Instance.Initialize();
		MonoSingleton<Timer>.Instance.InitTimer();
        // An existing TutorialManager object left from an earlier scene is destroyed;
        // Instance_noneCreate avoids creating one just to check.
        if (MonoSingleton<TutorialManager>.Instance_noneCreate != null)
        {
            Destroy(MonoSingleton<TutorialManager>.Instance.gameObject);
        }
        

		// The main menu is told to open on its Main state when this scene ends.
		Mainmenu.SetNextEnterState(Mainmenu.State.Main);

		// 타이틀 State 시작 한다.
		StartTitle();
	}
	//# Title End ================================================================
	void OnDestroy()
	{
		// Releases the subscription handler so its server callbacks detach when the scene is
		// destroyed.
		if( m_actionHandler != null )
		{
			m_actionHandler.Release();
		}
	}
	
	//# Function.=================================================================
	void StartTitle()
	{
		//# State 등록
		RegisterState(	State.TitleIntro, 			            TitleIntro,                 null,           null);

        RegisterState( State.CheckPath,						    CheckPath,                  null,			null );
		RegisterState( State.ConnectServer,						ConnectServer,              null,			null );
		RegisterState( State.LoadDoc,							LoadDoc,                    null,			null );
		RegisterState( State.DataPatch,							DataPatch,                  null,			null );
		RegisterState( State.LoadDefaultAssetData,				LoadDefaultAssetData,		null,			null );
		RegisterState( State.Agreement,							Agreement,                  null,			null );
        RegisterState( State.KaKaoTokenCheck, KaKaoTokenCheck, null, null);
        RegisterState( State.PlatformLogin,						PlatformLogin,              null,			null );
		RegisterState( State.Registration,						Registration,               null,			null );
		RegisterState( State.Login,								Login,                      null,			null );
		RegisterState( State.RegistrationReward,				RegistrationReward,         null,			null );
        RegisterState(State.CheckNotice, CheckNotice, null, null);

		// 실제 진행할 State 순서를 정한다. 
		m_listTitleState.Clear();
        AddPlayStateLast(State.TitleIntro);
		AddPlayStateLast(State.CheckPath);
        AddPlayStateLast(State.ConnectServer);
        AddPlayStateLast(State.LoadDoc);
        AddPlayStateLast(State.DataPatch);
        AddPlayStateLast(State.LoadDefaultAssetData);
        AddPlayStateLast(State.Agreement);
        AddPlayStateLast(State.KaKaoTokenCheck);
        AddPlayStateLast(State.PlatformLogin);
        // Login follows PlatformLogin directly; Registration is slotted in between only when
        // OnPlatformLogin finds the account unregistered.
        AddPlayStateLast(State.Login);
		AddPlayStateLast(State.CheckNotice);

		// 순서에 따라 다음 State로 이동 해준다.
		NextState();
	}

    void KaKaoTokenCheck()
    {
        // ProfileMode defaults to true when nothing is saved. With a cached Kakao token the Kakao
        // chain runs and advances by itself; otherwise the button is shown and the flow waits for
        // a click.
        bool bProfileMode = Singleton<LocalData>.Instance.LoadBool(LocalData.DataType.ProfileMode, true);
        if (bProfileMode)
        {
            //# 로그인 토큰이 남아있는지 확인한다.
            if (KakaoNativeExtension.hasValidTokenCache())
            {
                KaKaoLogInComplete();
            }
            else
            {
                ShowLoginBtns(true);
            }
        }
        else
        {
            ShowLoginBtns(true);
        }
    }

	void ShowLoginBtns( bool show_login_btns )
	{
		// The login button and the progress/loading objects are shown as opposites.
		btnKaKaoLogIn.SetActive( show_login_btns );
		objProgressbar.SetActive( !show_login_btns );
		objLoding.SetActive( !show_login_btns );
	}

    void ResetTitleScene()
    {
        isNewUser = false;
        // Reloading the title scene restarts the whole state chain from TitleIntro.
        SceneManager.Instance.ChangeScene(CommonDefine.Scene.Title);
    }

    void EndTitle()
    {
        Utility.SafeInvoke(eventComplete);
		// If an eye-catch animation is still playing, the scene change waits for its completion
		// event.
		if( !MonoSingleton<EyeCatchManager>.Instance.IsPlay )
		{
        	SceneManager.Instance.ChangeScene(CommonDefine.Scene.Mainmenu);
		}else{
			EyeCatchManager.eventComplete += WaitEyeCatch;
		}
    }
    
    void WaitEyeCatch()
    {
			// Unsubscribes before changing scene so the handler runs only once.
			EyeCatchManager.eventComplete -= WaitEyeCatch;
        	SceneManager.Instance.ChangeScene(CommonDefine.Scene.Mainmenu);
    }

	void AddPlayStateLast( State state )
	{
		TitleState titleState;
		// States that were never registered are skipped without error.
		if( m_dictTitleState.TryGetValue( state, out titleState ) )
		{
			m_listTitleState.AddLast( titleState );
		}
	}
	
	void AddPlayStateCurNext( State[] states )
	{
		// Inserts the given states right after the current node in order, each one after the last
		// inserted; e.g. current PlatformLogin and {Registration} gives PlatformLogin,
		// Registration, Login. With no current node they are appended at the end.
		LinkedListNode<TitleState> currentNode = m_currentStateNode;
		
		foreach( State state in states )
		{
			TitleState titleState;
			if( m_dictTitleState.TryGetValue( state, out titleState ) )
			{
				if( currentNode == null )
				{
					currentNode = m_listTitleState.AddLast( titleState );
				}
				else
				{
					currentNode = m_listTitleState.AddAfter( currentNode, titleState );
				}
			}
		}
	}

	// Function
	void NextState()
	{
		// Every call advances exactly one node, so a state must call it once and only when its
		// work is finished.
		StartCoroutine( UpdateNextState() );
	}
	
	void RegisterState( State state, VoidDelegate enterDelegate, VoidDelegate leaveDelegate, VoidDelegate updateDelegate )
	{
		// Dictionary.Add throws on a duplicate key, so each state may be registered only once per
		// instance.
		m_dictTitleState.Add( state, new TitleState ( state, enterDelegate, leaveDelegate, updateDelegate ) );
	}
	
	//# Event =====================================================================
	void EndAgreement()
	{
        Singleton<OptionManager>.Instance.SetAccountProfileImage(true);
		// The saved flag lets Agreement skip the popup on later launches.
		Singleton<LocalData>.Instance.SaveBool(LocalData.DataType.Agreement, true);
		NextState();
	}
	
	//# State =====================================================================
	void TitleIntro()
	{
		UIPopupPanel panel = MonoSingleton<PopupUI>.Instance.GetPanel( "PanelTitle" );
		UIPopupPanelManager.Play( panel );
		NextState();
	}

	//# 패치 경로 확인
	void CheckPath()
	{
		// With no saved profile id, the persistent directory is used without asking.
		string profileId = Singleton<LocalData>.Instance.LoadString( LocalData.DataType.ProfileId );
		if( string.IsNullOrEmpty( profileId ) )
		{
			ResourceManager.SetTargetDirectoryType( ResourceManager.PathType.Persistent );
			NextState();
			return;
		}
		
		int savedResPathType = Singleton<LocalData>.Instance.LoadInt( LocalData.DataType.ResPathType, -1 );
		// -1 is the default meaning no saved choice: OK selects Persistent, Cancel selects
		// Temporary.
		if( savedResPathType == -1 )
		{
			MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox( string.Empty, Localization.Get( "SelectPath" ), PanelPopupMsgBox.BtnType.OkCancel,
				() =>
				{
					ResourceManager.SetTargetDirectoryType( ResourceManager.PathType.Persistent );
					NextState();
					return;
				},
				() =>
				{
					ResourceManager.SetTargetDirectoryType( ResourceManager.PathType.Temporary );
					NextState();
					return;
				});
			// Returns without advancing; one of the two message box callbacks calls NextState.
			return;
		}
		
		// A saved choice is cast straight back to the PathType enum.
		ResourceManager.SetTargetDirectoryType( (ResourceManager.PathType)savedResPathType );
		NextState();
	}

    //# 문서를 로드한다.
    void LoadDoc()
    {
		// Base data is loaded only the first time, so re-entering the title does not reload it.
		if (!MonoSingleton<XtsDataManager>.Instance.BaseDataManager.IsLoaded)
		{
			MonoSingleton<XtsDataManager>.Instance.BaseDataManager.LoadDatas();
		}
		MonoSingleton<XtsDataManager>.Instance.Load();
		InAppManager.Instance.Init();
		NextState();
    }
    
    //# 데이터 패치를 진행한다.
    void DataPatch()
    {
        // Advances only when the patch process calls back.
        MonoSingleton<ResourceManager>.Instance.ProcessPatch(() => NextState());
    }

    void LoadDefaultAssetData()
    {
        MonoSingleton<ResourceManager>.Instance.LoadDefaultData();
			// While the eye-catch is playing, LoadDefaultData keeps its text updated and advances
			// when loading ends; otherwise the chain moves on at once and the remaining loading is
			// waited for after the last state.
			if(MonoSingleton<EyeCatchManager>.Instance.IsPlay)
			{	StartCoroutine("LoadDefaultData");}else
				NextState();
    }
	
	IEnumerator LoadDefaultData()
	{
		// Cycles the dotted text every half second: after 0.6 seconds index goes 0 to 1, and after
		// index 3 it wraps to 0.
		string[] _temp = new string[]{"Load Default.","Load Default..","Load Default...","Load Default...."};
		int index = 0;
		float _time = 0f;
		float _maxtime = 0.5f;
		while(MonoSingleton<ResourceManager>.Instance.IsProcessing())
		{
            EyeCatchManager.eventText.Invoke(new CommonDefine.TextData(_temp[index], 1f));
			_time += Time.deltaTime;
			if(_time > _maxtime)
			{
				_time = 0f;
					index++;
					if(index >= _temp.Length)
						index =0;
			}
			yield return null;
		}
		// Signals the eye-catch to finish before advancing.
		Utility.SafeInvoke(EyeCatchManager.eventComplete);
		NextState();
	}

    //# 서버에 접속한다.
    void ConnectServer()
    {
		MonoSingleton<XtsDataManager>.Instance.Initialize();
		Utility.SafeInvoke<CommonDefine.TextData>(eventText, new CommonDefine.TextData(Localization.Get("PanelPopupConnectServer"), 1f));
        // Only a successful connect in OnConnect advances; a failure leaves the chain in this
        // state.
        MonoSingleton<RWebSocketClientManager>.Instance.Connect(OnConnect);
    }

	
	void PlatformLogin()
	{
		Utility.SafeInvoke<CommonDefine.TextData>( eventText, new CommonDefine.TextData( Localization.Get( "PanelPopupLogin_Init" ), 1 ) );
		// 로그인 진행하자
		if( Singleton<AccountManager>.Instance.GameMode == eLoginMode.ProfileMode)
		{
			MonoSingleton<RWebSocketClientManager>.Instance.PlatformLogin( eLoginMode.ProfileMode, Singleton<AccountManager>.Instance.GetkakaoMainPlayer.KakaoProfileID );
		}
		else// Guest 모드
		{
			MonoSingleton<RWebSocketClientManager>.Instance.PlatformLogin(eLoginMode.GuestMode, Singleton<AccountManager>.Instance.ProfileID);
		}
	}
	

	void Registration()
	{
		//# 본인 미션중 저장용 데이터를 삭제
		Singleton<LocalData>.Instance.RemoveKey( LocalData.DataType.PlayerCampaignStage );
		// Local stage progress is cleared before a new account is created.
		Singleton<LocalData>.Instance.RemoveKey( LocalData.DataType.PlayerNextStage );

		eLoginMode mode = Singleton<AccountManager>.Instance.GameMode;
		if( mode == eLoginMode.ProfileMode )
		{
			// Without a valid Kakao token the scene is reset instead of creating a user; with one,
			// the result comes back in OnUserCreate.
			if ( KakaoNativeExtension.hasValidTokenCache() )
			{
				AccountKaKaoUserData user = Singleton<AccountManager>.Instance.GetkakaoMainPlayer;
				MonoSingleton<RWebSocketClientManager>.Instance.UserCreate(Singleton<AccountManager>.Instance.GetkakaoMainPlayer.GetNickName,
				                                                           Singleton<AccountManager>.Instance.GetkakaoMainPlayer.KakaoProfileID,
				                                                           mode );
			}else
				ResetTitleScene();
		}
		else
		{
			MonoSingleton<RWebSocketClientManager>.Instance.UserCreate(string.Empty, Singleton<AccountManager>.Instance.ProfileID, mode );
		}
	}

	void Login()
	{
		Utility.SafeInvoke<CommonDefine.TextData>( eventText, new CommonDefine.TextData( Localization.Get( "PanelPopupLogin_Login" ), 1 ) );

		if( Singleton<AccountManager>.Instance.GameMode == eLoginMode.ProfileMode)
		{
			// In profile mode the request carries the player's Kakao id, image, message-block flag
			// and current UTC time, plus each app friend's id and block flag.
			FriendInfo tFriend = new FriendInfo( );
			tFriend.FriendList = new List<FriendListInfo>( );
			
			AccountKaKaoUserData mainPlayerkaKaoLocalUser = Singleton<AccountManager>.Instance.GetkakaoMainPlayer;
			tFriend.MyProfileID = mainPlayerkaKaoLocalUser.KakaoProfileID;
			tFriend.MyProfileImg = mainPlayerkaKaoLocalUser.GetImageUrl;
			tFriend.StaminaOnOff = Convert.ToInt32( mainPlayerkaKaoLocalUser.IsMessageBlock );
			tFriend.LastLoginTime = Utility.ToUtcTime( DateTime.Now );

			List<AccountKaKaoUserData> friendList = Singleton<AccountManager>.Instance.GetKaKaoAppFriendData;
			for( int i=0 ; i < friendList.Count ; ++ i )
			{
				FriendListInfo tFriendList = new FriendListInfo( );

				tFriendList.ProfileID = friendList[i].KakaoProfileID;
				tFriendList.StaminaOnOff = Convert.ToInt32(friendList[i].IsMessageBlock);

				tFriend.FriendList.Add( tFriendList );
			}

			bool isFriendChanged = false;
			string kakaoProfileImgUrl = Singleton<AccountManager>.Instance.ProfileImg;
			// A changed profile image marks the friend data as changed and stores the new URL
			// locally.
			if( mainPlayerkaKaoLocalUser.GetImageUrl != kakaoProfileImgUrl )
			{
				isFriendChanged = true;
				Singleton<AccountManager>.Instance.ProfileImg = mainPlayerkaKaoLocalUser.GetImageUrl;
			}
			MonoSingleton<RWebSocketClientManager>.Instance.Login( tFriend, isFriendChanged );
		}
		else
		{
			// Guest mode logs in with no friend data.
			MonoSingleton<RWebSocketClientManager>.Instance.Login( null, false );
		}
	}

	void RegistrationReward()
	{
		PanelPopupRewardRegister panelRewardRegister = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupRewardRegister>( "PanelPopupRewardRegister" );
		// EndTitle runs only when the reward popup reports back.
		panelRewardRegister.eventReward = EndTitle;
		UIPopupPanelManager.PlayPopup( panelRewardRegister );
	}

    void CheckNotice()
    {
        // Prepares an interstitial ad, passing the socket client manager's GameObject name, then
        // advances without waiting for it.
        TnkAd.Plugin.Instance.prepareInterstitialAd("cross_promotion", MonoSingleton<RWebSocketClientManager>.Instance.gameObject.name);

        NextState();
	}

	void Agreement()
	{
		bool agreement = Singleton<LocalData>.Instance.LoadBool( LocalData.DataType.Agreement );
        // An agreement already saved skips the popup; otherwise EndAgreement advances after the
        // player accepts.
        if ( agreement == true )
		{
			NextState();
		}
		else
		{
			PanelTitleAgreement panel = MonoSingleton<PopupUI>.Instance.GetPanel<PanelTitleAgreement>( "PanelTitleAgreement" );
				panel.eventAgreement = EndAgreement;
            UIPopupPanelManager.PlayPopup( panel );
		}
	}

    #region KaKaoTalk
    /// <summary>
    /// Kakao chain: login, then local user, then friends, then NextState; any error resets the
    /// scene through TitleKakaoError.
    /// </summary>
    void KaKaoLogInComplete()
    {
        ShowLoginBtns(false);
        KaKaoLocalUser();
    }

    void KaKaoLocalUser()
    {
        KakaoNativeExtension.Instance.LocalUser(KaKaoLocalUserComplete, TitleKakaoError);
    }

    void KaKaoLocalUserComplete()
    {
        Singleton<AccountManager>.Instance.SetLoginMode(eLoginMode.ProfileMode);

        KakaoLocalUser localUser = KakaoLocalUser.Instance;
		// Builds the account's Kakao player record from the SDK's local user fields.
		AccountKaKaoUserData player = new AccountKaKaoUserData(localUser.userId, localUser.nickName, localUser.profileImageUrl, localUser.countryIso, localUser.messageBlocked);
        Singleton<AccountManager>.Instance.SetKaKaoUserData( player );
        KaKaoFriendLoad();
    }

    void KaKaoFriendLoad()
    {
        KakaoNativeExtension.Instance.Friends(KaKaoFriendComplete, TitleKakaoError);
    }

    void KaKaoFriendComplete()
    {
        Singleton<KaKaoManager>.Instance.KaKaoFriendAdd();
        GuestToChangeCheck();
    }

    void GuestToChangeCheck()
    {
		// Advances the state chain; this is the end of the Kakao sign-in path.
		NextState();
        return;
    }

    #region GameMode
    void OpenGuestModeBox()
    {
        PanelPopupMsgBoxGuestMode panelMsgBox = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupMsgBoxGuestMode>("PanelPopupMsgBoxGuestMode");
        // IsLogInMode false pairs the popup with the Kakao/guest mode choice handlers.
        panelMsgBox.IsLogInMode = false;
        panelMsgBox.eventKaKaoMode = EventKaKaoLogInClick;
        panelMsgBox.eventGuestMode = EventGuestLogInClick;
        UIPopupPanelManager.PlayPopup(panelMsgBox);
    }

    void OpenLoginTransferMode()
    {
        // 모드 변경시
        PanelPopupMsgBoxGuestMode panelMsgBox = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupMsgBoxGuestMode>("PanelPopupMsgBoxGuestMode");
        // IsLogInMode true pairs the popup with the transfer handlers instead.
        panelMsgBox.IsLogInMode = true;
        panelMsgBox.eventGuestLoad = EventGuestTrasfer;
        panelMsgBox.eventKaKaoLoad = EventKaKaoTrasfer;
        UIPopupPanelManager.PlayPopup(panelMsgBox);
    }
    #endregion








    #endregion
    //# Update ====================================================================
    IEnumerator UpdateNextState()
	{
		// Deferring to end of frame lets the caller's code finish before the next state's enter
		// handler runs.
		yield return new WaitForEndOfFrame();

		if( m_currentStateNode != null )
		{
			if( m_currentStateNode.Value.LeaveDelegate != null )
			{
				m_currentStateNode.Value.LeaveDelegate();
			}
			// Stopping by name only affects a coroutine started by name, which is how
			// UpdateCoroutine is started below.
			StopCoroutine( "UpdateCoroutine" );
			
			// At the last node Next is null, which leads to the completion branch below.
			m_currentStateNode = m_currentStateNode.Next;
		}
		else
		{
			m_currentStateNode = m_listTitleState.First;
		}
		
		m_prevState = m_currentState;
		if( m_currentStateNode != null )
		{
			m_currentState = m_currentStateNode.Value.state;
			
			if( m_currentStateNode.Value.EnterDelegate != null )
			{
				m_currentStateNode.Value.EnterDelegate();
			}
			
			if( m_currentStateNode.Value.UpdateDelegate != null )
			{
				StartCoroutine( "UpdateCoroutine", m_currentStateNode.Value.UpdateDelegate );
			}
		}
		else
		{
			// Input is blocked while the remaining resources finish loading.
			MonoSingleton<PopupUI>.Instance.PlayTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.PACKET);
            Utility.SafeInvoke(eventLoadAsset);
			// Progress is measured against the count remaining at this moment: with 200 left at
			// start and 50 now, progress is 1 - 50/200 = 0.75, shown as 75.
			int _maxCount = MonoSingleton<ResourceManager>.Instance.GetTotalLoadCount();
			int rollingMaxCount = 4;
			int rollingCount = UnityEngine.Random.Range(0, rollingMaxCount);
			float changeTime = 3f;
			// Starting far in the past makes the first loop pass pick a message at once.
			float beforeTime = -100f;
			float currentProgress = 0f;
			string patchString = string.Empty;
			while( MonoSingleton<ResourceManager>.Instance.IsProcessing() )
			{
				if( beforeTime + changeTime < Time.realtimeSinceStartup )
				{
					beforeTime = Time.realtimeSinceStartup;
					// Starts at a random key and steps every three seconds, wrapping at four: from
					// 2 it shows Patch_Rolling2_2, Patch_Rolling3_2, Patch_Rolling0_2 and so on.
					patchString = Localization.Get("Patch_Rolling"+ ((rollingCount++) % rollingMaxCount) + "_2");
				}
				
				float progress = 1f - (float)MonoSingleton<ResourceManager>.Instance.GetTotalLoadCount() / (float)_maxCount;
				Utility.SafeInvoke( eventText, new CommonDefine.TextData( string.Format(patchString, (int)(progress * 100f) ), progress ) );
				yield return null;
			}
			
			// Reports 100 percent once loading stops, then holds for a second before leaving.
			Utility.SafeInvoke( eventText, new CommonDefine.TextData( string.Format(patchString, 100 ), 1 ) );
			
			yield return new WaitForSeconds(1f);
			
			// 패킷
			MonoSingleton<PopupUI>.Instance.StopTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.PACKET);
			if( isNewUser == true)
			{
				RegistrationReward();
			}
			else
			{
				EndTitle();
			}
			// Marks the chain as finished.
			m_currentState = State.Invalid;
		}
	}

	IEnumerator UpdateCoroutine( VoidDelegate updateDeletate )
	{
		// Calls the delegate once per frame, starting a frame after it begins, until
		// UpdateNextState stops it by name.
		if( updateDeletate == null ) yield break;

		while( true )
		{
			yield return 0;
			
			if( updateDeletate != null )
			{
				updateDeletate();
			}
		}
	}

    void EventKaKaoLogInClick()
    {
        KakaoLogin();
    }

    void EventGuestLogInClick()
    {
		// Guest choice hides the login button and advances straight to PlatformLogin.
		Singleton<AccountManager>.Instance.SetLoginMode(eLoginMode.GuestMode);
		ShowLoginBtns(false);
		NextState();
    }

    void EventKaKaoTrasfer()
    {
		// Both transfer handlers send the same request with the Kakao id and nickname; they differ
		// only in the transfer mode set first.
		Singleton<AccountManager>.Instance.SetTrasferMode(eTransferMode.ProfileMode);
		MonoSingleton<RWebSocketClientManager>.Instance.Request_GuestToProfileExcute( Singleton<AccountManager>.Instance.GetkakaoMainPlayer.KakaoProfileID ,
		                                                                              Singleton<AccountManager>.Instance.GetkakaoMainPlayer.GetNickName );
    }

    void EventGuestTrasfer()
    {
		Singleton<AccountManager>.Instance.SetTrasferMode(eTransferMode.GuestMode);
		MonoSingleton<RWebSocketClientManager>.Instance.Request_GuestToProfileExcute( Singleton<AccountManager>.Instance.GetkakaoMainPlayer.KakaoProfileID ,
		                                                                              Singleton<AccountManager>.Instance.GetkakaoMainPlayer.GetNickName );
    }
    #region KakaoF
    void KakaoLogin()
    {
        KakaoNativeExtension.Instance.Login(KaKaoLogInComplete, TitleKakaoError);
    }

    void TitleKakaoError(string status, string message)
    {
        KaKaoManager.KaKaoError(status, message);
        // Any Kakao failure reports the error and restarts the title scene.
        ResetTitleScene();
    }
    #endregion
    //# Event =====================================================================
    void OnClickFunction( GameObject go )
	{
        // Only the Kakao login button is handled.
        if (go == btnKaKaoLogIn)
        {
			// 카카오 로그인 버튼
            KakaoLogin();
        }
	}

	void OnConnect( bool isSuccess )
	{
		if( isSuccess )
		{
			NextState();
		}
	}

	void OnPlatformLogin( PlatformLoginNotify Notify )
	{
		if( MonoSingleton<RWebSocketClientManager>.Instance.IsSuccessNotify( Notify ) )
		{
            // An unregistered account gets Registration inserted right after PlatformLogin so the
            // user is created before Login runs.
            if (!Singleton<AccountManager>.Instance.IsResistration)
			{
			AddPlayStateCurNext( new State[]{ State.Registration } );
			}
			NextState();
		}
		else
		{
			MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox( Notify.ErrorMessage,
				                                                     () =>
				                                                     {
					ResetTitleScene();
				}, null );
		}
	}

	void OnLogIn( LoginNotify Notify )
	{
		if( MonoSingleton<RWebSocketClientManager>.Instance.IsSuccessNotify( Notify ) )
		{
			// Ranking data is cleared on each successful login before advancing.
			Singleton<AccountRankingManager>.Instance.ChallengeClear( );
			Singleton<AccountRankingManager>.Instance.SingleClear( );
			NextState();
		}
		else
		{
			MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox( Notify.ErrorMessage,
				                                                     () =>
				                                                     {
					ResetTitleScene();
				}, null );
		}
	}

	void OnUserCreate( UserCreateNotify notify )
	{
		if( MonoSingleton<RWebSocketClientManager>.Instance.IsSuccessNotify( notify ) )
		{
			// 등록 성공
			isNewUser = true;
			NextState();
		}
		else
		{
			MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox( notify.ErrorMessage,
				                                                     () =>
				                                                     {
					ResetTitleScene();
				}, null );
		}
	}

	void OnRefreshSetting( RefreshSettingNotify notify )
	{
		if( MonoSingleton<RWebSocketClientManager>.Instance.IsSuccessNotify( notify ) )
		{
			NextState();
		}
		else
		{
			// On failure a message is shown with an empty callback, so the chain stays in the
			// current state.
			MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox( notify.ErrorMessage, 
				                                                     () =>
				                                                     {
				}, null );
		}
	}

}
