/*
 * Keeps one websocket connection to the game server for the whole app, sends every gameplay,
 * store, friend and account request over it, and applies each successful reply to the account
 * singletons. SocketCreate builds the client and calls WebSocketInit, which wraps it in an
 * RServer_ActionHandler, registers one reply handler per request type and hooks the client's
 * connection events. Connect then opens it and a coroutine waits for IsConnected, while Update
 * pumps the client every frame. Each request method first checks IsWebSocketPossible, sends
 * through the client's Proxy and raises the PACKET touch defence. Each On* handler applies its
 * reply only when IsSuccessNotify passes. OnClosed and CloseWebSocketClient release the handler
 * and null the client, so every later request is refused until SocketCreate runs again.
 */
using UnityEngine;
using ZenvoNia.Common;
using RCommon;
using System;
using System.Collections;
using PnixSocialCross;
using System.Collections.Generic;
using Kakao;

/// <summary>
/// MonoBehaviour-based singleton, since it uses Update, OnDestroy and StartCoroutine; the client,
/// the action handler and the network-quality flag below are shared by every request and reply
/// method in the class.
/// </summary>
public class RWebSocketClientManager : MonoSingleton<RWebSocketClientManager>
{
   /// <summary>
   /// True between OnUnHappyNetworkBegin and OnUnHappyNetworkEnd; the two handlers set it before
   /// raising eventNetworlUnHappyed, so a listener reading IsNetworkUnHappyed inside the callback
   /// already sees the new value.
   /// </summary>
   bool m_isNetworkUnHappyed;
   /// <summary>
   /// Raised with true when the client reports the network turning bad and with false when it
   /// recovers, always after m_isNetworkUnHappyed has been updated and the alert opened.
   /// </summary>
   public Action<bool> eventNetworlUnHappyed;
   /// <summary>
   /// Raised only from OnStoreMoneyBuyStart, after a successful reply and after the purchase token
   /// has been written to LocalData under CashStoreBuyToken.
   /// </summary>
   public System.Action eventBuyStart;
   /// <summary>
   /// Raised only from OnStoreMoneyBuyEnd, as the last step after every balance, ticket, timer,
   /// character, item and store-music value from the reply is applied and InAppManager has been
   /// cleared.
   /// </summary>
   public System.Action eventBuyEnd;

   
   /// <summary>
   /// Null until SocketCreate runs and set back to null by OnClosed and CloseWebSocketClient;
   /// IsWebSocketPossible checks only this field, so its null state decides whether any request is
   /// sent.
   /// </summary>
   RWebSocketClient m_webSocketClient;

   /// <summary>
   /// Built in WebSocketInit around the current client and holding every reply registration;
   /// released and nulled on close, so a new one has to be built by SocketCreate before replies are
   /// handled again.
   /// </summary>
   RServer_ActionHandler m_actionHandler;

   /// <summary>
   /// Called only by SocketCreate right after a new client is assigned, so the guard below passes
   /// on that path; it would only reject when run with no client.
   /// </summary>
   void WebSocketInit()
   {
      // The handler is constructed before the guard, so even on the rejecting path it exists but
      // no reply handlers are attached to it.
      m_actionHandler = new RServer_ActionHandler(m_webSocketClient);
      if (IsWebSocketPossible == false)
      {
         MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_SocketNull"), () => CloseWebSocketClient(CommonDefine.Scene.Title));
         return;
      }
      // The On* reply methods are private and reached only through these registrations; a new
      // request type needs its reply handler added here as well, or its result is never applied by
      // this class.
      m_actionHandler.AddEvent_Login(OnLogin);
      m_actionHandler.AddEvent_UserCreate(OnUserCreate);
      m_actionHandler.AddEvent_PlatformLogin(OnPlatformLogin);
      m_actionHandler.AddEvent_CharacterUpgrade(OnCharacterUpgrade);
      m_actionHandler.AddEvent_PresetCharacterEquip(OnResPresetCharacterEquip);
      m_actionHandler.AddEvent_CharacterRandomLevelUp(OnCharacterRandomLevelUp);
      m_actionHandler.AddEvent_CharacterSkillUpgrade(OnResCharacterSkillUpgrade);
      m_actionHandler.AddEvent_BuySkillPoint(OnResBuySkillPoint);
      m_actionHandler.AddEvent_ItemEquip(OnResItemEquip);
      m_actionHandler.AddEvent_ItemUnEquip(OnResItemUnEquip);
      m_actionHandler.AddEvent_ItemSale(OnResItemSale);
      m_actionHandler.AddEvent_CharacterSoulSale(OnCharacterSoulSale);
      m_actionHandler.AddEvent_CampaignMusic(OnCampaignMusic);
      m_actionHandler.AddEvent_CampaignEnter(OnCampaignEnter);
      m_actionHandler.AddEvent_CampaignLeave(OnCampaignLeave);
      m_actionHandler.AddEvent_CampaignBonus(OnCampaignBonus);
      m_actionHandler.AddEvent_CampaignActReward(OnCampaignActReward);
      m_actionHandler.AddEvent_ItemEnchant(OnResItemEnchant);
      m_actionHandler.AddEvent_ItemCombine(OnResItemCombine);
      m_actionHandler.AddEvent_BuyItemSlot(OnResBuyItemSlot);
      m_actionHandler.AddEvent_LevelReward(OnLevelReward);
      m_actionHandler.AddEvent_ModeInfoSingleRank(OnModeInfoSingleRank);
      m_actionHandler.AddEvent_SingleEnter(OnSingleRankEnter);
      m_actionHandler.AddEvent_SingleLeave(OnSingleRankLeave);
      m_actionHandler.AddEvent_SingleMusicRank(OnSingleMusicRank);
      m_actionHandler.AddEvent_SingleMusicRankTop(OnSingleMusicRankTop);
      m_actionHandler.AddEvent_SinglePointRank(OnSinglePointRank);
      m_actionHandler.AddEvent_SingleScoreRank(OnSingleScoreRank);
      m_actionHandler.AddEvent_SingleScoreWeeklyTop(OnSingleScoreWeeklyTop);
      m_actionHandler.AddEvent_SingleScoreTopSquad(OnSingleScoreTopSquad);
      m_actionHandler.AddEvent_DailyChallengeRank(OnDailyChallengeRank);
      m_actionHandler.AddEvent_DailyChallengeEnter(OnDailyChallengeEnter);
      m_actionHandler.AddEvent_DailyChallengeLeave(OnDailyChallengeLeave);
      m_actionHandler.AddEvent_ModeInfoDailyChallengeRank(OnModeInfoDailyChallengeRank);
      m_actionHandler.AddEvent_ShowcaseEnter(OnShowCaseEnter);
      m_actionHandler.AddEvent_ShowcaseLeave(OnShowCaseLeave);
      m_actionHandler.AddEvent_RefreshLeagueInfo(OnRefreshLeagueInfo);
      m_actionHandler.AddEvent_StoreBuy(OnStoreBuy);
      m_actionHandler.AddEvent_RefreshInfo(OnRefreshInfo);
      m_actionHandler.AddEvent_GiftList(OnGiftList);
      m_actionHandler.AddEvent_GiftRecive(OnGiftReceive);
      m_actionHandler.AddEvent_StorageReceive(OnStorageReceive);
      m_actionHandler.AddEvent_StoreHonorRefresh(OnStoreHonorRefresh);
      m_actionHandler.AddEvent_StoreMoneyBuyStart(OnStoreMoneyBuyStart);
      m_actionHandler.AddEvent_StoreMoneyBuyEnd(OnStoreMoneyBuyEnd);
      m_actionHandler.AddEvent_FriendGiftSend(OnFriendGiftSend);
      m_actionHandler.AddEvent_FriendInvite(OnFriendInvite);
      m_actionHandler.AddEvent_FriendListSync(OnFriendListSync);
      m_actionHandler.AddEvent_FriendBoastSend(OnFriendBoastSend);
      m_actionHandler.AddEvent_FindPresetCharacterInfo(OnFindPresetCharacterInfo);
      m_actionHandler.AddEvent_ScheduleReward(OnResScheduleReward);
      m_actionHandler.AddEvent_AttendanceCheck(OnResAttendanceCheck);
      m_actionHandler.AddEvent_RefreshSetting(OnRefreshSetting);
      m_actionHandler.AddEvent_CouponRegister(OnCouponRegister);
      m_actionHandler.AddEvent_RefreshTutorial(OnRefreshTutorial);
      m_actionHandler.AddEvent_UserSignOut(OnUserSignOut);
      m_actionHandler.AddEvent_CharacterSoulGacha(OnCharacterSoulGacha);
      m_actionHandler.AddEvent_InducementPopup(OnInducementPopup);
      // A one-way message pushed by the server without a request; its handler applies it with no
      // success check.
      m_actionHandler.AddEvent_OneWayRefreshEventCount(OnRefreshEventCount);
      m_actionHandler.AddEvent_VipReward(OnVipReward);
      
      // These are assignments, not subscriptions, so each client slot holds only this manager's
      // handler and running WebSocketInit again for the same client replaces them instead of
      // doubling them.
      m_webSocketClient.eventClosed = OnClosed;
      m_webSocketClient.eventError = OnError;
      m_webSocketClient.eventException = OnException;
      m_webSocketClient.eventProxyServerError = OnProxyServerError;
      m_webSocketClient.eventGlobalErrorNotifyHandler = OnGlobalErrorNotifyHandler;
      m_webSocketClient.eventServerLog = OnServerLog;
      // The begin and end callbacks bracket each send and drive the PACKET touch defence, raising
      // it on begin and lowering it on end.
      m_webSocketClient.eventSendProtocolBegin = OnSendProtocolBegin;
      m_webSocketClient.eventSendProtocolEnd = OnSendProtocolEnd;
      m_webSocketClient.eventUnHappyNetworkBegin = OnUnHappyNetworkBegin;
      m_webSocketClient.eventUnHappyNetworkEnd = OnUnHappyNetworkEnd;
      // When a send times out the client calls OnSendTimeOutEvent, which offers a resend or a
      // return to the title scene.
      m_webSocketClient.eventSendTimeOutEvent = OnSendTimeOutEvent;
      m_webSocketClient.eventProxyCheckTimeData = OnProxyCheckTimeData;
      // Client-level notices for maintenance windows and forced updates, both of which end by
      // quitting the application.
      m_webSocketClient.eventAppUpdate = OnAppUpdate;

      // Registered on the action handler, not the client, like the other server messages; it shows
      // the pushed text as an alert.
      m_actionHandler.AddEvent_AdminNotideOneWay(OnewayAdminNotice);
   }
 
   /// <summary>
   /// Pumps the client once per frame while one exists; the client is driven from here and from
   /// nothing else in this class except the IsConnected poll in WaitConnectAndEvent.
   /// </summary>
   void Update()
   {
      if(m_webSocketClient != null)
         m_webSocketClient.Update();
   }
   
   /// <summary>
   /// Closes the client when the component is destroyed; the action handler is left as it is and
   /// the field is not nulled.
   /// </summary>
   void OnDestroy()
   {
      if (m_webSocketClient != null)
         m_webSocketClient.Close();
   }

   #region primitive method
   /// <summary>
   /// Read-only view of the network-quality flag for callers that poll instead of subscribing to
   /// eventNetworlUnHappyed.
   /// </summary>
   public bool IsNetworkUnHappyed
   {
      get { return m_isNetworkUnHappyed; }
   }



   /// <summary>
   /// Needs SocketCreate first; with no client it shows the socket message and closes back to the
   /// title scene. The proxy address comes from the localization table under the key
   /// XtsDataManager.GetAddressKey returns. The callback receives false at once when Open throws,
   /// and true later when the coroutine sees IsConnected. If the client stays non-null and never
   /// connects the coroutine keeps polling and the callback is not called, and if a close nulls the
   /// client first the coroutine ends without calling it.
   /// </summary>
   public void Connect(System.Action<bool> eventConnect)
   {
      if (IsWebSocketPossible == false)
      {
         MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_SocketNull"), () => CloseWebSocketClient(CommonDefine.Scene.Title));
         return;
      }

      string proxy = Localization.Get( XtsDataManager.GetAddressKey( "ProxyServer", true ) );

      //new proxy server
      if (proxy.Contains("http"))
      {
         // string.Contains is an ordinal, case-sensitive match, so an address that starts with
         // https also contains http and takes this branch, while an upper-case HTTP address falls
         // to the direct open below.
         try
         {
            // The proxy connection info carries the address, a fixed android store type, the
            // bundle version read from the native plugin and the base data manager from
            // XtsDataManager.
            ZenvoNia.Client.GalnevexProxyConnectionInfo info = new ZenvoNia.Client.GalnevexProxyConnectionInfo()
            {
               Url = proxy,
               StoreType = "android",
               ClientVersion = PnixNative.getBundleVersion(),
               DataManager = MonoSingleton<XtsDataManager>.Instance.BaseDataManager
            };
            // Open can throw; the catch below turns any exception into a false callback and
            // returns before the wait coroutine starts.
            m_webSocketClient.Open(info);
         }
         catch (Exception)
         {
            // Reports failure and stops here, so no coroutine is started for a connection that
            // never opened.
            Utility.SafeInvoke(eventConnect, false);
            return;
         }
      }
      else
      {
         try
         {
            // Addresses without http are opened directly, with the fixed values 30000, 30000 and
            // 10 passed as the other Open arguments.
            m_webSocketClient.Open(proxy, 30000, 30000, 10);
         }
         catch(Exception)
         {
            // Same failure rule as the proxy branch: a false callback and no wait coroutine.
            Utility.SafeInvoke(eventConnect, false);
            return;
         }
      }

      // Reached only when Open returned without throwing; the coroutine reports success on the
      // first frame the client says it is connected.
      StartCoroutine(WaitConnectAndEvent(eventConnect));
   }
   
   /// <summary>
   /// The reply arrives in OnLogin, which loads the whole account state into the managers; OS type,
   /// device id and the current game mode from AccountManager go with the friend info passed in.
   /// </summary>
   public void Login(FriendInfo friendInfo, bool update_profileImg)
   {
      if (IsWebSocketPossible == false)
      {
         MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_SocketNull"), () => CloseWebSocketClient(CommonDefine.Scene.Title));
         return;
      }
      LoginRequest request = new LoginRequest();
      request.Friend = friendInfo;
      request.OSType = OSType;
      // With no main player object the nick is sent as an empty string instead of dereferencing
      // null.
      request.Nick = Singleton<AccountManager>.Instance.GetkakaoMainPlayer != null ? Singleton<AccountManager>.Instance.GetkakaoMainPlayer.GetNickName : string.Empty;
      request.DeviceID = SystemInfo.deviceUniqueIdentifier;
      request.LoginMode = Singleton<AccountManager>.Instance.GameMode;
      request.IsChanegeProfileImg = update_profileImg;
      // Touch defence is raised after the send call; OnSendProtocolEnd is where it is stopped
      // again.
      m_webSocketClient.Proxy.Login(request);      
      MonoSingleton<PopupUI>.Instance.PlayTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.PACKET);
   }

   /// <summary>
   /// The nick and profile id sent here come back in the reply, and OnUserCreate passes those
   /// returned values, not these arguments, to AccountManager.UserCreate.
   /// </summary>
   public void UserCreate(string nickName, string profileID, eLoginMode gameMode)
   {
      if (IsWebSocketPossible == false)
      {
         MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_SocketNull"), () => CloseWebSocketClient(CommonDefine.Scene.Title));
         return;
      }
      UserCreateRequest request = new UserCreateRequest();
      request.Nick = nickName;
      request.ProfileID = profileID;
      request.DeviceID = SystemInfo.deviceUniqueIdentifier;
      request.LoginMode = gameMode;
      m_webSocketClient.Proxy.UserCreate(request);
      MonoSingleton<PopupUI>.Instance.PlayTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.PACKET);
   }

   /// <summary>
   /// The reply goes to OnPlatformLogin, which stores the user id, the create flag and the login
   /// mode that Login and UserCreate later rely on.
   /// </summary>
   public void PlatformLogin(eLoginMode gamemode, string profileID)
   {
      if (IsWebSocketPossible == false)
      {
         MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_SocketNull"), () => CloseWebSocketClient(CommonDefine.Scene.Title));
         return;
      }
      PlatformLoginRequest request = new PlatformLoginRequest();
      request.ProfileID = profileID;
      // In ProfileMode both the nick and the profile number are read from the main player object,
      // so it must be set before calling; every other mode sends empty strings for both.
      request.Nick = gamemode == eLoginMode.ProfileMode ? Singleton<AccountManager>.Instance.GetkakaoMainPlayer.GetNickName : string.Empty;
      request.LoginMode = gamemode;
      request.KakaoNumber = gamemode == eLoginMode.ProfileMode ? Singleton<AccountManager>.Instance.GetkakaoMainPlayer.KakaoProfileID : string.Empty;
      request.OSType = OSType;
      request.OSVersion = SystemInfo.operatingSystem;
      request.StoreName = StoreName;
      request.DeviceID = SystemInfo.deviceUniqueIdentifier;
      // The Unity system language is cast to its int value and converted to the server language
      // code.
      request.LanguageCode = BraveRix.PnixServerLanguageCode.ConvertToLanguageCode((int)Application.systemLanguage);
      // The transfer mode is read from AccountManager at send time, so it must be set before this
      // call.
      request.TransferMode = Singleton<AccountManager>.Instance.GetTransferMode;
      m_webSocketClient.Proxy.PlatformLogin(request);
      MonoSingleton<PopupUI>.Instance.PlayTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.PACKET);
   }

   /// <summary>
   /// The reply in OnCharacterUpgrade refreshes the character, gold, honor and one schedule entry.
   /// </summary>
   public void CharacterUpgrade(long characterSrl)
   {
      if (IsWebSocketPossible == false)
      {
         MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_SocketNull"), () => CloseWebSocketClient(CommonDefine.Scene.Title));
         return;
      }
      CharacterUpgradeRequest request = new CharacterUpgradeRequest();
      request.CharacterSrl = characterSrl;
      m_webSocketClient.Proxy.CharacterUpgrade(request);

      MonoSingleton<PopupUI>.Instance.PlayTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.PACKET);
   }

	/// <summary>
	/// The five serials fill CharacterEquip1 to CharacterEquip5 in argument order for the given
	/// preset slot; OnResPresetCharacterEquip refreshes the default room characters only when the
	/// returned slot is the room preset slot.
	/// </summary>
	public void Request_PresetCharacterEquip(byte slot_num, long equip_1, long equip_2, long equip_3, long equip_4, long equip_5)
	{
		if (IsWebSocketPossible == false)
		{
			MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_SocketNull"), () => CloseWebSocketClient(CommonDefine.Scene.Title));
			return;
		}
		PresetCharacterEquipRequest request = new PresetCharacterEquipRequest();
		request.Slot = slot_num;
		request.CharacterEquip1 = equip_1;
		request.CharacterEquip2 = equip_2;
		request.CharacterEquip3 = equip_3;
		request.CharacterEquip4 = equip_4;
		request.CharacterEquip5 = equip_5;
		m_webSocketClient.Proxy.PresetCharacterEquip(request);
		MonoSingleton<PopupUI>.Instance.PlayTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.PACKET);
	}


   /// <summary>
   /// The reply in OnCharacterRandomLevelUp updates cash and the character.
   /// </summary>
   public void CharacterRandomLevelUp(long characterSrl)
   {
      if (IsWebSocketPossible == false)
      {
         MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_SocketNull"), () => CloseWebSocketClient(CommonDefine.Scene.Title));
         return;
      }
      CharacterRandomLevelUpRequest request = new CharacterRandomLevelUpRequest();
      request.CharacterSrl = characterSrl;
      m_webSocketClient.Proxy.CharacterRandomLevelUp(request);

      MonoSingleton<PopupUI>.Instance.PlayTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.PACKET);
   }

   /// <summary>
   /// OnResCharacterSkillUpgrade applies cash, gold, the skill point timer and the character.
   /// </summary>
   public void Request_CharacterSkillUpgrade(long char_srl)
   {
      if (IsWebSocketPossible == false)
      {
         MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_SocketNull"), () => CloseWebSocketClient(CommonDefine.Scene.Title));
         return;
      }
      CharacterSkillUpgradeRequest request = new CharacterSkillUpgradeRequest();
      request.CharacterSrl = char_srl;
      m_webSocketClient.Proxy.CharacterSkillUpgrade(request);

      MonoSingleton<PopupUI>.Instance.PlayTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.PACKET);
   }

   /// <summary>
   /// An empty request; OnResBuySkillPoint applies the new cash and restarts the skill point timer
   /// from the returned values.
   /// </summary>
   public void Request_BuySkillPoint()
   {
      if (IsWebSocketPossible == false)
      {
         MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_SocketNull"), () => CloseWebSocketClient(CommonDefine.Scene.Title));
         return;
      }
      BuySkillPointRequest request = new BuySkillPointRequest();
      m_webSocketClient.Proxy.BuySkillPoint(request);

      MonoSingleton<PopupUI>.Instance.PlayTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.PACKET);
   }

   /// <summary>
   /// The slot index is passed through unchanged; OnResItemEquip refreshes both the item and the
   /// character that now holds it.
   /// </summary>
   public void Request_ItemEquip(long characterSrl, long itemSrl, int slot)
   {
      if (IsWebSocketPossible == false)
      {
         MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_SocketNull"), () => CloseWebSocketClient(CommonDefine.Scene.Title));
         return;
      }
      ItemEquipRequest request = new ItemEquipRequest();
      request.CharacterSrl = characterSrl;
      request.ItemSrl = itemSrl;
      request.Slot = slot;
      m_webSocketClient.Proxy.ItemEquip(request);

      MonoSingleton<PopupUI>.Instance.PlayTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.PACKET);
   }

   /// <summary>
   /// Only the character serial and slot are sent; the reply names the item, and OnResItemUnEquip
   /// refreshes it together with the character.
   /// </summary>
   public void Request_ItemUnEquip(long srl, int slot)
   {
      if (IsWebSocketPossible == false)
      {
         MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_SocketNull"), () => CloseWebSocketClient(CommonDefine.Scene.Title));
         return;
      }
      ItemUnEquipRequest request = new ItemUnEquipRequest();
      request.CharacterSrl = srl;
      request.Slot = slot;
      m_webSocketClient.Proxy.ItemUnEquip(request);

      MonoSingleton<PopupUI>.Instance.PlayTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.PACKET);
   }

   /// <summary>
   /// The serial list is placed in the request as given; on success OnResItemSale sets the gold and
   /// removes the items the server lists as deleted, not the ones sent here.
   /// </summary>
   public void Request_ItemSale(List<long> data)
   {
      if (IsWebSocketPossible == false)
      {
         MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_SocketNull"), () => CloseWebSocketClient(CommonDefine.Scene.Title));
         return;
      }
      ItemSaleRequest request = new ItemSaleRequest();
      request.SaleItems = data;
      m_webSocketClient.Proxy.ItemSale(request);

      MonoSingleton<PopupUI>.Instance.PlayTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.PACKET);
   }

   /// <summary>
   /// OnCharacterSoulSale applies the gold earned and the refreshed character.
   /// </summary>
   public void CharacterSoulSale(long characterSrl, int count)
   {
      if (IsWebSocketPossible == false)
      {
         MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_SocketNull"), () => CloseWebSocketClient(CommonDefine.Scene.Title));
         return;
      }
      CharacterSoulSaleRequest request = new CharacterSoulSaleRequest();
      request.CharacterSrl = characterSrl;
      request.Count = count;
      m_webSocketClient.Proxy.CharacterSoulSale(request);

      MonoSingleton<PopupUI>.Instance.PlayTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.PACKET);
   }

   /// <summary>
   /// The reply in OnCampaignMusic refreshes the stage plus cash and gold.
   /// </summary>
   public void CampaignMusic(int stageKey, bool isCash)
   {
      if (IsWebSocketPossible == false)
      {
         MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_SocketNull"), () => CloseWebSocketClient(CommonDefine.Scene.Title));
         return;
      }
      CampaignMusicRequest request = new CampaignMusicRequest();
      request.StageKey = stageKey;
      request.IsCash = isCash;
      m_webSocketClient.Proxy.CampaignMusic(request);

      MonoSingleton<PopupUI>.Instance.PlayTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.PACKET);
   }

   /// <summary>
   /// team_index becomes PlaySlot; OnCampaignEnter refreshes the campaign and restarts the campaign
   /// stamina timer.
   /// </summary>
   public void Request_CampaignEnter(byte team_index, int stageKey, int musicKey)
   {
      if (IsWebSocketPossible == false)
      {
         MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_SocketNull"), () => CloseWebSocketClient(CommonDefine.Scene.Title));
         return;
      }
      CampaignEnterRequest request = new CampaignEnterRequest();
      request.StageKey = stageKey;
      request.MusicKey = musicKey;
      request.PlaySlot = team_index;
      m_webSocketClient.Proxy.CampaignEnter(request);

      MonoSingleton<PopupUI>.Instance.PlayTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.PACKET);
   }
	/// <summary>
	/// OnInducementPopup applies each reward in the reply's Rewards list, if any.
	/// </summary>
	public void Requset_InducementPopup(eIndecementType IndecementType)
	{
		if (IsWebSocketPossible == false)
		{
			MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_SocketNull"), () => CloseWebSocketClient(CommonDefine.Scene.Title));
			return;
		}
		InducementPopupRequest request = new InducementPopupRequest();
		request.Type = IndecementType;
		m_webSocketClient.Proxy.InducementPopup(request);

		MonoSingleton<PopupUI>.Instance.PlayTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.PACKET);
	}
   /// <summary>
   /// Reports a finished or stopped campaign stage; the reply in OnCampaignLeave updates
   /// currencies, level, campaign progress, stamina, characters, items and music, and bumps local
   /// counters.
   /// </summary>
   public void CampaignLeave(GameData gameData, bool is_stop)
   {
      if (IsWebSocketPossible == false)
      {
         MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_SocketNull"), () => CloseWebSocketClient(CommonDefine.Scene.Title));
         return;
      }

      CampaignLeaveRequest request = new CampaignLeaveRequest();
      // The team star total is computed from the characters equipped in the team GlobalData
      // currently marks as selected, not from the argument.
      request.TeamStarPoint = Singleton<AccountGameCharacterManager>.Instance.GetEquipGameCharactersStar(Singleton<GlobalData>.Instance.TeamIndex);
      request.IsStop = is_stop;
      // Combo comes from combo here, while SingleLeave, DailyChallengeLeave and ShowcaseLeave send
      // maxCombo.
      request.Score = gameData.score.Int;
      request.Combo = gameData.combo.Int;
      // judgmentCount is indexed by the Miss judgment's enum value cast to int.
      request.Miss = gameData.judgmentCount[(int)CommonDefine.GameJudgment.Miss].Int;
      // Derived from the miss count: 0 misses sends true, 3 misses sends false; no other judgment
      // is looked at.
      request.IsAllCombo = request.Miss == 0;
      request.IsAllCharacterDie = gameData.isAllDie.ToBoolean();
      request.IsMissionComplete = gameData.isMissionComplete.ToBoolean();
      m_webSocketClient.Proxy.CampaignLeave(request);
      
      MonoSingleton<PopupUI>.Instance.PlayTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.PACKET);
   }

	/// <summary>
	/// An empty request; OnCampaignBonus applies currencies, skill points, campaign, one character
	/// and one item.
	/// </summary>
	public void CampaignBonus()
	{
		if (IsWebSocketPossible == false)
		{
			MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_SocketNull"), () => CloseWebSocketClient(CommonDefine.Scene.Title));
			return;
		}

		CampaignBonusRequest request = new CampaignBonusRequest();
		m_webSocketClient.Proxy.CampaignBonus( request );

		MonoSingleton<PopupUI>.Instance.PlayTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.PACKET);
   }

   /// <summary>
   /// OnCampaignActReward refreshes the character only when the reply includes one, then the item
   /// and the act.
   /// </summary>
   public void CampaignActReward(int actKey, int rewardCount)
   {
      if (IsWebSocketPossible == false)
      {
         MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_SocketNull"), () => CloseWebSocketClient(CommonDefine.Scene.Title));
         return;
      }

      CampaignActRewardRequest request = new CampaignActRewardRequest();
      request.ActKey = actKey;
      request.RewardStarCount = rewardCount;
      m_webSocketClient.Proxy.CampaignActReward( request );

      MonoSingleton<PopupUI>.Instance.PlayTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.PACKET);
   }

   /// <summary>
   /// The reply's refreshed item serial is used by OnResItemEnchant to refresh any character
   /// equipping it.
   /// </summary>
   public void Request_ItemEnchant(long item_srl, long[] material_info)
   {
      if (IsWebSocketPossible == false)
      {
         MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_SocketNull"), () => CloseWebSocketClient(CommonDefine.Scene.Title));
         return;
      }

      ItemEnchantRequest request = new ItemEnchantRequest();
      request.ItemSrl = item_srl;
      // The material array is copied into a new list; a null array makes the List constructor
      // throw ArgumentNullException before anything is sent.
      request.Materials = new List<long>(material_info);
      m_webSocketClient.Proxy.ItemEnchant(request);
      
      MonoSingleton<PopupUI>.Instance.PlayTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.PACKET);
   }

   public void Request_ItemCombine(long item_srl_main, long item_srl_sub)
   {
      {
         // The analytics event is logged before the socket check, so it is recorded even when the
         // request is then refused.
         MonoSingleton<GoogleAnalyticsV3>.Instance.LogEvent("ITEM", "COMBINE", "combine request", 1);
      }


      if (IsWebSocketPossible == false)
      {
         MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_SocketNull"), () => CloseWebSocketClient(CommonDefine.Scene.Title));
         return;
      }
      // OnResItemCombine removes both the main and the second item by the serials the reply
      // returns and refreshes the resulting item.
      ItemCombineRequest request = new ItemCombineRequest();
      request.CombineItemMain = item_srl_main;
      request.CombineItemSecond = item_srl_sub;
      m_webSocketClient.Proxy.ItemCombine(request);

      MonoSingleton<PopupUI>.Instance.PlayTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.PACKET);
   }

   /// <summary>
   /// An empty request; OnResBuyItemSlot stores the new slot grade and cash.
   /// </summary>
   public void Request_BuyItemSlot()
   {
      if (IsWebSocketPossible == false)
      {
         MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_SocketNull"), () => CloseWebSocketClient(CommonDefine.Scene.Title));
         return;
      }
      BuyItemSlotRequest request = new BuyItemSlotRequest();
      m_webSocketClient.Proxy.BuyItemSlot(request);
      
      MonoSingleton<PopupUI>.Instance.PlayTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.PACKET);
   }

   /// <summary>
   /// With isSimple true the reply updates only the season number and reset timer; with false
   /// OnModeInfoSingleRank also loads the music rankings, the free music count and the trophy
   /// records.
   /// </summary>
   public void Request_ModeInfoSingleRank(bool isSimple)
   {
      if (IsWebSocketPossible == false)
      {
         MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_SocketNull"), () => CloseWebSocketClient(CommonDefine.Scene.Title));
         return;
      }
      ModeInfoSingleRankRequest request = new ModeInfoSingleRankRequest();
      request.IsSimple = isSimple;
      m_webSocketClient.Proxy.ModeInfoSingleRank(request);
      
      MonoSingleton<PopupUI>.Instance.PlayTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.PACKET);
   }

   /// <summary>
   /// OnRefreshLeagueInfo updates the free music count and the day key.
   /// </summary>
   public void Request_RefreshLeagueInfo()
   {
      if (IsWebSocketPossible == false)
      {
         MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_SocketNull"), () => CloseWebSocketClient(CommonDefine.Scene.Title));
         return;
      }
      RefreshLeagueInfoRequest request = new RefreshLeagueInfoRequest();
      m_webSocketClient.Proxy.RefreshLeagueInfo(request);

      MonoSingleton<PopupUI>.Instance.PlayTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.PACKET);
   } 

   /// <summary>
   /// Checks the socket, then hands off to the three-argument overload with music key 0 and group
   /// key 0, which checks again, sends and raises touch defence; this call raises it once more
   /// afterwards.
   /// </summary>
   public void Request_SingleTopRank(RCommon.eRankType type)
   {
      if (IsWebSocketPossible == false)
      {
         MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_SocketNull"), () => CloseWebSocketClient(CommonDefine.Scene.Title));
         return;
      }
      Request_SingleTopRank(0, 0, type);
      MonoSingleton<PopupUI>.Instance.PlayTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.PACKET);
   }

   public void Request_SingleTopRank(int musicKey, int musicGroupKey, RCommon.eRankType type)
   {
      if (IsWebSocketPossible == false)
      {
         MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_SocketNull"), () => CloseWebSocketClient(CommonDefine.Scene.Title));
         return;
      }
      SingleMusicRankTopRequest request = new SingleMusicRankTopRequest();
      request.MusicKey = musicKey;
      request.MusicGroupKey = musicGroupKey;
      // Always asks for the top 5 entries; OnSingleMusicRankTop stores the board only for the
      // score and point rank types.
      request.RankTopCount = 5;
      request.RankType = type;
      m_webSocketClient.Proxy.SingleMusicRankTop(request);

      MonoSingleton<PopupUI>.Instance.PlayTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.PACKET);
   }



   /// <summary>
   /// OnSingleMusicRank stores the player's rank and records, and the leaderboards only when the
   /// player's rank is present.
   /// </summary>
   public void Request_SingleMusicRank(int musicKey, int musicGroupKey)
   {
      if (IsWebSocketPossible == false)
      {
         MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_SocketNull"), () => CloseWebSocketClient(CommonDefine.Scene.Title));
         return;
      }
      SingleMusicRankRequest request = new SingleMusicRankRequest();
      request.MusicGroupKey = musicGroupKey;
      request.MusicKey = musicKey;
      m_webSocketClient.Proxy.SingleMusicRank(request);
      
      MonoSingleton<PopupUI>.Instance.PlayTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.PACKET);
   }

   /// <summary>
   /// OnSinglePointRank stores the player's point rank and both point leaderboards.
   /// </summary>
   public void Request_SinglePointRank()
   {
      if (IsWebSocketPossible == false)
      {
         MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_SocketNull"), () => CloseWebSocketClient(CommonDefine.Scene.Title));
         return;
      }
      SinglePointRankRequest request = new SinglePointRankRequest();
      m_webSocketClient.Proxy.SinglePointRank(request);

      MonoSingleton<PopupUI>.Instance.PlayTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.PACKET);
   }

   /// <summary>
   /// OnSingleScoreRank stores the score rank, the leaderboards and the previous season's entry.
   /// </summary>
   public void Request_SingleScoreRank()
   {
      if (IsWebSocketPossible == false)
      {
         MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_SocketNull"), () => CloseWebSocketClient(CommonDefine.Scene.Title));
         return;
      }
      SingleScoreRankRequest request = new SingleScoreRankRequest();
      m_webSocketClient.Proxy.SingleScoreRank(request);

      MonoSingleton<PopupUI>.Instance.PlayTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.PACKET);
   }

   /// <summary>
   /// The reply in OnSingleRankEnter sets gold, day key, free count, season attribute and ranking
   /// stamina.
   /// </summary>
   public void Request_SingleEnter(byte team_index, int musicKey)
   {
      if (IsWebSocketPossible == false)
      {
         MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_SocketNull"), () => CloseWebSocketClient(CommonDefine.Scene.Title));
         return;
      }
      SingleEnterRequest request = new SingleEnterRequest();
      // No single-use items are ever sent from here; the list is always created empty.
      request.UseOnceItemKeys = new List<int>();
      // The free and locked flags are read from GlobalData at send time, so the song selection
      // must have set them already.
      request.IsFreePlay = Singleton<GlobalData>.Instance.IsFreeSong;
      request.IsLockPlay = Singleton<GlobalData>.Instance.IsLockedSong;
      request.MusicKey = musicKey;
      request.PlaySlot = team_index;
      m_webSocketClient.Proxy.SingleEnter(request);
      MonoSingleton<PopupUI>.Instance.PlayTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.PACKET);
   }

   /// <summary>
   /// Reports the end of a single-rank play; OnSingleRankLeave applies rewards, rankings and bumps
   /// the local counters.
   /// </summary>
   public void Request_SingleLeave(GameData gameData, bool is_stop)
   {
      if (IsWebSocketPossible == false)
      {
         MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_SocketNull"), () => CloseWebSocketClient(CommonDefine.Scene.Title));
         return;
      }
      SingleLeaveRequest request = new SingleLeaveRequest();
      request.Score = gameData.score.Int;
      request.Combo = gameData.maxCombo.Int;
      request.Miss = gameData.judgmentCount[(int)CommonDefine.GameJudgment.Miss].Int;
      request.IsAllCombo = request.Miss == 0;
      // Grade is read from the in-game player's data, not from the gameData argument that supplies
      // the other fields.
      request.Grade = (int)MonoSingleton<InGamePlayer>.Instance.Gamedata.grade.Int;
      request.CharacterPlusPoint = gameData.skillBonusScore.Int;
      request.IsAllCharacterDie = gameData.isAllDie.ToBoolean();
      // The profile image field is always sent empty.
      request.ProfileImg = string.Empty;
      request.IsStop = is_stop;
      m_webSocketClient.Proxy.SingleLeave(request);

      MonoSingleton<PopupUI>.Instance.PlayTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.PACKET);
   }

   /// <summary>
   /// The reply handler for this request changes no local state on success.
   /// </summary>
   public void Request_SingleWeeklyTop(string profileId)
   {
      if (IsWebSocketPossible == false)
      {
         MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_SocketNull"), () => CloseWebSocketClient(CommonDefine.Scene.Title));
         return;
      }
      SingleScoreWeeklyTopRequest request = new SingleScoreWeeklyTopRequest();
      request.ProfileID = profileId;
      m_webSocketClient.Proxy.SingleScoreWeeklyTop(request);
      
      MonoSingleton<PopupUI>.Instance.PlayTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.PACKET);
   }


   /// <summary>
   /// The reply handler for this request changes no local state on success.
   /// </summary>
   public void Request_SingleScoreTopSquad(string profileId, int musicKey)
   {
      if (IsWebSocketPossible == false)
      {
         MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_SocketNull"), () => CloseWebSocketClient(CommonDefine.Scene.Title));
         return;
      }
      SingleScoreTopSquadRequest request = new SingleScoreTopSquadRequest();
      request.ProfileID = profileId;
      request.MusicKey = musicKey;
      m_webSocketClient.Proxy.SingleScoreTopSquad(request);

      MonoSingleton<PopupUI>.Instance.PlayTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.PACKET);
   }

	/// <summary>
	/// OnModeInfoDailyChallengeRank refreshes the season, music list, day key, league, scores,
	/// reward info and the reset timer.
	/// </summary>
	public void Request_ModeInfoDailyChallengeRank()
	{
		if (IsWebSocketPossible == false)
		{
			MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_SocketNull"), () => CloseWebSocketClient(CommonDefine.Scene.Title));
			return;
		}
		ModeInfoDailyChallengeRankRequest request = new ModeInfoDailyChallengeRankRequest();
		m_webSocketClient.Proxy.ModeInfoDailyChallengeRank(request);
		
		MonoSingleton<PopupUI>.Instance.PlayTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.PACKET);
	}

	/// <summary>
	/// OnDailyChallengeRank refreshes the league, the top boards, the buff type and the reset
	/// timer.
	/// </summary>
	public void Request_DailyChallengeRank()
	{
		if (IsWebSocketPossible == false)
		{
			MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_SocketNull"), () => CloseWebSocketClient(CommonDefine.Scene.Title));
			return;
		}
		DailyChallengeRankRequest request = new DailyChallengeRankRequest();
		m_webSocketClient.Proxy.DailyChallengeRank(request);

		MonoSingleton<PopupUI>.Instance.PlayTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.PACKET);
   }

	/// <summary>
	/// The music key list is placed in the request as given; OnDailyChallengeEnter applies cash and
	/// the ranking stamina timer.
	/// </summary>
	public void Request_DailyChallengeEnter( byte _team_index, int _daykey, List<int> _musicKey )
	{
		if (IsWebSocketPossible == false)
		{
			MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_SocketNull"), () => CloseWebSocketClient(CommonDefine.Scene.Title));
			return;
		}
		DailyChallengeEnterRequest request = new DailyChallengeEnterRequest();
		// ToDayKey is the current challenge day from the ranking manager, while DayKey is the day
		// passed in, so both are sent.
		request.ToDayKey = Singleton<AccountRankingManager>.Instance.GetCurrentDailyChallengeDayKey();
		request.DayKey = _daykey;
		request.MusicKeys = _musicKey;
		request.PlaySlot = _team_index;
		m_webSocketClient.Proxy.DailyChallengeEnter(request);

		MonoSingleton<PopupUI>.Instance.PlayTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.PACKET);
   }

	/// <summary>
	/// OnDailyChallengeLeave applies gold, rankings, day and score info and the timers, and bumps
	/// the same local counter logic as the other leave replies.
	/// </summary>
	public void Request_DailyChallengeLeave( GameData gameData, bool is_stop )
	{
		if (IsWebSocketPossible == false)
		{
			MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_SocketNull"), () => CloseWebSocketClient(CommonDefine.Scene.Title));
			return;
		}
		DailyChallengeLeaveRequest request = new DailyChallengeLeaveRequest();
		request.Score = gameData.score.Int;
		request.Combo = gameData.maxCombo.Int;
        request.Miss = gameData.judgmentCount[(int)CommonDefine.GameJudgment.Miss].Int;
		request.IsAllCombo = request.Miss == 0;
        // Unlike SingleLeave, the grade here comes from the gameData argument.
        request.Grade = (int)gameData.grade.Int;
		request.IsAllCharacterDie = gameData.isAllDie.ToBoolean();
		request.IsStop = is_stop;
		m_webSocketClient.Proxy.DailyChallengeLeave(request);

		MonoSingleton<PopupUI>.Instance.PlayTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.PACKET);
   }



   /// <summary>
   /// The team star total is read from the team GlobalData currently has selected.
   /// </summary>
   public void Request_ShowcaseLeave( GameData gameData, bool is_stop )
   {
      if (IsWebSocketPossible == false)
      {
         MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_SocketNull"), () => CloseWebSocketClient(CommonDefine.Scene.Title));
         return;
      }
      ShowcaseLeaveRequest request = new ShowcaseLeaveRequest();
      request.Score = gameData.score.Int;
      request.Combo = gameData.maxCombo.Int;
      request.Miss = gameData.judgmentCount[(int)CommonDefine.GameJudgment.Miss].Int;
      request.TeamStarPoint = Singleton<AccountGameCharacterManager>.Instance.GetEquipGameCharactersStar(Singleton<GlobalData>.Instance.TeamIndex);
      // Always sent as true for showcase plays, whatever the game data holds.
      request.IsMissionComplete = true;
      request.IsAllCombo = request.Miss == 0;
      request.IsAllCharacterDie = gameData.isAllDie.ToBoolean();
      request.IsStop = is_stop;
      m_webSocketClient.Proxy.ShowcaseLeave(request);

      MonoSingleton<PopupUI>.Instance.PlayTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.PACKET);
   }

   /// <summary>
   /// Every field comes from singletons, so the season, selected stage and team must all be set
   /// before the call; the stage number is cast to int for the floor.
   /// </summary>
   public void Request_ShowcaseEnter()
   {
      if (IsWebSocketPossible == false)
      {
         MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_SocketNull"), () => CloseWebSocketClient(CommonDefine.Scene.Title));
         return;
      }
      ShowcaseEnterRequest request = new ShowcaseEnterRequest();
      request.PlaySeason = Singleton<AccountShowCaseManager>.Instance.CurrentSeason;
      // The selected stage number is sent as the floor to play.
      request.PlayFloor = (int)Singleton<GlobalData>.Instance.SelectedStageInfo.stageNum;
      request.PlaySlot = Singleton<GlobalData>.Instance.TeamIndex;
      m_webSocketClient.Proxy.ShowcaseEnter(request);

      MonoSingleton<PopupUI>.Instance.PlayTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.PACKET);
   }

   #endregion


   #region store
   /// <summary>
   /// OnStoreBuy applies currencies, free gacha counters, tickets, event purchases, both stamina
   /// timers, characters and items.
   /// </summary>
   public void StoreBuy(int storeKey, RCommon.eStoreGachaUseType useType)
   {
      if (IsWebSocketPossible == false)
      {
         MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_SocketNull"), () => CloseWebSocketClient(CommonDefine.Scene.Title));
       return;
      }
      StoreBuyRequest request = new StoreBuyRequest();
      request.StoreKey = storeKey;
      request.GachaUseType = useType;
      m_webSocketClient.Proxy.StoreBuy(request);
      MonoSingleton<PopupUI>.Instance.PlayTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.PACKET);
   }

   /// <summary>
   /// OnRefreshInfo sets the gift flag from the gift count: 0 clears it, anything above 0 sets it.
   /// </summary>
   public void Request_RefreshInfo()
   {
      if (IsWebSocketPossible == false)
      {
         MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_SocketNull"), () => CloseWebSocketClient(CommonDefine.Scene.Title));
         return;
      }
      RefreshInfoRequest request = new RefreshInfoRequest();
      m_webSocketClient.Proxy.RefreshInfo(request);

      MonoSingleton<PopupUI>.Instance.PlayTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.PACKET);
   }

   /// <summary>
   /// OnGiftList replaces both the gift list and the storage list.
   /// </summary>
   public void Request_GiftList()
   {
      if (IsWebSocketPossible == false)
      {
         MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_SocketNull"), () => CloseWebSocketClient(CommonDefine.Scene.Title));
         return;
      }
      GiftListRequest request = new GiftListRequest();
      m_webSocketClient.Proxy.GiftList(request);

      MonoSingleton<PopupUI>.Instance.PlayTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.PACKET);
   }

   /// <summary>
   /// The reply in OnGiftReceive refreshes the gift list, the gift flag, currencies, tickets,
   /// stamina, characters and items.
   /// </summary>
   public void Request_RecieveGift(eGiftReciveType type, long srl)
   {
      if (IsWebSocketPossible == false)
      {
         MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_SocketNull"), () => CloseWebSocketClient(CommonDefine.Scene.Title));
         return;
      }
      GiftReciveRequest request = new GiftReciveRequest();
      request.ReciveType = type;
      // The long serial is cast to int; in the default unchecked context a value above
      // int.MaxValue wraps, for example 2147483648 becomes -2147483648.
      request.GiftSrl = (int)srl;
      m_webSocketClient.Proxy.GiftRecive(request);
      
      MonoSingleton<PopupUI>.Instance.PlayTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.PACKET);
   }

   /// <summary>
   /// Same shape as the gift request, but sent as a storage receive and answered by
   /// OnStorageReceive, which refreshes the storage list.
   /// </summary>
   public void Request_ReceiveStorage( eGiftReciveType type, long srl )
   {
      if (IsWebSocketPossible == false)
      {
         MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_SocketNull"), () => CloseWebSocketClient(CommonDefine.Scene.Title));
         return;
      }
      StorageReceiveRequest request = new StorageReceiveRequest();
      request.ReciveType = type;
      // Same unchecked long to int cast as in Request_RecieveGift.
      request.GiftSrl = (int)srl;
      m_webSocketClient.Proxy.StorageReceive(request);

      MonoSingleton<PopupUI>.Instance.PlayTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.PACKET);
   }

   /// <summary>
   /// OnStoreHonorRefresh applies only the cash from the reply.
   /// </summary>
   public void StoreHonorRefresh(eHonorRefreshType refreshType)
   {
      if (IsWebSocketPossible == false)
      {
         MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_SocketNull"), () => CloseWebSocketClient(CommonDefine.Scene.Title));
         return;
      }
      StoreHonorRefreshRequest request = new StoreHonorRefreshRequest();
      request.RefreshType = refreshType;
      m_webSocketClient.Proxy.StoreHonorRefresh(request);

      MonoSingleton<PopupUI>.Instance.PlayTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.PACKET);
   }

   /// <summary>
   /// First half of a real-money purchase: on success OnStoreMoneyBuyStart saves the returned
   /// purchase token and raises eventBuyStart; StoreMoneyBuyEnd sends the store receipt afterwards.
   /// </summary>
   public void StoreMoneyBuyStart(int storeKey)
   {
      if (IsWebSocketPossible == false)
      {
         MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_SocketNull"), () => CloseWebSocketClient(CommonDefine.Scene.Title));
         return;
      }
      StoreMoneyBuyStartRequest request = new StoreMoneyBuyStartRequest();
      request.StoreKey = storeKey;
      // The market type is fixed to GooglePlay, matching the fixed OSType and StoreName properties
      // below.
      request.MarketType = eMarketType.GooglePlay;
      m_webSocketClient.Proxy.StoreMoneyBuyStart(request);

      MonoSingleton<PopupUI>.Instance.PlayTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.PACKET);
   }

   /// <summary>
   /// Second half of a real-money purchase: sends the token, the receipt JSON and its signature;
   /// OnStoreMoneyBuyEnd applies everything bought and raises eventBuyEnd.
   /// </summary>
   public void StoreMoneyBuyEnd(string token, string originalJson, string signature)
   {
      if (IsWebSocketPossible == false)
      {
         MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_SocketNull"), () => CloseWebSocketClient(CommonDefine.Scene.Title));
         return;
      }
      StoreMoneyBuyEndRequest request = new StoreMoneyBuyEndRequest();
      request.PurchaseToken = token;
      request.originalJson = originalJson;
      request.receiptSignature = signature;
      request.MarketType = eMarketType.GooglePlay;
      m_webSocketClient.Proxy.StoreMoneyBuyEnd(request);

      MonoSingleton<PopupUI>.Instance.PlayTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.PACKET);
   }

   
   #endregion
   #region facebook
   /// <summary>
   /// OnFriendInvite updates the invite count and, when the friend is in the local list, that
   /// friend's invite time.
   /// </summary>
   public void Request_FriendInvite(string targetUid)
   {
      if (IsWebSocketPossible == false)
      {
         MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_SocketNull"), () => CloseWebSocketClient(CommonDefine.Scene.Title));
         return;
      }
      FriendInviteRequest request = new FriendInviteRequest();
      request.targetProfileID = targetUid;
      m_webSocketClient.Proxy.FriendInvite(request);
      MonoSingleton<PopupUI>.Instance.PlayTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.PACKET);
   }

   /// <summary>
   /// OnFriendGiftSend updates the daily message count, the friend's stamina time and any reward.
   /// </summary>
   public void Request_FriendGiftSend(string targetUid)
   {
      if (IsWebSocketPossible == false)
      {
         MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_SocketNull"), () => CloseWebSocketClient(CommonDefine.Scene.Title));
         return;
      }
      FriendGiftSendRequest request = new FriendGiftSendRequest();
      request.targetProfileID = targetUid;
      m_webSocketClient.Proxy.FriendGiftSend(request);

      MonoSingleton<PopupUI>.Instance.PlayTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.PACKET);
   }

   /// <summary>
   /// The list is placed in the request as given; OnFriendListSync stores the list returned by the
   /// server.
   /// </summary>
   public void Request_FriendListSync(List<FriendListInfo> listfriendInfo)
   {
      if (IsWebSocketPossible == false)
      {
         MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_SocketNull"), () => CloseWebSocketClient(CommonDefine.Scene.Title));
         return;
      }
      FriendListSyncRequest request = new FriendListSyncRequest();
      request.FriendList = listfriendInfo;
      m_webSocketClient.Proxy.FriendListSync(request);

      MonoSingleton<PopupUI>.Instance.PlayTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.PACKET);
   }

   /// <summary>
   /// OnFriendBoastSend updates the daily counts, the friend's boast time and sets the gift flag.
   /// </summary>
   public void Request_FriendBoast(string uid)
   {
      if (IsWebSocketPossible == false)
      {
         MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_SocketNull"), () => CloseWebSocketClient(CommonDefine.Scene.Title));
         return;
      }
      FriendBoastSendRequest request = new FriendBoastSendRequest();
      request.targetProfileID = uid;
      m_webSocketClient.Proxy.FriendBoastSend(request);

      MonoSingleton<PopupUI>.Instance.PlayTouchDefence( PopupUI.TOUCH_DEFENCE_TYPE.PACKET );
   }

   /// <summary>
   /// OnFindPresetCharacterInfo stores the returned presets on the matching friend entry when one
   /// exists.
   /// </summary>
   public void Request_FindPresetCharacterInfo(string uid)
   {
      if (IsWebSocketPossible == false)
      {
         MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_SocketNull"), () => CloseWebSocketClient(CommonDefine.Scene.Title));
         return;
      }
      FindPresetCharacterInfoRequest request = new FindPresetCharacterInfoRequest();
      request.ProfileID = uid;
      m_webSocketClient.Proxy.FindPresetCharacterInfo(request);

      MonoSingleton<PopupUI>.Instance.PlayTouchDefence( PopupUI.TOUCH_DEFENCE_TYPE.PACKET );
   }
   #endregion



   #region game data request
   /// <summary>
   /// Sends the game mode for which the item is bought.
   /// </summary>
   public void Request_BuySuperOnceItem(eGameMode gameMode)
   {
      if (IsWebSocketPossible == false)
      {
         MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_SocketNull"), () => CloseWebSocketClient(CommonDefine.Scene.Title));
         return;
      }
      BuySuperOnceItemRequest request = new BuySuperOnceItemRequest();
      request.Mode = gameMode;
      m_webSocketClient.Proxy.BuySuperOnceItem(request);

      MonoSingleton<PopupUI>.Instance.PlayTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.PACKET);
   }
   #endregion



   #region guest request
   /// <summary>
   /// Sends only the profile id to check.
   /// </summary>
   public void Request_GuestToProfileCheck(string profile_id)
   {
      if (IsWebSocketPossible == false)
      {
         MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_SocketNull"), () => CloseWebSocketClient(CommonDefine.Scene.Title));
         return;
      }
      GuestToProfileCheckRequest request = new GuestToProfileCheckRequest();
      request.ProfileID = profile_id;
      m_webSocketClient.Proxy.GuestToProfileCheck(request);
      
      MonoSingleton<PopupUI>.Instance.PlayTouchDefence( PopupUI.TOUCH_DEFENCE_TYPE.PACKET );
   }

   /// <summary>
   /// Sends the transfer mode from AccountManager, the device id and the given profile id and nick.
   /// </summary>
   public void Request_GuestToProfileExcute(string profileID, string nickName)
   {
      if (IsWebSocketPossible == false)
      {
         MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_SocketNull"), () => CloseWebSocketClient(CommonDefine.Scene.Title));
         return;
      }
      GuestToProfileExcuteRequest request = new GuestToProfileExcuteRequest();
      request.TransferMode = Singleton<AccountManager>.Instance.GetTransferMode;
      request.ProfileID = profileID;
      request.DeviceID = SystemInfo.deviceUniqueIdentifier;
      request.Nick = nickName;
      m_webSocketClient.Proxy.GuestToProfileExcute(request);
      
      MonoSingleton<PopupUI>.Instance.PlayTouchDefence( PopupUI.TOUCH_DEFENCE_TYPE.PACKET );
   }
   #endregion



   #region attendance check

   /// <summary>
   /// OnResAttendanceCheck replaces the stored attendance info.
   /// </summary>
   public void Request_AttendanceCheckRequest()
   {
      if (IsWebSocketPossible == false)
      {
         MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_SocketNull"), () => CloseWebSocketClient(CommonDefine.Scene.Title));
         return;
      }
      AttendanceCheckRequest request = new AttendanceCheckRequest();
      m_webSocketClient.Proxy.AttendanceCheck(request);
      
      MonoSingleton<PopupUI>.Instance.PlayTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.PACKET);
   }
   #endregion

   #region Coupon
   /// <summary>
   /// Coupon errors are reported through OnGlobalErrorNotifyHandler, which maps each coupon error
   /// code to its own message.
   /// </summary>
   public void Request_CouponRegister(string couponNumber)
   {
      if (IsWebSocketPossible == false)
      {
         MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_SocketNull"), () => CloseWebSocketClient(CommonDefine.Scene.Title));
         return;
      }
      CouponRegisterRequest request = new CouponRegisterRequest();
      request.CouponNumber = couponNumber;
      m_webSocketClient.Proxy.CouponRegister(request);

      MonoSingleton<PopupUI>.Instance.PlayTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.PACKET);
   }

   #endregion

   #region user signout
   /// <summary>
   /// The reply handler changes no local state on success.
   /// </summary>
   public void Request_UserSignOut()
   {
      if (IsWebSocketPossible == false)
      {
         MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_SocketNull"), () => CloseWebSocketClient(CommonDefine.Scene.Title));
         return;
      }
      UserSignOutRequest request = new UserSignOutRequest();
      // In ProfileMode the main player's profile id is preferred, with AccountManager.ProfileID as
      // the fallback when no main player object exists; every other mode uses
      // AccountManager.ProfileID.
      if (Singleton<AccountManager>.Instance.GameMode == eLoginMode.ProfileMode)
      {
         if (Singleton<AccountManager>.Instance.GetkakaoMainPlayer != null)
            request.ProfileID = Singleton<AccountManager>.Instance.GetkakaoMainPlayer.KakaoProfileID;
         else
            request.ProfileID = Singleton<AccountManager>.Instance.ProfileID;
      }
      else
         request.ProfileID = Singleton<AccountManager>.Instance.ProfileID;
      request.DeviceID = SystemInfo.deviceUniqueIdentifier;
      m_webSocketClient.Proxy.UserSignOut(request);
      
      MonoSingleton<PopupUI>.Instance.PlayTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.PACKET);
   }

   #endregion
   #region using character soul
   /// <summary>
   /// OnCharacterSoulGacha applies the cash and the refreshed character.
   /// </summary>
   public void Request_CharacterSoulGacha( long charSrl )
   {
      if (IsWebSocketPossible == false)
      {
         MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_SocketNull"), () => CloseWebSocketClient(CommonDefine.Scene.Title));
         return;
      }
      CharacterSoulGachaRequest request = new CharacterSoulGachaRequest();
      request.CharacterSrl = charSrl;
      m_webSocketClient.Proxy.CharacterSoulGacha(request);

      MonoSingleton<PopupUI>.Instance.PlayTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.PACKET);
   }

	/// <summary>
	/// OnLevelReward stores the new level reward step.
	/// </summary>
	public void Request_LevelReward()
	{
		if (IsWebSocketPossible == false)
		{
			MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_SocketNull"), () => CloseWebSocketClient(CommonDefine.Scene.Title));
			return;
		}
		LevelRewardRequest request = new LevelRewardRequest();
		m_webSocketClient.Proxy.LevelReward(request);

		MonoSingleton<PopupUI>.Instance.PlayTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.PACKET);
	}
   #endregion

   #region Tutorial
   /// <summary>
   /// OnRefreshTutorial stores the tutorial step the server returns.
   /// </summary>
   public void Request_RefreshTutorial(CommonDefine.TutoStep step)
   {
      if (IsWebSocketPossible == false)
      {
         MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_SocketNull"), () => CloseWebSocketClient(CommonDefine.Scene.Title));
         return;
      }
      RefreshTutorialRequest request = new RefreshTutorialRequest();

      // Any step at or past Last sends Max; earlier steps are OR-ed into the stored value, so
      // steps accumulate: a stored 3 and a step of 4 send 7, and a step whose bits are already
      // stored sends the value unchanged.
      if (step >= CommonDefine.TutoStep.Last)
         request.TutorialStep = (int)CommonDefine.TutoStep.Max;
      else
         request.TutorialStep = (int)step | Singleton<AccountManager>.Instance.TutorialStep;

      m_webSocketClient.Proxy.RefreshTutorial(request);
      
      MonoSingleton<PopupUI>.Instance.PlayTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.PACKET );
   }
   #endregion

   #region Schedul
   /// <summary>
   /// OnResScheduleReward applies the gold and one schedule entry.
   /// </summary>
   public void Request_ScheduleRewardRequest(byte slot)
   {
      if (IsWebSocketPossible == false)
      {
         MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_SocketNull"), () => CloseWebSocketClient(CommonDefine.Scene.Title));
         return;
      }
      ScheduleRewardRequest request = new ScheduleRewardRequest();
      request.Slot = slot;
      m_webSocketClient.Proxy.ScheduleReward(request);

      MonoSingleton<PopupUI>.Instance.PlayTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.PACKET);
   }
   #endregion

   #region Setting
   /// <summary>
   /// Sends the profile and push options as OptionManager holds them now; OnRefreshSetting writes
   /// the server's returned values back.
   /// </summary>
   public void Request_RefreshSetting()
   {
      if (IsWebSocketPossible == false)
      {
         MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_SocketNull"), () => CloseWebSocketClient(CommonDefine.Scene.Title));
         return;
      }
      RefreshSettingRequest request = new RefreshSettingRequest();
      request.AllowMyInfo = Singleton<OptionManager>.Instance.IsProfile;
      request.AllowNotify = Singleton<OptionManager>.Instance.IsPush;
      m_webSocketClient.Proxy.RefreshSetting(request);

      MonoSingleton<PopupUI>.Instance.PlayTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.PACKET);
   }
   #endregion
   #region VIP

   /// <summary>
   /// OnVipReward applies the VIP grade, both stamina timers, the free gacha counts and the
   /// showcase play count and timer.
   /// </summary>
   public void Request_VipReward()
   {
      if(IsWebSocketPossible == false)
      {
         MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_SocketNull"), () => CloseWebSocketClient(CommonDefine.Scene.Title));
         return;
      }

      VipRewardRequest request = new VipRewardRequest();
      m_webSocketClient.Proxy.VipReward(request);
      MonoSingleton<PopupUI>.Instance.PlayTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.PACKET);
   }
   #endregion
   #region receive

   /// <summary>
   /// Loads the full account snapshot into the managers; on failure nothing is changed here, and
   /// the error surfaces through the global error handler.
   /// </summary>
   void OnLogin(LoginNotify notify)
   {
      if (IsSuccessNotify(notify))
      {
         // Push setup uses the user id from the reply as a string, together with the fixed value
         // 9.
         GCMManager.Setup(notify.User.Uid.ToString(), 9);
         // Account data is set first, then items, characters, music, campaign and schedules, so
         // later steps read managers that are already filled.
         Singleton<AccountManager>.Instance.Login(notify.User);
         Singleton<AccountManager>.Instance.SetEventStoreList(notify.StoreEventBoughts);
         Singleton<AccountManager>.Instance.SetAttendanceInfo(notify.Attendance);
         Singleton<AccountManager>.Instance.SetEventInfos(notify.Events);
         Singleton<AccountManager>.Instance.SetStorePeriods(notify.Periods);
         Singleton<AccountManager>.Instance.SetTutorialStep(notify.TutorialStep);
         Singleton<AccountItemManager>.Instance.Login(notify.Items);
         Singleton<AccountGameCharacterManager>.Instance.Login(notify.Characters, notify.PresetCharacters);
         Singleton<AccountMusicManager>.Instance.Login(notify.Musics);
         Singleton<AccountCampaignManager>.Instance.Login(notify.Campaign, notify.Acts, notify.Stages);
         Singleton<AccountScheduleManager>.Instance.Login(notify.Schedules);
         // Runs after the character and preset lists above are loaded, so the default room
         // characters are rebuilt from this login's data.
         MonoSingleton<ResourceManager>.Instance.RefreshDefaultGameChars();
         MonoSingleton<Timer>.Instance.RefreshTime(notify.SingleRankingRemainTime, Timer.TIME_TYPE.SINGLERANK_RESET_REMAIN);
         Singleton<AccountManager>.Instance.SetKaKaoGameServerFriendInfo(notify.Friend);
         Singleton<AccountMusicManager>.Instance.SetStoreUnlockSong(notify.StoreMusics, true);
         Singleton<AccountRankingManager>.Instance.RefreshRewardInfo(notify.PreLeagueResult);
         Singleton<AccountRankingManager>.Instance.RefreshLeagueBuffType(notify.DailyChallengeLeagueType);
         // Showcase play count and its timer are applied only when the reply carries a user
         // object.
         if (notify.User != null)
         {
            Singleton<AccountShowCaseManager>.Instance.RefreshShowCasePlayCount(notify.User.ShowcaseSta);
            MonoSingleton<Timer>.Instance.RefreshTime(notify.User.ShowcaseStaRemainSecond, Timer.TIME_TYPE.SHOWCASE_RESET_REMAIN);
         }

         // Season and best floor are set before Init runs, so the showcase manager initialises
         // with this login's values; without a Showcase block none of the three calls happen.
         if (notify.Showcase != null)
         {
            Singleton<AccountShowCaseManager>.Instance.RefreshShowCaseSeason(notify.Showcase.Season);
            Singleton<AccountShowCaseManager>.Instance.RefreshBestFloor(notify.Showcase.BestFloor);
            // Called only after the season and best floor above have been stored.
            Singleton<AccountShowCaseManager>.Instance.Init();
         }
      }
      else
      {
      }
   }
   void OnUserCreate(UserCreateNotify notify)
   {
      if (IsSuccessNotify(notify))
      {
         Singleton<AccountManager>.Instance.UserCreate(notify.Nick, notify.ProfileID);
      }
      else
      {
      }
   }
   /// <summary>
   /// Stores the user id and whether a new account must be created, then the login mode the server
   /// chose.
   /// </summary>
   void OnPlatformLogin(PlatformLoginNotify notify)
   {
      if (IsSuccessNotify(notify))
      {
         Singleton<AccountManager>.Instance.ReadyLogin(notify.UID, notify.IsUserCreate);
         Singleton<AccountManager>.Instance.SetLoginMode(notify.LoginMode);
      }
      else
      {
      }
   }
   /// <summary>
   /// The character, gold, honor and one schedule entry are all taken from the reply.
   /// </summary>
   void OnCharacterUpgrade(CharacterUpgradeNotify notify)
   {
      if (IsSuccessNotify(notify))
      {
         Singleton<AccountGameCharacterManager>.Instance.RefreshCharacter(notify.RefreshCharacterInfo, true);
         Singleton<AccountManager>.Instance.SetGold(notify.RefreshGold);
			Singleton<AccountManager>.Instance.SetHonor(notify.RefreshHonorPoint);
			Singleton<AccountScheduleManager>.Instance.RefreshScheduleInfo(notify.RefreshScheduleInfo);
      }
   }

   /// <summary>
   /// Applies the new preset, gold and schedule list.
   /// </summary>
   void OnResPresetCharacterEquip(PresetCharacterEquipNotify notify)
   {
      if (IsSuccessNotify(notify))
      {
         Singleton<AccountGameCharacterManager>.Instance.RefreshCharacterEquip(notify.RefreshPresetCharacter);

	 // Only the room preset slot affects the default characters, so other preset slots skip the
	 // rebuild.
	 if(notify.RefreshPresetCharacter.Slot == CommonDefine.myroom_preset_slot_index)
		 MonoSingleton<ResourceManager>.Instance.RefreshDefaultGameChars();

         Singleton<AccountManager>.Instance.SetGold(notify.RefreshGold);
	 Singleton<AccountScheduleManager>.Instance.RefreshScheduleInfos(notify.RefreshScheduleInfos);
      }
   }

   void OnCharacterRandomLevelUp(CharacterRandomLevelUpNotify notify)
   {
      if (IsSuccessNotify(notify))
      {
         Singleton<AccountManager>.Instance.SetCash(notify.RefreshCash);
         Singleton<AccountGameCharacterManager>.Instance.RefreshCharacter(notify.RefreshCharacterInfo, true);
      }
   }

   void OnResCharacterSkillUpgrade(CharacterSkillUpgradeNotify notify)
   {
      if (IsSuccessNotify(notify))
      {
         Singleton<AccountManager>.Instance.SetCash(notify.RefreshCash);
         Singleton<AccountManager>.Instance.SetGold(notify.RefreshGold);
         // Restarts the skill point timer with the remaining seconds, the current points, the
         // maximum and the cycle length from XtsDataManager; the same STAMINA_DATA pattern is used
         // for every stamina timer in this class.
         MonoSingleton<Timer>.Instance.RefreshTime(notify.RefreshSkillPointRemainSecond, new Timer.STAMINA_DATA
                                                   (notify.RefreshSkillPoint,
                                                      MonoSingleton<XtsDataManager>.Instance.GetMaxSkillPoint(),
                                                      MonoSingleton<XtsDataManager>.Instance.GetSkillPointCycleSecond()), Timer.TIME_TYPE.SKILL_POINT);

         Singleton<AccountGameCharacterManager>.Instance.RefreshCharacter(notify.RefreshCharacterInfo, true);
      }
      else
      {

      }
   }
   void OnResBuySkillPoint(BuySkillPointNotify notify)
   {
      if (IsSuccessNotify(notify))
      {
         Singleton<AccountManager>.Instance.SetCash(notify.RefreshCash);
         MonoSingleton<Timer>.Instance.RefreshTime(notify.RefreshSkillPointRemainSecond, new Timer.STAMINA_DATA
                                                   (notify.RefreshSkillPoint,
                                                      MonoSingleton<XtsDataManager>.Instance.GetMaxSkillPoint(),
                                                      MonoSingleton<XtsDataManager>.Instance.GetSkillPointCycleSecond()), Timer.TIME_TYPE.SKILL_POINT);
      }
   }

   void OnCharacterSoulSale(CharacterSoulSaleNotify notify)
   {
      if (IsSuccessNotify(notify))
      {
         Singleton<AccountManager>.Instance.SetGold(notify.RefreshGold);
         Singleton<AccountGameCharacterManager>.Instance.RefreshCharacter(notify.RefreshCharacterInfo, true);
      }
   }
   /// <summary>
   /// Item first, then the character that equips it.
   /// </summary>
   void OnResItemEquip(ItemEquipNotify notify)
   {
      if (IsSuccessNotify(notify))
      {
         Singleton<AccountItemManager>.Instance.RefreshItemInfo(notify.RefreshItemInfo);
         Singleton<AccountGameCharacterManager>.Instance.RefreshCharacter(notify.RefreshCharacterInfo, true);
      }
   }

   void OnResItemUnEquip(ItemUnEquipNotify notify)
   {
      if (IsSuccessNotify(notify))
      {
         Singleton<AccountItemManager>.Instance.RefreshItemInfo(notify.RefreshItemInfo);
         Singleton<AccountGameCharacterManager>.Instance.RefreshCharacter(notify.RefreshCharacterInfo, true);
      }
   }

   void OnResItemSale(ItemSaleNotify notify)
   {
      if (IsSuccessNotify(notify))
      {
         Singleton<AccountManager>.Instance.SetGold(notify.RefreshGold);
         Singleton<AccountItemManager>.Instance.RemoveItems(notify.DeleteItems);
      }
   }

   /// <summary>
   /// Applies the stage, cash and gold.
   /// </summary>
   void OnCampaignMusic(CampaignMusicNotify notify)
   {
      if (IsSuccessNotify(notify))
      {
         Singleton<AccountCampaignManager>.Instance.RefreshStageInfo(notify.RefreshStage);
         Singleton<AccountManager>.Instance.SetCash(notify.RefreshCash);
         Singleton<AccountManager>.Instance.SetGold(notify.RefreshGold);
      }
   }

   /// <summary>
   /// Applies the campaign and restarts the campaign stamina timer with the current count,
   /// AccountManager's maximum and the cycle length from XtsDataManager.
   /// </summary>
   void OnCampaignEnter(CampaignEnterNotify notify)
   {
      if (IsSuccessNotify(notify))
      {
         Singleton<AccountCampaignManager>.Instance.RefreshCampaignInfo(notify.RefreshCampaign);
         MonoSingleton<Timer>.Instance.RefreshTime(notify.RefreshCampaignStaRemainSecond, new Timer.STAMINA_DATA(notify.RefreshCampaignSta, Singleton<AccountManager>.Instance.GetMaxSingleStaminaCount, MonoSingleton<XtsDataManager>.Instance.GetSingleStaminaCycleSecond()), Timer.TIME_TYPE.CAMPAIGN_STA);
      }
   }
   /// <summary>
   /// Applies everything a finished campaign stage changes, then updates local counters kept in
   /// LocalData.
   /// </summary>
   void OnCampaignLeave(CampaignLeaveNotify notify)
   {
      if (IsSuccessNotify(notify))
      {
         Singleton<AccountManager>.Instance.SetCash(notify.RefreshCash);
         Singleton<AccountManager>.Instance.SetGold(notify.RefreshGold);
         Singleton<AccountManager>.Instance.SetHonor(notify.RefreshHonor);
         Singleton<AccountManager>.Instance.SetLevel(notify.RefreshLevel, notify.RefreshExp);
         Singleton<AccountCampaignManager>.Instance.RefreshCampaignInfo(notify.RefreshCampaign);
         Singleton<AccountCampaignManager>.Instance.RefreshActInfo(notify.RefreshAct);
         Singleton<AccountCampaignManager>.Instance.RefreshStageInfo(notify.RefreshStage);
         Singleton<AccountGiftManager>.Instance.RefreshFailedGift(notify.FailedReward);
         Singleton<AccountCampaignManager>.Instance.RefreshPlayerStageInfo(notify.RefreshAct, notify.RefreshStage);
         MonoSingleton<Timer>.Instance.RefreshTime(notify.RefreshCampaignStaRemainSecond, new Timer.STAMINA_DATA(notify.RefreshCampaignSta, Singleton<AccountManager>.Instance.GetMaxSingleStaminaCount, MonoSingleton<XtsDataManager>.Instance.GetSingleStaminaCycleSecond()), Timer.TIME_TYPE.CAMPAIGN_STA);
         MonoSingleton<Timer>.Instance.RefreshTime(notify.RefreshSingleRankingStaRemainSecond, new Timer.STAMINA_DATA(notify.RefreshSingleRankingSta, Singleton<AccountManager>.Instance.GetMaxRankigStaminaCount, MonoSingleton<XtsDataManager>.Instance.GetRankingStaminaCycleSecond()), Timer.TIME_TYPE.RANKING_STA);
         // Each refreshed character and each refreshed item in the reply is applied one by one.
         for (int i = 0; i < notify.RefreshCharacters.Count; i++)
         {
            Singleton<AccountGameCharacterManager>.Instance.RefreshCharacter(notify.RefreshCharacters[i], true);
         }
         for(int i = 0; i < notify.RefreshItems.Count; ++i)
         {
            Singleton<AccountItemManager>.Instance.RefreshItemInfo(notify.RefreshItems[i]);
         }
         // The unlock check runs only when music data is present, and before RefreshMusicInfo
         // stores the new music info.
         if (notify.RefreshMusic != null)
            Singleton<AccountMusicManager>.Instance.CheckNewUnlockedMusic(notify.IsClear, notify.RefreshMusic.MusicKey);
         // Called whether or not RefreshMusic is null.
         Singleton<AccountMusicManager>.Instance.RefreshMusicInfo(notify.RefreshMusic);

         // The counter is loaded with a default of 0 and saved pre-incremented, so a stored 4
         // becomes 5 and a missing key becomes 1; it counts every successful campaign or
         // single-rank leave.
         int hotDealCount = Singleton<LocalData>.Instance.LoadInt(LocalData.DataType.HotDealStageCount, 0);
         Singleton<LocalData>.Instance.SaveInt(LocalData.DataType.HotDealStageCount, ++hotDealCount);

         // Counting applies only until FaceBookOpen is set and only at or above the check level:
         // the first qualifying leave just sets FaceBookCheckStart, later ones increment
         // FaceBookOpenStageCount, so three qualifying leaves give a count of 2.
         if (Singleton<LocalData>.Instance.LoadBool( LocalData.DataType.FaceBookOpen, false ) == false)
         {
            if (Singleton<AccountManager>.Instance.Level >= CommonDefine.facebook_check_level)
            {
               if (Singleton<LocalData>.Instance.LoadBool(LocalData.DataType.FaceBookCheckStart, false) == false)
                  Singleton<LocalData>.Instance.SaveBool(LocalData.DataType.FaceBookCheckStart, true);
               else
               {
                  int faceBookOpenStageCount = Singleton<LocalData>.Instance.LoadInt( LocalData.DataType.FaceBookOpenStageCount, 0 );
                  Singleton<LocalData>.Instance.SaveInt( LocalData.DataType.FaceBookOpenStageCount, ++faceBookOpenStageCount );
               }
            }
         }
      }
   }

   /// <summary>
   /// Applies currencies, the skill point timer, the campaign, one character and one item.
   /// </summary>
   void OnCampaignBonus(CampaignBonusNotify notify)
   {
      if (IsSuccessNotify(notify))
      {
         Singleton<AccountManager>.Instance.SetCash(notify.RefreshCash);
         Singleton<AccountManager>.Instance.SetGold(notify.RefreshGold);
         Singleton<AccountManager>.Instance.SetHonor(notify.RefreshHonor);
         MonoSingleton<Timer>.Instance.RefreshTime(notify.RefreshSkillPointRemainSecond, new Timer.STAMINA_DATA(notify.RefreshSkillPoint, MonoSingleton<XtsDataManager>.Instance.GetMaxSkillPoint(), MonoSingleton<XtsDataManager>.Instance.GetSkillPointCycleSecond()), Timer.TIME_TYPE.SKILL_POINT);

         Singleton<AccountCampaignManager>.Instance.RefreshCampaignInfo(notify.RefreshCampaign);
         Singleton<AccountGameCharacterManager>.Instance.RefreshCharacter(notify.RefreshCharacter, true);
         Singleton<AccountItemManager>.Instance.RefreshItemInfo(notify.RefreshItem);
      }
   }
   /// <summary>
   /// Same as the bonus reply, except the character is optional and the act is refreshed instead of
   /// the campaign.
   /// </summary>
   void OnCampaignActReward(CampaignActRewardNotify notify)
   {
      if (IsSuccessNotify(notify))
      {
         Singleton<AccountManager>.Instance.SetCash(notify.RefreshCash);
         Singleton<AccountManager>.Instance.SetGold(notify.RefreshGold);
         Singleton<AccountManager>.Instance.SetHonor(notify.RefreshHonor);
         MonoSingleton<Timer>.Instance.RefreshTime(notify.RefreshSkillPointRemainSecond, new Timer.STAMINA_DATA(notify.RefreshSkillPoint, 
            MonoSingleton<XtsDataManager>.Instance.GetMaxSkillPoint(), MonoSingleton<XtsDataManager>.Instance.GetSkillPointCycleSecond()), Timer.TIME_TYPE.SKILL_POINT);
         
         if (notify.RefreshCharacter != null)
            Singleton<AccountGameCharacterManager>.Instance.RefreshCharacter(notify.RefreshCharacter, true);

         Singleton<AccountItemManager>.Instance.RefreshItemInfo(notify.RefreshItem);
         Singleton<AccountCampaignManager>.Instance.RefreshActInfo(notify.RefreshAct);
      }
   }
   /// <summary>
   /// Applies the gold, the enchanted item and the consumed materials, then updates any character
   /// equipping that item.
   /// </summary>
   void OnResItemEnchant(ItemEnchantNotify notify)
   {
      if (IsSuccessNotify(notify))
      {
         Singleton<AccountManager>.Instance.SetGold(notify.RefreshGold);
         Singleton<AccountItemManager>.Instance.RefreshItemInfo(notify.RefreshItemInfo);
         Singleton<AccountItemManager>.Instance.RemoveItems(notify.DeleteItems);
         Singleton<AccountGameCharacterManager>.Instance.RefreshChracterItemEquip(notify.RefreshItemInfo.ItemSrl);
      }
   }

   /// <summary>
   /// Applies the gold and the combined item, then removes both source items.
   /// </summary>
   void OnResItemCombine(ItemCombineNotify notify)
   {
      if (IsSuccessNotify(notify))
      {
         Singleton<AccountManager>.Instance.SetGold(notify.RefreshGold);
         Singleton<AccountItemManager>.Instance.RefreshItemInfo(notify.RefreshItemInfo);
         Singleton<AccountItemManager>.Instance.RemoveItem(notify.DeleteItemMain);
         Singleton<AccountItemManager>.Instance.RemoveItem(notify.DeleteItemSecond);
      }
   }

   /// <summary>
   /// Applies the slot grade and the cash.
   /// </summary>
   void OnResBuyItemSlot(BuyItemSlotNotify notify)
   {
      if (IsSuccessNotify(notify))
      {
         Singleton<AccountManager>.Instance.SetItemSlotGrade(notify.RefreshItemSlotGrade);
         Singleton<AccountManager>.Instance.SetCash(notify.RefreshCash);
      }
   }

   void OnLevelReward(LevelRewardNotify notify)
   {
      if (IsSuccessNotify(notify))
      {
         Singleton<AccountManager>.Instance.SetLevelRewardRefreshStep(notify.RefreshLevelRewardStep);
      }
   }
   
   /// <summary>
   /// Applies the free music count and the day key.
   /// </summary>
   void OnRefreshLeagueInfo(RefreshLeagueInfoNotify notify)
   {
      if (IsSuccessNotify(notify))
      {
         Singleton<AccountRankingManager>.Instance.RefreshSingleRankingFreeMusicCount( notify.FreeMusicInfo );
         Singleton<AccountRankingManager>.Instance.RefreshSingleRankingDayKey( notify.DayKey );
      }
      else
      {

      }
   }

   void OnModeInfoSingleRank( ModeInfoSingleRankNotify notify )
   {
      if (IsSuccessNotify(notify))
      {
         // Only a full, non-simple reply reloads the rankings, free music count and records; both
         // kinds refresh the season and reset timer.
         if (notify.IsSimple == false)
         {
            Singleton<AccountRankingManager>.Instance.Login(notify.SingleMusicRanks, notify.DayKey);
            Singleton<AccountRankingManager>.Instance.RefreshSingleRankingFreeMusicCount(notify.FreeMusicInfo);
            Singleton<AccountRankingManager>.Instance.RefreshSigleMusicMyRecordInfo(notify.SingleMusicTrophys);
         }

         Singleton<AccountRankingManager>.Instance.RefreshSeasonNumber(notify.SeasonIndex);
         MonoSingleton<Timer>.Instance.RefreshTime(notify.SingleRankingRemainTime, Timer.TIME_TYPE.SINGLERANK_RESET_REMAIN);
      }
      else
      {

      }
   }

   /// <summary>
   /// Applies gold, day key, free count, season attribute and the ranking stamina timer; on failure
   /// it returns without changes.
   /// </summary>
   void OnSingleRankEnter(SingleEnterNotify notify)
   {
      if (IsSuccessNotify(notify) == false)
         return;

      Singleton<AccountManager>.Instance.SetGold(notify.RefreshGold);
      Singleton<AccountRankingManager>.Instance.RefreshSingleRankingDayKey(notify.DayKey);
      Singleton<AccountRankingManager>.Instance.RefreshSingleRankingFreeMusicCount(notify.FreeMusicInfo);
      Singleton<AccountRankingManager>.Instance.RefreshSingleSeasonAttrid(notify.SingleRankingAttribute);
      MonoSingleton<Timer>.Instance.RefreshTime(notify.SingleRankingStaRemainSecond, new Timer.STAMINA_DATA(notify.SingleRankingSta,
                                                                                                  Singleton<AccountManager>.Instance.GetMaxRankigStaminaCount,
                                                                                                  MonoSingleton<XtsDataManager>.Instance.GetRankingStaminaCycleSecond()), Timer.TIME_TYPE.RANKING_STA);
   }


   /// <summary>
   /// Applies rewards, stamina, characters, items and rankings for a finished single-rank play,
   /// then bumps several LocalData counters.
   /// </summary>
   void OnSingleRankLeave(SingleLeaveNotify notify)
   {
      if (IsSuccessNotify(notify))
      {
         // FriendOpen is incremented on every successful single-rank leave, before any account
         // data is applied.
         int friend_play_count = Singleton<LocalData>.Instance.LoadInt(LocalData.DataType.FriendOpen, 0);
         Singleton<LocalData>.Instance.SaveInt(LocalData.DataType.FriendOpen, ++friend_play_count);

         Singleton<AccountManager>.Instance.SetCash(notify.RefreshCash);
         Singleton<AccountManager>.Instance.SetGold(notify.RefreshGold);
         Singleton<AccountManager>.Instance.SetHonor(notify.RefreshHonor);
         Singleton<AccountManager>.Instance.SetLevel(notify.RefreshLevel, notify.RefreshExp);
         MonoSingleton<Timer>.Instance.RefreshTime(notify.RefreshCampaignStaRemainSecond, new Timer.STAMINA_DATA(notify.RefreshCampaignSta,
                                                                                                                 Singleton<AccountManager>.Instance.GetMaxSingleStaminaCount,
                                                                                                                 MonoSingleton<XtsDataManager>.Instance.GetSingleStaminaCycleSecond()), Timer.TIME_TYPE.CAMPAIGN_STA);
         MonoSingleton<Timer>.Instance.RefreshTime(notify.RefreshSingleRankingStaRemainSecond, new Timer.STAMINA_DATA(notify.RefreshSingleRankingSta,
                                                                                                                      Singleton<AccountManager>.Instance.GetMaxRankigStaminaCount,
                                                                                                                      MonoSingleton<XtsDataManager>.Instance.GetRankingStaminaCycleSecond()), Timer.TIME_TYPE.RANKING_STA);
         // The counts are read once before each loop.
         int refreshCharacterCount = notify.RefreshCharacters.Count;
         for (int i = 0; i < refreshCharacterCount; i++)
         {
            Singleton<AccountGameCharacterManager>.Instance.RefreshCharacter(notify.RefreshCharacters[i], true);
         }

         int refreshItemCount = notify.RefreshItems.Count;
         for (int i = 0; i < refreshItemCount; i++)
         {
            Singleton<AccountItemManager>.Instance.RefreshItemInfo(notify.RefreshItems[i]);
         }

         // The music leaderboard needs the music key from the player's rank, so it is skipped when
         // that rank is absent.
         if (notify.RecentMyMusicRank != null)
         {
            Singleton<AccountRankingManager>.Instance.RefreshUserSingleMusicRanking(notify.RecentMyMusicRank.MusicKey, notify.MusicLeaderboard, notify.MusicLeaderboardFriend);
         }
         // The rank info is passed even when it is null.
         Singleton<AccountRankingManager>.Instance.RefreshSingleMusicRankInfo(notify.RecentMyMusicRank);
         Singleton<AccountRankingManager>.Instance.RefreshSingleScoreRankInfo(notify.RecentMyScoreRank);
         Singleton<AccountRankingManager>.Instance.RefreshSinglePointRankInfo(notify.RecentMyPointRank);

         Singleton<AccountRankingManager>.Instance.RefreshSigleMusicMyRecordInfo(notify.MusicHist);
         Singleton<AccountRankingManager>.Instance.RefreshUserSingleScoreRanking(notify.ScoreLeaderboard, notify.ScoreLeaderboardFriend);
         Singleton<AccountRankingManager>.Instance.RefreshUserSinglePointRanking(notify.PointLeaderboard, notify.PointLeaderboardFriend);
         Singleton<AccountRankingManager>.Instance.RefreshSeasonNumber(notify.SeasonIndex);

		// HotDealSingModeCount counts only single-rank leaves, while HotDealStageCount is shared
		// with campaign leaves; each is loaded with a default of 0 and saved pre-incremented.
		int hotDealCount = Singleton<LocalData>.Instance.LoadInt(LocalData.DataType.HotDealSingModeCount, 0);
		Singleton<LocalData>.Instance.SaveInt(LocalData.DataType.HotDealSingModeCount, ++hotDealCount);

		hotDealCount = Singleton<LocalData>.Instance.LoadInt(LocalData.DataType.HotDealStageCount, 0);
		Singleton<LocalData>.Instance.SaveInt(LocalData.DataType.HotDealStageCount, ++hotDealCount);

		// Same counting rule as in OnCampaignLeave: nothing before the check level or after
		// FaceBookOpen is set, a flag on the first qualifying leave, a count on each one after.
		if (Singleton<LocalData>.Instance.LoadBool( LocalData.DataType.FaceBookOpen, false ) == false)
		{
			if (Singleton<AccountManager>.Instance.Level >= CommonDefine.facebook_check_level)
			{
				if (Singleton<LocalData>.Instance.LoadBool(LocalData.DataType.FaceBookCheckStart, false) == false)
					Singleton<LocalData>.Instance.SaveBool(LocalData.DataType.FaceBookCheckStart, true);
				else
				{
					int faceBookOpenStageCount = Singleton<LocalData>.Instance.LoadInt( LocalData.DataType.FaceBookOpenStageCount, 0 );
					Singleton<LocalData>.Instance.SaveInt( LocalData.DataType.FaceBookOpenStageCount, ++faceBookOpenStageCount );
				}
			}
		}
      }
   }

   /// <summary>
   /// Applies the player's rank and records; the leaderboards only when the rank is present.
   /// </summary>
   void OnSingleMusicRank(SingleMusicRankNotify notify)
   {
      if (IsSuccessNotify(notify))
      {
         Singleton<AccountRankingManager>.Instance.RefreshSingleMusicRankInfo(notify.MyMusicRank);
         Singleton<AccountRankingManager>.Instance.RefreshSigleMusicMyRecordInfo(notify.MusicHist);

         if (notify.MyMusicRank != null)
            Singleton<AccountRankingManager>.Instance.RefreshUserSingleMusicRanking(notify.MyMusicRank.MusicKey, notify.MusicLeaderboard, notify.MusicLeaderboardFreind);
      }
   }
   void OnSingleMusicRankTop(SingleMusicRankTopNotify notify)
   {
      if (IsSuccessNotify(notify))
      {        
         // Only the score and point rank types store a board; the music, score-match music and
         // league types are accepted and ignored.
         switch(notify.RankType)
         {
         case RCommon.eRankType.SingleMatchMusicRank:
            break;
         case RCommon.eRankType.SingleMatchScoreRank:
            Singleton<AccountRankingManager>.Instance.RefreshTopUserSingleScoreRanking(notify.Leaderboard);
            break;
         case RCommon.eRankType.SingleMatchPointRank:
            Singleton<AccountRankingManager>.Instance.RefreshTopUserSinglePointRanking(notify.Leaderboard);
            break;
         case RCommon.eRankType.ScoreMatchMusicRank:
            break;
         case RCommon.eRankType.ScoreMatchLeagueRank:
            break;
         }
      }
   }
   void OnSinglePointRank(SinglePointRankNotify notify)
   {
      if (IsSuccessNotify(notify))
      {
         Singleton<AccountRankingManager>.Instance.RefreshSinglePointRankInfo(notify.MyPointRank);
         Singleton<AccountRankingManager>.Instance.RefreshUserSinglePointRanking(notify.PointLeaderboard, notify.PointLeaderboardFriend);
      }
   }
   void OnSingleScoreRank(SingleScoreRankNotify notify)
   {
      if (IsSuccessNotify(notify))
      {
         Singleton<AccountRankingManager>.Instance.RefreshSingleScoreRankInfo(notify.MyScoreRank);
         Singleton<AccountRankingManager>.Instance.RefreshUserSingleScoreRanking(notify.ScoreLeaderboard, notify.ScoreLeaderboardFriend);
         Singleton<AccountRankingManager>.Instance.RefreshSingleScoreBeforeSeasonRankInfo(notify.MyScoreHistory);
      }
   }
   void OnSingleScoreWeeklyTop(SingleScoreWeeklyTopNotify notify)
   {
      if (IsSuccessNotify(notify))
      {
      }
   }
   void OnSingleScoreTopSquad(SingleScoreTopSquadNotify notify)
   {
      if (IsSuccessNotify(notify))
      {
      }
   }

	/// <summary>
	/// Applies the daily challenge mode snapshot.
	/// </summary>
	void OnModeInfoDailyChallengeRank(RCommon.ModeInfoDailyChallengeRankNotify notify)
	{
		if (IsSuccessNotify(notify))
		{
			Singleton<AccountRankingManager>.Instance.RefreshChallengeSeasonNumber(notify.SeasonIndex);
			// The music list is rebuilt after the season number is stored and before the day key
			// is.
			Singleton<AccountRankingManager>.Instance.RefreshDailChallengeMusicList();
			Singleton<AccountRankingManager>.Instance.RefreshChallengeDayKey(notify.DayKey);
			Singleton<AccountRankingManager>.Instance.RefreshChallengeMyLeagueInfo(notify.MyLeagueInfo);
			Singleton<AccountRankingManager>.Instance.RefreshChallengeMyScoreInfo(notify.MyDayInfos);
			Singleton<AccountRankingManager>.Instance.RefreshRewardInfo(notify.PreLeagueResult);
			MonoSingleton<Timer>.Instance.RefreshTime(notify.RemainTime, Timer.TIME_TYPE.CHALLENGE_RANK_RESET_REMAIN);
		}
		else
		{

		}
	}

	/// <summary>
	/// Applies league, top boards, buff type and the reset timer.
	/// </summary>
	void OnDailyChallengeRank(DailyChallengeRankNotify notify)
	{
		if (IsSuccessNotify(notify))
		{
			Singleton<AccountRankingManager>.Instance.RefreshChallengeMyLeagueInfo(notify.MyLeagueInfo);
			Singleton<AccountRankingManager>.Instance.RefreshUserChallengeRanking(notify.LeagueTops);
            // The buff type comes from MyLeagueInfo's league field.
            Singleton<AccountRankingManager>.Instance.RefreshLeagueBuffType(notify.MyLeagueInfo.League);
			MonoSingleton<Timer>.Instance.RefreshTime(notify.RemainTime, Timer.TIME_TYPE.CHALLENGE_RANK_RESET_REMAIN);
		}
		else
		{

		}
	}

	/// <summary>
	/// Applies cash and restarts the ranking stamina timer.
	/// </summary>
	void OnDailyChallengeEnter(DailyChallengeEnterNotify notify)
	{
		if (IsSuccessNotify(notify))
		{
			Singleton<AccountManager>.Instance.SetCash(notify.RefreshCash);
			MonoSingleton<Timer>.Instance.RefreshTime(notify.RankStaRefresh, new Timer.STAMINA_DATA(notify.RankSta,
																									  Singleton<AccountManager>.Instance.GetMaxRankigStaminaCount,
																									  MonoSingleton<XtsDataManager>.Instance.GetRankingStaminaCycleSecond()), Timer.TIME_TYPE.RANKING_STA);
		}
		else
		{

		}
	}

	/// <summary>
	/// Applies gold, rankings, day and score info and both timers, then runs the same local
	/// counting as the other leave replies.
	/// </summary>
	void OnDailyChallengeLeave(DailyChallengeLeaveNotify notify)
	{
		if (IsSuccessNotify(notify))
		{
			Singleton<AccountManager>.Instance.SetGold(notify.RefreshGold);
			Singleton<AccountRankingManager>.Instance.RefreshUserChallengeRanking(notify.LeagueTops);
			Singleton<AccountRankingManager>.Instance.RefreshChallengeDayKey(notify.CurDayKey);
			// The score is cast to int before being stored for the played day.
			Singleton<AccountRankingManager>.Instance.RefreshChallengeMyScoreInfo(notify.PlayDayKey, (int)notify.Score);
			Singleton<AccountRankingManager>.Instance.RefreshSingleMusicRankInfo(notify.RecentMyRank);
            Singleton<AccountRankingManager>.Instance.RefreshRewardInfo(notify.PreLeagueResult);
			MonoSingleton<Timer>.Instance.RefreshTime(notify.RankStaRefresh, new Timer.STAMINA_DATA(notify.RankSta,
																									  Singleton<AccountManager>.Instance.GetMaxRankigStaminaCount,
																									  MonoSingleton<XtsDataManager>.Instance.GetRankingStaminaCycleSecond()), Timer.TIME_TYPE.RANKING_STA);
			MonoSingleton<Timer>.Instance.RefreshTime(notify.RemainTime, Timer.TIME_TYPE.CHALLENGE_RANK_RESET_REMAIN);
			
			// Same counting rule as in OnCampaignLeave, with no hot deal counters on this path.
			if (Singleton<LocalData>.Instance.LoadBool( LocalData.DataType.FaceBookOpen, false ) == false)
			{
				if (Singleton<AccountManager>.Instance.Level >= CommonDefine.facebook_check_level)
				{
					if (Singleton<LocalData>.Instance.LoadBool(LocalData.DataType.FaceBookCheckStart, false) == false)
						Singleton<LocalData>.Instance.SaveBool(LocalData.DataType.FaceBookCheckStart, true);
					else
					{
						int faceBookOpenStageCount = Singleton<LocalData>.Instance.LoadInt( LocalData.DataType.FaceBookOpenStageCount, 0 );
						Singleton<LocalData>.Instance.SaveInt( LocalData.DataType.FaceBookOpenStageCount, ++faceBookOpenStageCount );
					}
				}
			}
		}
		else
		{

		}
	}

	/// <summary>
	/// Applies the best floor, season, play count and the showcase reset timer.
	/// </summary>
	void OnShowCaseEnter(ShowcaseEnterNotify notify)
	{
		if (IsSuccessNotify(notify))
		{
			Singleton<AccountShowCaseManager>.Instance.RefreshBestFloor( notify.RefreshShowcase.BestFloor );
			Singleton<AccountShowCaseManager>.Instance.RefreshShowCaseSeason( notify.RefreshShowcase.Season );
			Singleton<AccountShowCaseManager>.Instance.RefreshShowCasePlayCount( notify.ShowcaseSta );
			MonoSingleton<Timer>.Instance.RefreshTime( notify.ShowcaseStaRemainSecond, Timer.TIME_TYPE.SHOWCASE_RESET_REMAIN );
		}
		else
		{

		}
	}

	/// <summary>
	/// Applies level, currencies, characters, items, both stamina timers, showcase progress and the
	/// skill point timer.
	/// </summary>
	void OnShowCaseLeave(ShowcaseLeaveNotify notify)
	{
		if (IsSuccessNotify(notify))
		{
			Singleton<AccountManager>.Instance.SetLevel( notify.RefreshLevel, notify.RefreshExp );
			Singleton<AccountManager>.Instance.SetGold( notify.RefreshGold );
			Singleton<AccountManager>.Instance.SetCash( notify.RefreshCash );
			Singleton<AccountManager>.Instance.SetHonor( notify.RefreshHonor );

			// The counts are read once before each loop.
			int refreshCharacterCount = notify.RefreshCharacters.Count;
			for (int i = 0; i < refreshCharacterCount; i++)
			{
				Singleton<AccountGameCharacterManager>.Instance.RefreshCharacter( notify.RefreshCharacters[i], true );
			}

			int refreshItemCount = notify.RefreshItems.Count;
			for (int i = 0; i < refreshItemCount; i++)
			{
				Singleton<AccountItemManager>.Instance.RefreshItemInfo( notify.RefreshItems[i] );
			}

			MonoSingleton<Timer>.Instance.RefreshTime( notify.RefreshCampaignStaRemainSecond, new Timer.STAMINA_DATA( notify.RefreshCampaignSta,
																													   Singleton<AccountManager>.Instance.GetMaxSingleStaminaCount,
																													   MonoSingleton<XtsDataManager>.Instance.GetSingleStaminaCycleSecond() ), Timer.TIME_TYPE.CAMPAIGN_STA );
			MonoSingleton<Timer>.Instance.RefreshTime( notify.RefreshSingleRankingStaRemainSecond, new Timer.STAMINA_DATA( notify.RefreshSingleRankingSta,
																														  Singleton<AccountManager>.Instance.GetMaxRankigStaminaCount,
																														  MonoSingleton<XtsDataManager>.Instance.GetRankingStaminaCycleSecond() ), Timer.TIME_TYPE.RANKING_STA );

			Singleton<AccountShowCaseManager>.Instance.RefreshBestFloor( notify.RefreshShowcase.BestFloor );
			Singleton<AccountShowCaseManager>.Instance.RefreshShowCaseSeason( notify.RefreshShowcase.Season );

			MonoSingleton<Timer>.Instance.RefreshTime( notify.RefreshSkillPointRemainSecond, new Timer.STAMINA_DATA( notify.RefreshSkillPoint, 
				MonoSingleton<XtsDataManager>.Instance.GetMaxSkillPoint(), MonoSingleton<XtsDataManager>.Instance.GetSkillPointCycleSecond() ), Timer.TIME_TYPE.SKILL_POINT );
		}
		else
		{

		}
	}

   /// <summary>
   /// Applies everything a store purchase can change, including free gacha counters and event
   /// purchases.
   /// </summary>
   void OnStoreBuy(StoreBuyNotify notify)
   {
      if (IsSuccessNotify(notify))
      {
         Singleton<AccountManager>.Instance.SetCash(notify.RefreshCash);
         Singleton<AccountManager>.Instance.SetGold(notify.RefreshGold);
         Singleton<AccountManager>.Instance.SetHonor(notify.RefreshHonor);
         Singleton<AccountManager>.Instance.SetFreeRechargeReminTime(notify.RereshFreeGachaRemain);
         Singleton<AccountManager>.Instance.SetFreeSpecialGachaCountRemainTime(notify.RereshFreeGachaSpecialCount, notify.RereshFreeGachaSpecialUseRemain);
         Singleton<AccountManager>.Instance.SetFreeNormalGachaCountRemainTime(notify.RereshFreeGachaCount, notify.RereshFreeGachaUseRemain);
         Singleton<AccountManager>.Instance.SetFreeTicketNormal(notify.GachaTicketCount);
         Singleton<AccountManager>.Instance.SetFreeTicketSpecial(notify.GachaSpecialTicketCount);
         Singleton<AccountManager>.Instance.SetEventStoreList(notify.RefreshEventBoughts);
         MonoSingleton<Timer>.Instance.RefreshTime(notify.RefreshCampaignStaRemainSecond, new Timer.STAMINA_DATA(notify.RefreshCampaignSta, Singleton<AccountManager>.Instance.GetMaxSingleStaminaCount, MonoSingleton<XtsDataManager>.Instance.GetSingleStaminaCycleSecond()), Timer.TIME_TYPE.CAMPAIGN_STA);
         MonoSingleton<Timer>.Instance.RefreshTime(notify.RefreshSingleRankingStaRemainSecond, new Timer.STAMINA_DATA(notify.RefreshSingleRankingSta, Singleton<AccountManager>.Instance.GetMaxRankigStaminaCount, MonoSingleton<XtsDataManager>.Instance.GetRankingStaminaCycleSecond()), Timer.TIME_TYPE.RANKING_STA);
         for (int i = 0; i < notify.RefreshCharacters.Count; i++)
         {
            Singleton<AccountGameCharacterManager>.Instance.RefreshCharacter(notify.RefreshCharacters[i], true);
         }
         for (int i = 0; i < notify.RefreshItems.Count; ++i)
         {
            Singleton<AccountItemManager>.Instance.RefreshItemInfo(notify.RefreshItems[i]);
         }
      }
   }

   /// <summary>
   /// Only the gift flag is updated.
   /// </summary>
   void OnRefreshInfo(RefreshInfoNotify notify)
   {
      if(IsSuccessNotify(notify))
      {
         // A count of 0 clears the flag and any positive count sets it.
         Singleton<AccountGiftManager>.Instance.IsGiftReceived = notify.GiftCount > 0;
      }
   }

   /// <summary>
   /// Replaces both lists from one reply.
   /// </summary>
   void OnGiftList(GiftListNotify notify)
   {
      if (IsSuccessNotify(notify))
      {
         Singleton<AccountGiftManager>.Instance.RefreshGiftList(notify.GiftInfos);
         Singleton<AccountGiftManager>.Instance.RefreshStorageList(notify.StorageInfos);
      }
   }

   /// <summary>
   /// Applies the gift list, the flag, currencies, tickets, both stamina timers, characters and
   /// items.
   /// </summary>
   void OnGiftReceive(GiftReciveNotify notify)
   {
      if (IsSuccessNotify(notify))
      {
         Singleton<AccountGiftManager>.Instance.RefreshGiftList(notify.RefreshGiftInfos);
         // The flag follows the refreshed count: 0 clears it, any positive count sets it.
         Singleton<AccountGiftManager>.Instance.IsGiftReceived = notify.RefreshGiftCount > 0;
         Singleton<AccountManager>.Instance.SetCash(notify.RefreshCash);
         Singleton<AccountManager>.Instance.SetGold(notify.RefreshGold);
         Singleton<AccountManager>.Instance.SetHonor(notify.RefreshHonor);
         Singleton<AccountManager>.Instance.SetFreeTicketSpecial(notify.RefreshGachaSpecialTicket);
         Singleton<AccountManager>.Instance.SetFreeTicketNormal(notify.RefreshGachaTicket);
         MonoSingleton<Timer>.Instance.RefreshTime(notify.RefreshCampaignStaRemainSecond, new Timer.STAMINA_DATA(notify.RefreshCampaignSta, Singleton<AccountManager>.Instance.GetMaxSingleStaminaCount, MonoSingleton<XtsDataManager>.Instance.GetSingleStaminaCycleSecond()), Timer.TIME_TYPE.CAMPAIGN_STA);
         MonoSingleton<Timer>.Instance.RefreshTime(notify.RefreshSingleRankingStaRemainSecond, new Timer.STAMINA_DATA(notify.RefreshSingleRankingSta, Singleton<AccountManager>.Instance.GetMaxRankigStaminaCount, MonoSingleton<XtsDataManager>.Instance.GetRankingStaminaCycleSecond()), Timer.TIME_TYPE.RANKING_STA);

         for (int i = 0; i < notify.RefreshCharacters.Count; i++)
         {
            Singleton<AccountGameCharacterManager>.Instance.RefreshCharacter(notify.RefreshCharacters[i], true);
         }

         for (int i = 0; i < notify.RefreshItems.Count; ++i)
         {
            Singleton<AccountItemManager>.Instance.RefreshItemInfo(notify.RefreshItems[i]);
         }
      }
      else
      {

      }
   }


   /// <summary>
   /// Same as OnGiftReceive, but it refreshes the storage list instead of the gift list.
   /// </summary>
   void OnStorageReceive(StorageReceiveNotify notify)
   {
      if (IsSuccessNotify(notify))
      {
         Singleton<AccountGiftManager>.Instance.RefreshStorageList(notify.RefreshGiftInfos);
         Singleton<AccountGiftManager>.Instance.IsGiftReceived = notify.RefreshGiftCount > 0;
         Singleton<AccountManager>.Instance.SetCash(notify.RefreshCash);
         Singleton<AccountManager>.Instance.SetGold(notify.RefreshGold);
         Singleton<AccountManager>.Instance.SetHonor(notify.RefreshHonor);
         Singleton<AccountManager>.Instance.SetFreeTicketSpecial(notify.RefreshGachaSpecialTicket);
         Singleton<AccountManager>.Instance.SetFreeTicketNormal(notify.RefreshGachaTicket);
         MonoSingleton<Timer>.Instance.RefreshTime(notify.RefreshCampaignStaRemainSecond, new Timer.STAMINA_DATA(notify.RefreshCampaignSta, Singleton<AccountManager>.Instance.GetMaxSingleStaminaCount, MonoSingleton<XtsDataManager>.Instance.GetSingleStaminaCycleSecond()), Timer.TIME_TYPE.CAMPAIGN_STA);
         MonoSingleton<Timer>.Instance.RefreshTime(notify.RefreshSingleRankingStaRemainSecond, new Timer.STAMINA_DATA(notify.RefreshSingleRankingSta, Singleton<AccountManager>.Instance.GetMaxRankigStaminaCount, MonoSingleton<XtsDataManager>.Instance.GetRankingStaminaCycleSecond()), Timer.TIME_TYPE.RANKING_STA);

         for (int i = 0; i < notify.RefreshCharacters.Count; i++)
         {
            Singleton<AccountGameCharacterManager>.Instance.RefreshCharacter(notify.RefreshCharacters[i], true);
         }

         for (int i = 0; i < notify.RefreshItems.Count; ++i)
         {
            Singleton<AccountItemManager>.Instance.RefreshItemInfo(notify.RefreshItems[i]);
         }
      }
      else
      {

      }
   }

   /// <summary>
   /// Only the cash is applied.
   /// </summary>
   void OnStoreHonorRefresh(StoreHonorRefreshNotify notify)
   {
      if (IsSuccessNotify(notify))
      {
         Singleton<AccountManager>.Instance.SetCash(notify.RefreshCash);
      }
   }

   /// <summary>
   /// Saves the server's token locally before the event is raised, so a listener can read it from
   /// LocalData.
   /// </summary>
   void OnStoreMoneyBuyStart(StoreMoneyBuyStartNotify notify)
   {
      if (IsSuccessNotify(notify))
      {
         Singleton<LocalData>.Instance.SaveString(LocalData.DataType.CashStoreBuyToken, notify.PurchaseToken);

         Utility.SafeInvoke(eventBuyStart);
      }
   }
   /// <summary>
   /// Applies every balance and unlock from the purchase, then clears InAppManager and raises
   /// eventBuyEnd last.
   /// </summary>
   void OnStoreMoneyBuyEnd(StoreMoneyBuyEndNotify notify)
   {
      if (IsSuccessNotify(notify))
      {
         Singleton<AccountManager>.Instance.SetCash(notify.RefreshCash);
         Singleton<AccountManager>.Instance.SetGold(notify.RefreshGold);
         Singleton<AccountManager>.Instance.SetHonor(notify.RefreshHonor);
         Singleton<AccountManager>.Instance.SetFreeRechargeReminTime(notify.RereshFreeGachaRemain);
         Singleton<AccountManager>.Instance.SetFreeSpecialGachaCountRemainTime(notify.RereshFreeGachaSpecialCount, notify.RereshFreeGachaSpecialUseRemain);
         Singleton<AccountManager>.Instance.SetFreeNormalGachaCountRemainTime(notify.RereshFreeGachaCount, notify.RereshFreeGachaUseRemain);
         Singleton<AccountManager>.Instance.SetFreeTicketNormal(notify.GachaTicketCount);
         Singleton<AccountManager>.Instance.SetFreeTicketSpecial(notify.GachaSpecialTicketCount);
	      Singleton<AccountManager>.Instance.SetEventStoreList(notify.RefreshEventBoughts);
         Singleton<AccountManager>.Instance.SetStorePeriods(notify.RefreshStorePeriods);
			Singleton<AccountManager>.Instance.SetVipPoint(notify.RefreshVipPoint);
         MonoSingleton<Timer>.Instance.RefreshTime(notify.RefreshCampaignStaRemainSecond, new Timer.STAMINA_DATA(notify.RefreshCampaignSta, Singleton<AccountManager>.Instance.GetMaxSingleStaminaCount, MonoSingleton<XtsDataManager>.Instance.GetSingleStaminaCycleSecond()), Timer.TIME_TYPE.CAMPAIGN_STA);
         MonoSingleton<Timer>.Instance.RefreshTime(notify.RefreshSingleRankingStaRemainSecond, new Timer.STAMINA_DATA(notify.RefreshSingleRankingSta, Singleton<AccountManager>.Instance.GetMaxRankigStaminaCount, MonoSingleton<XtsDataManager>.Instance.GetRankingStaminaCycleSecond()), Timer.TIME_TYPE.RANKING_STA);
         for (int i = 0; i < notify.RefreshCharacters.Count; i++)
         {
            Singleton<AccountGameCharacterManager>.Instance.RefreshCharacter(notify.RefreshCharacters[i], true);
         }
         for (int i = 0; i < notify.RefreshItems.Count; ++i)
         {
            Singleton<AccountItemManager>.Instance.RefreshItemInfo(notify.RefreshItems[i]);
         }
         // Store-unlocked songs are applied with false here, where OnLogin passes true.
         Singleton<AccountMusicManager>.Instance.SetStoreUnlockSong(notify.RefreshStoreMusics, false);
         InAppManager.Instance.Clear();
		Utility.SafeInvoke(eventBuyEnd);
      }
   }

   /// <summary>
   /// Updates the daily message count, the friend's stamina time and, when present, the reward.
   /// </summary>
   void OnFriendGiftSend( FriendGiftSendNotify notify )
   {
      if (IsSuccessNotify(notify))
      {
         Singleton<AccountManager>.Instance.SetKaKaoMessageSendCount(notify.DaillyMessageCount, notify.DailyRefreshDate);
         // The friend is found by comparing each entry's profile id with the reply's target id.
         Singleton<AccountManager>.Instance.GetKaKaoTotalFriendData.Find(friend => friend.KakaoProfileID == notify.targetProfileID).UpDateStaminTime(notify.GiftSendLastTime);
         if(notify.Reward != null)
            Singleton<AccountManager>.Instance.SetRewardRefresh(notify.Reward);
      }
   }
   /// <summary>
   /// Updates the invite count and the matching friend's last invite time.
   /// </summary>
   void OnFriendInvite( FriendInviteNotify notify )
   {
      if (IsSuccessNotify(notify))
      {
         Singleton<AccountManager>.Instance.SetKakaoInviteCount(notify.InviteCount);
         // List.Find returns null when no friend matches.
         AccountKaKaoUserData userdata = Singleton<AccountManager>.Instance.GetKaKaoTotalFriendData.Find(friend => friend.KakaoProfileID == notify.targetProfileID);
         // A missing friend leaves only the invite count updated.
         if(userdata != null)
            userdata.UpdateInviteTime(notify.InviteLastTime);
      }
   }
   /// <summary>
   /// Replaces the stored friend list with the one the server returns.
   /// </summary>
   void OnFriendListSync(FriendListSyncNotify notify)
   {
      if (IsSuccessNotify(notify))
      {
         Singleton<AccountManager>.Instance.SetKaKaoGameServerFriendlist(notify.FriendList);
      }
   }

   /// <summary>
   /// Updates the daily boast and message counts, the friend's boast time and sets the gift flag.
   /// </summary>
   void OnFriendBoastSend( FriendBoastSendNotify notify )
   {
      if (IsSuccessNotify(notify))
      {
         Singleton<AccountManager>.Instance.SetKakaoBoastCount(notify.DaillyBoastCount, notify.DaillyMessageCount, notify.DailyRefreshDate);
         Singleton<AccountManager>.Instance.GetKaKaoTotalFriendData.Find(friend => friend.KakaoProfileID == notify.targetProfileID).UpDateBoastTime(notify.BoastSendLastTime);
         // Set to true on every successful boast, independent of any count.
         Singleton<AccountGiftManager>.Instance.IsGiftReceived = true;
      }
   }
   void OnFindPresetCharacterInfo( FindPresetCharacterInfoNotify notify )
   {
      if (IsSuccessNotify(notify))
      {
         // Matches by profile id; when no friend matches, the presets are dropped.
         AccountKaKaoUserData friend = Singleton<AccountManager>.Instance.GetKaKaoTotalFriendData.Find(p => p.KakaoProfileID == notify.ProfileID);
         if(friend != null)
            friend.UpdateEquipFriend(notify.CharacterPresets);
      }
   }

   /// <summary>
   /// Applies gold and one schedule entry.
   /// </summary>
   void OnResScheduleReward( ScheduleRewardNotify notify )
   {
      if (IsSuccessNotify(notify))
      {
         Singleton<AccountManager>.Instance.SetGold( notify.RefreshGold );
	 Singleton<AccountScheduleManager>.Instance.RefreshScheduleInfo(notify.RefreshScheduleInfo);
      }
   }
   void OnResAttendanceCheck( AttendanceCheckNotify notify )
   {
      if ( IsSuccessNotify(notify) )
      {
         Singleton<AccountManager>.Instance.SetAttendanceInfo(notify.Attendance);
      }
   }

   /// <summary>
   /// Writes the server's returned profile and push settings back into OptionManager.
   /// </summary>
   void OnRefreshSetting(RefreshSettingNotify notify)
   {
      if (IsSuccessNotify(notify))
      {
         Singleton<OptionManager>.Instance.SetAccountProfileImage(Convert.ToBoolean(notify.RefreshAllowMyInfo));
         Singleton<OptionManager>.Instance.SetPush(Convert.ToBoolean(notify.RefreshAllowNotify));
      }
   }

   void OnCouponRegister(CouponRegisterNotify notify)
   {
      if (IsSuccessNotify(notify))
      {

      }
   }

   /// <summary>
   /// Stores the tutorial step the server confirmed.
   /// </summary>
   void OnRefreshTutorial(RefreshTutorialNotify notify)
   {
      if ( IsSuccessNotify( notify ) )
      {
         Singleton<AccountManager>.Instance.SetTutorialStep( notify.RefreshTutorialStep );
      }
   }

   void OnUserSignOut(UserSignOutNotify notify)
   {
      if (IsSuccessNotify(notify))
      {
      }
   }

   void OnCharacterSoulGacha(CharacterSoulGachaNotify notify)
   {
      if (IsSuccessNotify(notify))
      {
         Singleton<AccountManager>.Instance.SetCash(notify.RefreshCash);
         Singleton<AccountGameCharacterManager>.Instance.RefreshCharacter(notify.RefreshCharacterInfo, true);
      }
      else
      {

      }
   }
	/// <summary>
	/// Applies each reward one at a time when the reply has a reward list.
	/// </summary>
	void OnInducementPopup(InducementPopupNotify notify)
	{
		if(IsSuccessNotify(notify))
		{
			if(notify.Rewards != null)
			{
				for(int i = 0; i < notify.Rewards.Count; ++i)
				{
					Singleton<AccountManager>.Instance.SetRewardRefresh(notify.Rewards[i]);
				}
			}
		}
	}
   /// <summary>
   /// No success check: the server-pushed event count is applied as received.
   /// </summary>
   void OnRefreshEventCount(RefreshEventCountMessage notify)
   {
      Singleton<AccountManager>.Instance.SetEventInfo(notify.RefreshInfo);
   }

   /// <summary>
   /// Applies VIP grade, stamina timers, free gacha counts and showcase play count.
   /// </summary>
   void OnVipReward(VipRewardNotify notify)
   {
      if(IsSuccessNotify(notify))
      {
         Singleton<AccountManager>.Instance.SetVipUpGrade(notify.RefreshVipGrade);
         MonoSingleton<Timer>.Instance.RefreshTime(notify.RefreshCampaignStaRemainSecond, new Timer.STAMINA_DATA(notify.RefreshCampaignSta, Singleton<AccountManager>.Instance.GetMaxSingleStaminaCount, MonoSingleton<XtsDataManager>.Instance.GetSingleStaminaCycleSecond()), Timer.TIME_TYPE.CAMPAIGN_STA);
         MonoSingleton<Timer>.Instance.RefreshTime(notify.RefreshSingleRankingStaRemainSecond, new Timer.STAMINA_DATA(notify.RefreshSingleRankingSta, Singleton<AccountManager>.Instance.GetMaxRankigStaminaCount, MonoSingleton<XtsDataManager>.Instance.GetRankingStaminaCycleSecond()), Timer.TIME_TYPE.RANKING_STA);
         Singleton<AccountManager>.Instance.SetFreeSpecialGachaCountRemainTime(notify.RefreshFreeGachaSpecialCount);
         Singleton<AccountManager>.Instance.SetFreeNormalGachaCountRemainTime(notify.RefreshFreeGachaCount);
         Singleton<AccountShowCaseManager>.Instance.RefreshShowCasePlayCount(notify.RefreshShowcaseSta);
         MonoSingleton<Timer>.Instance.RefreshTime(notify.RefreshShowcaseStaRemainSecond, Timer.TIME_TYPE.SHOWCASE_RESET_REMAIN);
      }
   }
   #endregion

   #region on event
   /// <summary>
   /// Handles the client closing: both references are dropped first, so IsWebSocketPossible is
   /// false from here on and every request shows the socket message until SocketCreate runs again.
   /// </summary>
   void OnClosed(ZenvoNia.Common.BaseNotify notify)
   {
      // The handler is released before the client is closed.
      m_actionHandler.Release();
      m_actionHandler = null;
      if (m_webSocketClient != null)
      {
         m_webSocketClient.Close();
         m_webSocketClient = null;
      }

      // Error code 0 goes straight to the title scene; any other code waits until the player
      // confirms the message box.
      if (notify.ErrorCode == 0)
      {
         //정상 종료
         StartCoroutine(resetGoTitle());
		 // StartCoroutine runs resetGoTitle up to its first yield at once, so popups are closed
		 // before the scene change starts and the rest runs at the end of the frame.
		 SceneManager.Instance.ChangeScene(CommonDefine.Scene.Title);
      }
      else
      {
         // The reset and the scene change run only inside the confirm callback.
         MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(
            Localization.Get("NetError_Closed"),
            () =>
            {
			   StartCoroutine(resetGoTitle());
			   SceneManager.Instance.ChangeScene(CommonDefine.Scene.Title);
            });
      }
   }
   
	/// <summary>
	/// Tears down UI state before returning to the title scene; used by both close paths.
	/// </summary>
	IEnumerator resetGoTitle()
   {
		// All popup panels are closed first.
		UIPopupPanelManager.CloseAll();
		// Waits for the end of the frame before destroying objects.
		yield return new WaitForEndOfFrame();

		// Instance_noneCreate is checked so that a missing singleton is not created only to be
		// destroyed.
		if (MonoSingleton<TutorialManager>.Instance_noneCreate != null)
		{
			GameObject.Destroy(MonoSingleton<TutorialManager>.Instance.gameObject);
		}

		if (MonoSingleton<Mainmenu>.Instance_noneCreate != null)
		{
			// The main menu's next entry state is reset to Invalid before its object is destroyed.
			Mainmenu.SetNextEnterState(Mainmenu.State.Invalid);
			GameObject.Destroy(MonoSingleton<Mainmenu>.Instance.gameObject);
		}

		// The timer singleton is cleared only when it exists.
		if (MonoSingleton<Timer>.Instance_noneCreate != null)
			MonoSingleton<Timer>.Instance.Clear();
	}


      /// <summary>
      /// Must run before Connect and before any request; it assigns a new client and runs
      /// WebSocketInit to build the action handler and wire every event for it.
      /// </summary>
      public void SocketCreate()
   {
      m_webSocketClient = new RWebSocketClient();
      WebSocketInit();
   }

   /// <summary>
   /// Client errors are received with no action here.
   /// </summary>
   void OnError(SuperSocket.ClientEngine.ErrorEventArgs error)
   {
   }

   /// <summary>
   /// Client exceptions are received with no action here.
   /// </summary>
   void OnException(Exception exception)
   {
   }

   /// <summary>
   /// Send and receive timeouts show a message that includes the error code; every other proxy
   /// error shows the socket message. Both return to the Title level with Application.LoadLevel and
   /// do not release the client or handler.
   /// </summary>
   void OnProxyServerError(ZenvoNia.Common.BaseNotify notify)
   {
      if(notify.ErrorCode == (int)RCommon.eErrorType.Proxy_Timeout_Send
        || notify.ErrorCode == (int)RCommon.eErrorType.Proxy_Timeout_Receive)
      {
         MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_Proxy_Timeout", notify.ErrorCode), () => Application.LoadLevel("Title"));
      }
      else
      {
         MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_SocketNull"), () => Application.LoadLevel("Title"));
      }
   }

   /// <summary>
   /// Central handler for failed replies: it builds the message key from the error's enum name and
   /// picks a reaction per code.
   /// </summary>
   void OnGlobalErrorNotifyHandler( BaseNotify notify )
   {
      // The key is "NetError_" plus the enum's name; a code with no eErrorType member formats as
      // its number, so an undefined 99999 gives "NetError_99999".
      string message = Localization.Get( "NetError_" + (eErrorType)notify.ErrorCode, notify.ErrorCode );
      switch ( (eErrorType)notify.ErrorCode )
      {
      // A stamina shortfall offers a store popup instead of a plain message: campaign entry opens
      // the campaign stamina tab, single entry opens the ticket tab.
      case eErrorType.CampaignEnter_Stamina_is_Lack:
         {
            StaminaShopPopup( Localization.Get( "MessageBox_Campaign_Stamina_Head" ), Localization.Get( "MessageBox_Campaign_Stamina_Text" ), true );
         }
         break;
      case eErrorType.SingleEnter_Stamina_is_Lack:
         {
            StaminaShopPopup( Localization.Get( "MessageBox_ScoreRank_Go_Shop_Head" ), Localization.Get( "MessageBox_ScoreRank_Go_Shop_Text" ), false  );
         }
         break;
      case eErrorType.SingleEnter_FreePlay_isLack:
         {
            MonoSingleton<MessageBoxUI>.Instance.OpenShortNotify( Localization.Get( message ) );
         }
         break;
      // This code shows nothing.
      case RCommon.eErrorType.SingleEnter_Is_not_freePlayMusic:
         break;
      case eErrorType.SignoutUser:
         {
            // A signed-out user gets an OK-only box, and confirming it calls the exit routine on
            // KaKaoManager.
            MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessgeBox_withdrawal_Ing_Title"),
                                                              Localization.Get("MessgeBox_withdrawal_Ing_Data"),
                                                              PanelPopupMsgBox.BtnType.Ok,
                                                              () =>
                                                              {
                                                                Singleton<KaKaoManager>.Instance.KaKaoExit();
                                                              });
         }
         break;
	  case eErrorType.PenaltyUser:
	  {
		  // The message is split on '&' and read as a reason, a start tick count and an end tick
		  // count, each tick count turned into a DateTime; a message with no '&' shows the plain
		  // block text.
		  var reson = notify.ErrorMessage.Split('&');
		  if(reson.Length > 1)
		  {
			  // Int64.Parse throws FormatException when the part is not a number.
			  var startTime = new DateTime(Int64.Parse(reson[1]));
			  var endTime = new DateTime(Int64.Parse(reson[2]));
			  MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_Message_Block_Time", reson[0], startTime, endTime),
				  () =>
				  {
					  // Both penalty branches close the socket and return to the title scene once
					  // the player confirms.
					  CloseWebSocketClient(CommonDefine.Scene.Title);
				  });
		  }
		  else
		  {
			  MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_Message_Block"),
				  () =>
				  {
					  CloseWebSocketClient(CommonDefine.Scene.Title);
				  });
		  }
	  }
	  break;
      case eErrorType.CouponRegister_Invalid_Coupon_Code:
         {
            MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("PanelPopupCoupon_ERROR1"));
         }
         break;
      case eErrorType.CouponRegister_Coupons_Are_Valid_Ago:
         {
            MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("PanelPopupCoupon_ERROR3"));
         }
         break;
      // Both already-used coupon types show the same ERROR2 text.
      case eErrorType.CouponRegister_Coupons_Used_Already_TypeA:
         {
            MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("PanelPopupCoupon_ERROR2"));
         }
         break;
      case eErrorType.CouponRegister_Coupons_Used_Already_TypeB:
         {
            MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("PanelPopupCoupon_ERROR2"));
         }
         break;
      case eErrorType.CouponRegister_Coupons_Used_Over:
         {
            MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("PanelPopupCoupon_ERROR4"));
         }
         break;
      case eErrorType.CouponRegister_Coupons_Receive_Already:
         {
            MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox( Localization.Get( "PanelPopupCoupon_ERROR5" ) );
         }
         break;
		// Shown when the chosen challenge day is a later day.
		case eErrorType.DailyChallenge_NextDays:
		{
			MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox( Localization.Get( "MessageBox_DailyChallenge_NextDays" ) );
		}
		break;
      // Any other error shows the looked-up NetError message.
      default:
      {
         MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get(message));
      }
      break;
      }
   }

   /// <summary>
   /// Opens an OK/Cancel box; only OK opens the store panel.
   /// </summary>
   void StaminaShopPopup(string head, string text, bool isCampaign)
   {
      MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(head, text, PanelPopupMsgBox.BtnType.OkCancel,
         () =>
         {
            PanelPopupStore panel = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupStore>("PanelPopupStore");
            // isCampaign picks the campaign stamina tab, otherwise the ticket tab.
            if(isCampaign)
               panel.SetStoreType = CommonDefine.StoreMenuType.CampaignStamina;
            else
               panel.SetStoreType = CommonDefine.StoreMenuType.Ticket;
            UIPopupPanelManager.PlayPopup( panel, true );
         });
   }

   /// <summary>
   /// Same pattern as StaminaShopPopup, opening the store panel on its cash tab.
   /// </summary>
   void CashShopPopup(string head, string text)
   {
      MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(head, text, PanelPopupMsgBox.BtnType.OkCancel,
         () =>
         {
            PanelPopupStore panel = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupStore>("PanelPopupStore");
            panel.SetStoreType = CommonDefine.StoreMenuType.Cash;
            UIPopupPanelManager.PlayPopup(panel, true);
         } );
   }

   /// <summary>
   /// Server log lines are received with no action here.
   /// </summary>
   void OnServerLog(string log)
   {
   }

   void OnSendProtocolBegin(string command)
   {
      // Raised as the client starts sending a command.
      MonoSingleton<PopupUI>.Instance.PlayTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.PACKET);
   }

   void OnSendProtocolEnd(string command, DateTime startTime, DateTime endTime)
   {
      // Lowered when the client reports the command finished; the start and end times are not
      // used.
      MonoSingleton<PopupUI>.Instance.StopTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.PACKET);
   }

   /// <summary>
   /// Sets the flag, shows the alert and then notifies listeners, in that order.
   /// </summary>
   void OnUnHappyNetworkBegin()
   {
      m_isNetworkUnHappyed = true;
      MonoSingleton<MessageBoxUI>.Instance.OpenMessageAlert(Localization.Get("Network_UnhappyBegin"));
      Utility.SafeInvoke<bool>(eventNetworlUnHappyed, true);
   }

   /// <summary>
   /// The mirror of OnUnHappyNetworkBegin, clearing the flag before listeners hear false.
   /// </summary>
   void OnUnHappyNetworkEnd(DateTime startTime, DateTime endTime)
   {
      m_isNetworkUnHappyed = false;
      MonoSingleton<MessageBoxUI>.Instance.OpenMessageAlert(Localization.Get("Network_UnhappyEnd"));
      Utility.SafeInvoke<bool>(eventNetworlUnHappyed, false);
   }

   /// <summary>
   /// Clears overlays that could hide the prompt, drops touch defence so the box can be pressed,
   /// then offers a retry.
   /// </summary>
   void OnSendTimeOutEvent()
   {
      // Finds one notice popup in the scene, if any, and asks it to close.
      PanelPopupNotice popup = UnityEngine.Object.FindObjectOfType<PanelPopupNotice>();
      if (null != popup)
      {
         // DontRequireReceiver means no error is logged when the popup has no OnClose method.
         popup.SendMessage( "OnClose", SendMessageOptions.DontRequireReceiver );
      }

      // The native dialog is hidden too.
      DialogPlugin.instance.Hide();
      // Dropped so the reconnect message box can take input.
      MonoSingleton<PopupUI>.Instance.StopTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.PACKET);
      MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_Reconnect"),
         () =>
         {
            // The client is checked when the player confirms, not when the timeout fired, so a
            // close in between sends the player back to the title scene.
            if (IsWebSocketPossible == false)
            {
               MonoSingleton<PopupUI>.Instance.PlayTouchDefence( PopupUI.TOUCH_DEFENCE_TYPE.PACKET );
               CloseWebSocketClient( CommonDefine.Scene.Title );
            }
            else
            {
               // Resends through the existing client and raises touch defence again until the
               // reply ends it.
               m_webSocketClient.ReSend();
               MonoSingleton<PopupUI>.Instance.PlayTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.PACKET);
            }
         } );
   }


   /// <summary>
   /// Shows a maintenance window and quits the app when the player confirms.
   /// </summary>
   void OnProxyCheckTimeData(ZenvoNia.Client.ProxyCheckTimeData _data)
	{
		// Both times are converted to local time and formatted as two-digit hour and minute, so
		// 9:05 shows as 09:05.
		var stime = string.Format("{0:00}:{1:00}", _data.startTime.ToLocalTime().Hour, _data.startTime.ToLocalTime().Minute);
		var etime = string.Format("{0:00}:{1:00}", _data.endTime.ToLocalTime().Hour, _data.endTime.ToLocalTime().Minute);

		MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_Check_Time", _data.Content, stime, etime), () =>
		{
			Application.Quit();
		});
	}

	/// <summary>
	/// Shows the forced update message; confirming opens the store page and quits.
	/// </summary>
	void OnAppUpdate(string _appUpdate)
	{
		MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_Force_Update"), () =>
		{
			Application.OpenURL("market://details?id=com.example.rhythmgame");
			Application.Quit();
		});
	}

   /// <summary>
   /// Shows the pushed admin notice text as an alert.
   /// </summary>
   void OnewayAdminNotice( AdminNoticeMessage message )
   {
      MonoSingleton<MessageBoxUI>.Instance.OpenMessageAlert( message.Content );
   }
   #endregion

   #region public
   /// <summary>
   /// Public close used by every guard's message box and by the penalty and timeout paths; each
   /// step checks for null, so calling it twice is harmless here.
   /// </summary>
   public void CloseWebSocketClient(CommonDefine.Scene scene)
   {
      // The handler is released only when one exists, then the client is closed and nulled.
      if(m_actionHandler != null)
      {
	      m_actionHandler.Release();
	      m_actionHandler = null;
	  }

      if (m_webSocketClient != null)
      {
         m_webSocketClient.Close();
         m_webSocketClient = null;
      }
      // As in OnClosed, popups close right away and the rest of the reset follows the end of the
      // frame, alongside the scene change.
      StartCoroutine(resetGoTitle());
      SceneManager.Instance.ChangeScene(scene);
   }

   /// <summary>
   /// Success means the error code equals Successed; a null notify throws NullReferenceException on
   /// the member access.
   /// </summary>
   public bool IsSuccessNotify(BaseNotify notify)
   {
      return notify.ErrorCode ==  (int)eErrorType.Successed;
   }
   /// <summary>
   /// Polls the client once per frame until it reports a connection, then calls the callback with
   /// true.
   /// </summary>
   IEnumerator WaitConnectAndEvent(System.Action<bool> eventConnect)
   {
      bool isSuccess;
      // Loops until connected or until the client is gone.
      while (true)
      {
         // If a close nulled the client, the coroutine ends and the callback is never called.
         if (m_webSocketClient == null)
            yield break;
         // The only way out of the loop to the callback, so isSuccess is always true when the
         // callback runs.
         if (m_webSocketClient.IsConnected)
         {
            isSuccess = true;
            break;
         }
         // Yielding null resumes on the next frame.
         yield return null;
      }
      // Called after the loop; reached only through the connected branch.
      Utility.SafeInvoke(eventConnect, isSuccess);
   }
   #endregion


   /// <summary>
   /// Gives a caller its own handler bound to the current client, or null when there is no client.
   /// </summary>
   public RServer_ActionHandler GetSubActionHandler()
   {
      if (IsWebSocketPossible == false)
      {
         return null;
      }
      // A new handler separate from m_actionHandler; the close paths here do not release it.
      RServer_ActionHandler action = new RServer_ActionHandler( m_webSocketClient );
      return action;
   }

   /// <summary>
   /// Always reports Android; sent with Login and PlatformLogin.
   /// </summary>
   eOSType OSType
   {
      get
      {
         return eOSType.Android;
      }
   }
   /// <summary>
   /// Always GooglePlay; sent with PlatformLogin.
   /// </summary>
   string StoreName
   {
      get
      {
         return "GooglePlay";
      }
   }

   /// <summary>
   /// Checks only that a client object exists: one that is still connecting or has lost its
   /// connection still counts, and only a close or the absence of SocketCreate makes this false.
   /// </summary>
   bool IsWebSocketPossible
   {
      get
      {
         if (m_webSocketClient == null)
            return false;
         return true;
      }
   }
   
}
