/*
 * Bridges the game to the Kakao native extension: one-time SDK initialisation, friend-list refresh
 * and import, link messages, logout and unregistration. KaKaoFriendAdd rebuilds AccountManager's
 * friend lists from KakaoFriends, and KaKaoFriendGameserverReq calls it before turning app friends
 * into server request entries. Native calls report failures to the static KaKaoError. KaKaoError
 * first hands the error to the callback that KaKaoMessage stored in m_errorCallback, then shows a
 * localized message box for known codes. A successful logout or unregistration ends in ClearAll,
 * which wipes account data and all PlayerPrefs and then closes the websocket with the scene to
 * load.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using CodeStage.AntiCheat.ObscuredTypes;

public class KaKaoManager : Singleton<KaKaoManager>
{
    /// <summary>
    /// Holds the error callback from the latest KaKaoMessage call. KaKaoError invokes it once and
    /// resets it to null, and ClearAll also resets it.
    /// </summary>
    public KakaoResponseHandler.ErrorDelegate m_errorCallback = null;

    /// <summary>
    /// Static, so the guard in KaKaoInit holds for the whole process rather than per instance.
    /// </summary>
    private static bool isKaKaoInit = false;



    /// <summary>
    /// Cast to string and passed, together with SECRET_KEY, to the native Init in KaKaoInit.
    /// </summary>
    public ObscuredString CLIENT_KEY = "KAKAO_KEY 할당";
    private ObscuredString SECRET_KEY = "KAKAO_KEY 할당";
    /// 카카오 친구 DB에 등록해준다
    public void KaKaoFriendAdd()
    {
        // Both caches are cleared before the friends check, so when KakaoFriends has no friends
        // the lists end up empty rather than stale.
        Singleton<AccountManager>.Instance.ClearKakaoList();
        MonoSingleton<ResourceManager>.Instance.ClearProfileCache();

        if (!KakaoFriends.Instance.hasFriends())
            return;

        List<KakaoFriends.Friend> appFriends = new List<KakaoFriends.Friend>();

        appFriends = KakaoFriends.Instance.appFriends;

        // App friends go into both the total list and the app-friend list, with the final
        // constructor flag set to true.
        for (int i = 0; i < appFriends.Count; i++)
        {
            AccountKaKaoUserData data = new AccountKaKaoUserData(appFriends[i].userid, appFriends[i].nickname, appFriends[i].profileImageUrl,
                                                                 appFriends[i].supportedDevice, appFriends[i].messageBlocked, true);
            Singleton<AccountManager>.Instance.SetKaKaoTotalFriendData(data);
            Singleton<AccountManager>.Instance.SetKaKaoAppFriendData(data);
        }

        List<KakaoFriends.Friend> friends = new List<KakaoFriends.Friend>();

        friends = KakaoFriends.Instance.friends;

        // Non-app friends go into the total list and the friend list with the flag false. The
        // total list therefore holds app friends first, then the rest.
        for (int i = 0; i < friends.Count; i++)
        {
            AccountKaKaoUserData data = new AccountKaKaoUserData(friends[i].userid, friends[i].nickname, friends[i].profileImageUrl,
                                                                 friends[i].supportedDevice, friends[i].messageBlocked, false);
            Singleton<AccountManager>.Instance.SetKaKaoTotalFriendData(data);
            Singleton<AccountManager>.Instance.SetKaKaoFriend(data);
        }

        // Restarts the KakaoFriendRefresh timer only after a full rebuild; the early return above
        // leaves it untouched.
        MonoSingleton<Timer>.Instance.ResetRemainTime(Timer.TIME_TYPE_REMAIN.KakaoFriendRefresh);
    }

    /// 카카오톡 메시지 보내기(스테미나 보내기, 초대하기, 자랑하기)
    public static void KaKaoMessage(CommonDefine.KaKaoType kakaoType, string uid, KakaoResponseHandler.CompleteDelegate callback, KakaoResponseHandler.ErrorDelegate error_callback, params string[] data)
    {
        //에러 콜백 미리 저장해준다.
        if (Singleton<KaKaoManager>.Instance_noneCreate != null)
        {
            // The native calls below receive KaKaoError rather than error_callback, so the
            // caller's handler is reached only through this field. When the instance check fails,
            // error_callback is never called.
            Singleton<KaKaoManager>.Instance_noneCreate.m_errorCallback = error_callback;
        }

        // Callers must pass data[0] for every type and also data[1] for Boast; a shorter array
        // throws IndexOutOfRangeException. None sends nothing.
        switch (kakaoType)
        {
            case CommonDefine.KaKaoType.None:
                break;
            case CommonDefine.KaKaoType.Friend://스테미나 호출 message
                string template_id = MonoSingleton<XtsDataManager>.Instance.GetGameConfigKaKaoStaminaMessageID().ToString();
                Dictionary<string, string> templateArgs = new Dictionary<string, string>();
                templateArgs.Add("sender_name", data[0]);

                // Stamina messages pass null as the image path, while invite and boast pass
                // Application.temporaryCachePath.
                KakaoNativeExtension.Instance.SendLinkMessage(template_id, uid, null, "itemid=01&count=1", templateArgs, callback, KaKaoError);
                break;
            case CommonDefine.KaKaoType.InviteFriend://초대 message
                string template_id_invite = MonoSingleton<XtsDataManager>.Instance.GetGameConfigKaKaoInviteMessageID().ToString();
                string path_inviteImg = Application.temporaryCachePath;
                Dictionary<string, string> templateArgs2 = new Dictionary<string, string>();
                templateArgs2.Add("sender_name", data[0]);

                KakaoNativeExtension.Instance.SendLinkMessage(template_id_invite, uid, path_inviteImg, "itemid=01&count=1", templateArgs2, callback, KaKaoError);
                break;
            case CommonDefine.KaKaoType.Boast://점수 자랑 message
                string template_id_score = MonoSingleton<XtsDataManager>.Instance.GetGameConfigKaKaoScoreMessageID().ToString();
                string boastImage = Application.temporaryCachePath;
                Dictionary<string, string> templateArgs3 = new Dictionary<string, string>();

                // The boast template fills sender_nick, plus tag1 from data[1], instead of the
                // sender_name key the other two templates use.
                templateArgs3.Add("sender_nick", data[0]);
                templateArgs3.Add("tag1", data[1]);
                KakaoNativeExtension.Instance.SendLinkMessage(template_id_score, uid, boastImage, "itemid=01&count=1", templateArgs3, callback, KaKaoError);
                break;
        }
    }
    /// 카카오톡 에러처리
    public static void KaKaoError(string status, string message)
    {
        // The stored callback runs before any message box and is then cleared, so a later error
        // from another request cannot reach it.
        if (Singleton<KaKaoManager>.Instance_noneCreate != null && Singleton<KaKaoManager>.Instance_noneCreate.m_errorCallback != null)
        {
            Singleton<KaKaoManager>.Instance_noneCreate.m_errorCallback(status, message);
            Singleton<KaKaoManager>.Instance_noneCreate.m_errorCallback = null;
        }

        // status must be a numeric string, because Convert.ToInt32 throws FormatException
        // otherwise. Codes not matched below show no message box.
        int err = Convert.ToInt32(status);
        CommonDefine.KaKaoErrorType errorType = (CommonDefine.KaKaoErrorType)err;

        switch (errorType)
        {
            // Both addressee errors share one localized message.
            case CommonDefine.KaKaoErrorType.addresseeInviteBlock:
            case CommonDefine.KaKaoErrorType.addresseeKaKaoMessage:
                MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox( Localization.Get("MessageBox_Head_KaKaoError"),
                                                                     Localization.Get("MessageBox_Data_KaKaoError_addresseeInvateBlock"),
                                                                     PanelPopupMsgBox.BtnType.Ok );
                break;
            case CommonDefine.KaKaoErrorType.GameInvatequarterOver:
                MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox( Localization.Get("MessageBox_Head_KaKaoError"),
                                                                     Localization.Get("MessageBox_Data_KaKaoError_GameInvatequarterOver"),
                                                                     PanelPopupMsgBox.BtnType.Ok );
                break;
            case CommonDefine.KaKaoErrorType.MessageInvatequarterOver:
                MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox( Localization.Get("MessageBox_Head_KaKaoError"),
                                                                     Localization.Get("MessageBox_Data_KaKaoError_MessageInvatequarterOver"),
                                                                     PanelPopupMsgBox.BtnType.Ok );
                break;
            case CommonDefine.KaKaoErrorType.sameUserMessageInvatequarterOver:
                MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox( Localization.Get("MessageBox_Head_KaKaoError"),
                                                                     Localization.Get("MessageBox_Data_KaKaoError_sameUserMessageInvatequarterOver"),
                                                                     PanelPopupMsgBox.BtnType.Ok );
                break;
        }
    }
    /// 카카오 친구 Data 갱신(카카오톡 친구 목록 갱신)
    public void RefreshKaKaoFriendData(KakaoResponseHandler.CompleteDelegate callback)
    {
        // This only fetches the friend list natively; copying the result into AccountManager is
        // done by KaKaoFriendAdd.
        KakaoNativeExtension.Instance.Friends(callback, KaKaoError);
    }
    /// 카카오 게임서버에게 던질 용도로 데이터 변환
    public List<RCommon.FriendListInfo> KaKaoFriendGameserverReq()
    {
        // Rebuilds the AccountManager lists first, so the request reflects KakaoFriends at call
        // time.
        KaKaoFriendAdd();

        List<RCommon.FriendListInfo> friendReq = new List<RCommon.FriendListInfo>();

        List<AccountKaKaoUserData> appFriendsData = Singleton<AccountManager>.Instance.GetKaKaoAppFriendData;

        for (int i = 0; i < appFriendsData.Count; i++)
        {
            RCommon.FriendListInfo info = new RCommon.FriendListInfo();
            info.ProfileID = appFriendsData[i].KakaoProfileID;
            // Turns the bool into 1 or 0: a friend with IsMessageBlock true is sent with
            // StaminaOnOff 1.
            info.StaminaOnOff = Convert.ToInt32(appFriendsData[i].IsMessageBlock);
            friendReq.Add(info);
        }

        return friendReq;
    }
    /// 카카오톡 로그아웃
    public void KaKaoLogOut()
    {
        // On success, OnKakaoLogout clears all data and returns to the Title scene.
        KakaoNativeExtension.Instance.Logout(OnKakaoLogout, KaKaoError);
    }
    /// 카카오톡 탈퇴
    public void KaKaoExit()
    {
        // On success, OnKakaoExit clears all data and goes to the Initialize scene.
        KakaoNativeExtension.Instance.Unregister(OnKakaoExit, KaKaoError);
    }
    /// 계정 데이터 초기화(로그아웃이나 탈퇴시에)
    public void ClearAll(CommonDefine.Scene move_scene, bool save_g2p = false)
    {
        //에러 콜백 초기화
        m_errorCallback = null;

        // Read before ClearData, so the guest profile ID can still be saved below when save_g2p is
        // true.
        string guestAccount = Singleton<AccountManager>.Instance.ProfileID;

        // local 데이터 초기화
        Singleton<AccountManager>.Instance.ClearData();
        MonoSingleton<ResourceManager>.Instance.ClearProfile();

        //myPrefs 삭제
        PlayerPrefs.DeleteAll();

        // These two keys are written after PlayerPrefs.DeleteAll, so they are the only LocalData
        // values this method leaves in place.
        if (save_g2p)
        {
            Singleton<LocalData>.Instance.SaveBool(LocalData.DataType.GuestToProfileExcute, save_g2p);
            Singleton<LocalData>.Instance.SaveString(LocalData.DataType.GuestToProfileID, guestAccount);
        }

        // websocket 강제 종료
        MonoSingleton<RWebSocketClientManager>.Instance.CloseWebSocketClient(move_scene);
    }
    /// 카카오톡 로그아웃시 Callback 함수
    void OnKakaoLogout()
    {
        ClearAll(CommonDefine.Scene.Title);
    }
    /// 카카오톡 탈퇴시 Callback 함수
    void OnKakaoExit()
    {
        ClearAll(CommonDefine.Scene.Initialize);
    }
    /// 카카오 초기화
    public void KaKaoInit()
    {
        // The flag is set before Init, so repeated calls do nothing even while initialisation is
        // pending. This class never resets it.
        if (!isKaKaoInit)
        {
            isKaKaoInit = true;
            KakaoNativeExtension.Instance.Init((string)CLIENT_KEY, (string)SECRET_KEY, onInitComplete, onTokens);
        }
    }
    /// 카카오 초기화
    void onInitComplete()
    {
        // Once init completes, authorization is requested; onAuthorized does nothing with the
        // result.
        KakaoNativeExtension.Instance.Authorized(onAuthorized);
    }
    /// 카카오 토큰 해제시
    void onTokens()
    {
        KakaoNativeExtension.hasValidTokenCache();
    }
    /// 카카오 권한을 받았는지
    void onAuthorized(bool _authorized)
    {
    }


}
