/*
 * Runs a chain of popups one after another when a menu state is entered. SetMode fills a queue
 * with the popup kinds for that state, and NextOpenPopup takes one kind and runs its check. Each
 * check either shows a panel whose close or out callback calls NextOpenPopup again, or calls
 * NextOpenPopup directly when its condition fails. When the queue is empty, the hot-deal out hook
 * is cleared and eventOpenPopupEnd fires to tell the caller the chain is done. The caller starts
 * the chain by calling NextOpenPopup after SetMode.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using BaseCommon;

public class OpenPopupManager : Singleton<OpenPopupManager> {

    /// <summary>
    /// Kinds still to run in the current chain; SetMode replaces it and AddPopUp appends to it.
    /// </summary>
    private Queue<popupType> m_queuePopup = new Queue<popupType>();
    /// <summary>
    /// Stage handed to HotDeal. It is cast to HotDeal.OpenStage, so its numeric values (Main 0,
    /// Campaign 1, SingleMode 2) must line up with that enum.
    /// </summary>
    private HotDealType m_HotDealOpenType;
    /// <summary>
    /// Raised when the queue runs out or a None entry is dequeued.
    /// </summary>
    public System.Action eventOpenPopupEnd;
    private BaseStore m_baseStore;

    public enum HotDealType : int 
    {
        Main,
        Campaign,
        SingleMode
    }

    public enum popupType 
    {
        /// <summary>
        /// When dequeued, None ends the chain even if other kinds remain queued behind it.
        /// </summary>
        None = -1 , 
        LevelUP,
        FaillGift,
        Daily,
        Review,
        HotDeal ,
        FaceBook,
        Friendlist
    }


    /// <summary>
    /// Clears the queue first, so a new state never inherits leftovers. The order inside each case
    /// is the order the popups appear. A state with no case leaves the queue empty, and the first
    /// NextOpenPopup then ends the chain at once. HotDeal entries set m_HotDealOpenType just before
    /// they are queued, because CheckHotdealPopup reads it later.
    /// </summary>
    public void SetMode(Mainmenu.State state)
    {
        Clear();
        switch (state)
        {
            case Mainmenu.State.Invalid:
                m_queuePopup.Enqueue(popupType.LevelUP);
                m_queuePopup.Enqueue(popupType.Daily);
                m_queuePopup.Enqueue(popupType.Review);
                break;

            case Mainmenu.State.Main:
                m_queuePopup.Enqueue(popupType.LevelUP);
                m_queuePopup.Enqueue(popupType.FaillGift);
                m_queuePopup.Enqueue(popupType.Daily);
                m_queuePopup.Enqueue(popupType.Review);
				// The friend list and hot deal join the Main chain only once TutorialStep is at
				// least 7. Below that, Main runs level-up, failed gift, daily, review and the
				// FaceBook check.
				if(AccountManager.Instance.TutorialStep >= 7){
					m_queuePopup.Enqueue(popupType.Friendlist);
                	m_HotDealOpenType = HotDealType.Main;
                	m_queuePopup.Enqueue(popupType.HotDeal);
				}
                m_queuePopup.Enqueue(popupType.FaceBook);
                break;

            case Mainmenu.State.CampaignMode:
                m_queuePopup.Enqueue(popupType.LevelUP);
                m_queuePopup.Enqueue(popupType.FaillGift);
                m_queuePopup.Enqueue(popupType.Daily);
                m_queuePopup.Enqueue(popupType.Review);
                m_HotDealOpenType = HotDealType.Campaign;
                m_queuePopup.Enqueue(popupType.HotDeal);
                break;
            

            case Mainmenu.State.SingleRankingMode:
                m_queuePopup.Enqueue(popupType.LevelUP);
                m_queuePopup.Enqueue(popupType.Review);
                m_HotDealOpenType = HotDealType.SingleMode;
                m_queuePopup.Enqueue(popupType.HotDeal);
                break;

            case Mainmenu.State.DailyChallengeModeTeam:
                m_queuePopup.Enqueue(popupType.LevelUP);
                m_queuePopup.Enqueue(popupType.Review);
                break;
               
            case Mainmenu.State.CampaignModeRestart:
                m_queuePopup.Enqueue(popupType.LevelUP);
                m_queuePopup.Enqueue(popupType.FaillGift);
                m_queuePopup.Enqueue(popupType.Review);
                break;

		    case Mainmenu.State.SingleRankingModeRestart:
			    m_queuePopup.Enqueue(popupType.LevelUP);
                m_queuePopup.Enqueue(popupType.Review);
			    break;

		    case Mainmenu.State.DailyChallengeModeRestart:
                m_queuePopup.Enqueue(popupType.LevelUP);
                m_queuePopup.Enqueue(popupType.Review);
			    break;

            case Mainmenu.State.CampaignItemSearch:
                m_queuePopup.Enqueue(popupType.LevelUP);
                m_queuePopup.Enqueue(popupType.FaillGift);
                m_queuePopup.Enqueue(popupType.Daily);
                m_queuePopup.Enqueue(popupType.Review);
                break;

            case Mainmenu.State.CampaignCharacterGacha:
                m_queuePopup.Enqueue(popupType.LevelUP);
                m_queuePopup.Enqueue(popupType.Review);
                break;

            case Mainmenu.State.ResultFaillCharacterInfo:
                m_queuePopup.Enqueue(popupType.FaillGift);
                m_queuePopup.Enqueue(popupType.Daily);
                break;
             case Mainmenu.State.ShowCaseMode:
                m_queuePopup.Enqueue(popupType.LevelUP);
                m_queuePopup.Enqueue(popupType.Review);
                break;
        }
    }

    /// <summary>
    /// Appends to the end of the current chain.
    /// </summary>
    public void AddPopUp(popupType popuptype)
    {
        m_queuePopup.Enqueue(popuptype);
    }

    public void Clear() {
        if (m_queuePopup.Count > 0) {
            m_queuePopup.Clear();
        }
    }

    /// <summary>
    /// Each call advances exactly one step. Example for Main after the tutorial: the order is
    /// LevelUP, FaillGift, Daily, Review, Friendlist, HotDeal, FaceBook. If only the daily popup
    /// applies, every other check calls straight back, and that one panel shows before
    /// eventOpenPopupEnd.
    /// </summary>
    public void NextOpenPopup() {
        if(m_queuePopup.Count > 0){
            popupType type = m_queuePopup.Dequeue();
            switch(type){
                 case popupType.None:
                    HotDeal.Instance.eventHotDealOut = null;
                    Utility.SafeInvoke(eventOpenPopupEnd);
                 break;

                case popupType.LevelUP:
                    CheckLevelUpPopup();
                break;

                case popupType.FaillGift:
                    CheckFailedGift();
                break;

                case popupType.Daily:
                    CheckDailyPopup();
                break;

                case popupType.Review:
                    ReviewPopupCheck();
                break;

                case popupType.HotDeal:
                    CheckHotdealPopup();
                break;

                case popupType.FaceBook:
                    FaceBookPopupCheck();
                break;
				case popupType.Friendlist:
					CheckFriendlist();
				break;
           }
        }else{
            // Clearing eventHotDealOut here stops a later hot-deal close from calling
            // NextOpenPopup on a finished chain.
            HotDeal.Instance.eventHotDealOut = null;
            Utility.SafeInvoke(eventOpenPopupEnd);
        }
    }


    /// <summary>
    /// Both paths end in NextOpenPopup: directly, or through OnEventLvupEnd when the level-up panel
    /// goes out.
    /// </summary>
    void CheckLevelUpPopup()
    {
        if (AccountManager.Instance.IsOpenPossibleLevelUpPopup)
        {          
            var panel= PopupUI.Instance.GetPanel("PanelPopupLvUp");
            panel.eventOut = OnEventLvupEnd;
            UIPopupPanelManager.PlayPopup(panel);
        }else{
            NextOpenPopup();
        }
    }

    /// <summary>
    /// The tour unlock notice shows only when the level equals TourModeUnlockUserLevel exactly and
    /// the flag is still false. The flag is saved first, so the notice appears once, and its Ok
    /// continues the chain.
    /// </summary>
    private void OnEventLvupEnd() {
        if (AccountManager.Instance.Level == XtsDataManager.Instance.GetGameConfigValueInt("TourModeUnlockUserLevel") &&
            LocalData.Instance.LoadBool( LocalData.DataType.TourUnlockPopup ) == false)
        {
            LocalData.Instance.SaveBool(LocalData.DataType.TourUnlockPopup, true);
            MessageBoxUI.Instance.OpenMessageBox(Localization.Get("UnlockTourMode"), NextOpenPopup);
        }else{
            NextOpenPopup();
        }
    }

    /// <summary>
    /// The gift is cleared right after its panel is queued, so the same failed gift is not shown in
    /// later chains. Closing the panel continues the chain.
    /// </summary>
    void CheckFailedGift()
    {
        var GiftInfo = AccountGiftManager.Instance.GetFailedGift();
        if (GiftInfo != null)
        {
            var panelPopupMsgGift = PopupUI.Instance.GetPanel<PanelPopupMsgGiftInfo>("PanelPopupMsgGiftInfoResult");
            panelPopupMsgGift.SetData(GiftInfo);
            panelPopupMsgGift.eventClose = NextOpenPopup;
            UIPopupPanelManager.PlayPopup(panelPopupMsgGift,true);
            AccountGiftManager.Instance.ClearFailedGift();
        }
        else
        {
            NextOpenPopup();
        }
    }

    /// <summary>
    /// The daily data is saved before the popup shows, and CheckDailyShowable decides whether it
    /// shows again. ShowDailyPopup displays only when IsReward is true, so on this path
    /// play_gain_ani is always true whenever a panel appears.
    /// </summary>
    void CheckDailyPopup()
    {
        if(LocalData.Instance.CheckDailyShowable()) {
            HotDeal.Instance.HotDealConditionRemove();
            RCommon.AttendanceInfo info = AccountManager.Instance.GetAttendaneData();
            if (info != null) {
                LocalData.Instance.SaveDailyData();
                ShowDailyPopup(info.IsReward);
            } else {
                NextOpenPopup();
            }

        }else{
            NextOpenPopup();
        }
    }

    /// <summary>
    /// ReviewComplete is saved before asking, so the prompt appears once whatever the answer. Both
    /// buttons continue the chain, and Ok first opens a market link.
    /// </summary>
    void ReviewPopupCheck() {
        if (LocalData.Instance.LoadBool(LocalData.DataType.ReviewComplete, false) == false && AccountManager.Instance.Level >= CommonDefine.review_check_level) {
            LocalData.Instance.SaveBool(LocalData.DataType.ReviewComplete , true);
            MessageBoxUI.Instance.OpenMessageBox(Localization.Get("ReviewPopup_Title"),
                 Localization.Get("ReviewPopup_Text")
                , PanelPopupMsgBox.BtnType.OkCancel, delegate()
                {
                     Application.OpenURL("market://details?id=com.example.rhythmgame");
                     NextOpenPopup();
                }
                , delegate() {
                     NextOpenPopup();
                }
            );
        }else{
            NextOpenPopup();
        }
    }

    /// <summary>
    /// Skips the hot deal below hotdeal_min_level. Otherwise HotDeal takes over, and its
    /// eventHotDealOut callback resumes the chain; NextOpenPopup clears that callback again when
    /// the chain ends.
    /// </summary>
    void CheckHotdealPopup() {
        if (AccountManager.Instance.Level < CommonDefine.hotdeal_min_level) {
            NextOpenPopup();
            return;
        }
        HotDeal.Instance.eventHotDealOut = NextOpenPopup;
        HotDeal.Instance.CheckHotDeal((HotDeal.OpenStage)m_HotDealOpenType);
    }

    /// <summary>
    /// Skipped below facebook_check_level or once FaceBookOpen is set. After that
    /// FaceBookOpenStageCount decides: with a threshold of 3, counts 1 and 2 skip, while 0 and 3 or
    /// more show the panel.
    /// </summary>
    void FaceBookPopupCheck() {
        if (AccountManager.Instance.Level < CommonDefine.facebook_check_level || LocalData.Instance.LoadBool(LocalData.DataType.FaceBookOpen, false)) {
            NextOpenPopup();
            return;
        }

        int count = LocalData.Instance.LoadInt(LocalData.DataType.FaceBookOpenStageCount, 0);

        if (count < CommonDefine.facebook_check_play_count && count != 0) {
            NextOpenPopup();
            return;
        } 
 
        PanelPopupMsgFacebook panel = PopupUI.Instance.GetPanel<PanelPopupMsgFacebook>("PanelPopupMsgFacebook");
        // Confirming the reward opens a message box whose Ok continues the chain; closing the
        // panel continues it directly.
        panel.evnetRewardOk = FaceBookRewardOK;
        panel.eventFaceBookClose = OnNextOpenPopup;
        UIPopupPanelManager.PlayPopup(panel);

    }

    void FaceBookRewardOK() {
        MessageBoxUI.Instance.OpenMessageBox(Localization.Get("PanelPopupFaceBook_Reward"), OnNextOpenPopup);
    }
	
	/// <summary>
	/// Runs only when the invite popup config is above zero and the login mode is ProfileMode, and
	/// then only when CheckFriendShowable passes. The showing is saved before the panel opens.
	/// </summary>
	void CheckFriendlist(){
		if(XtsDataManager.Instance.GetGameConfigUseInvitePopup() > 0 && AccountManager.Instance.GameMode == RCommon.eLoginMode.ProfileMode){
			if(LocalData.Instance.CheckFriendShowable()) {
	            LocalData.Instance.SaveFriendOpenDailyData();
	            OpenKaKaoFriendPopup();
	        }else{
	            NextOpenPopup();
	        }
		}else{
			NextOpenPopup();
		}
	}
	
	void OpenKaKaoFriendPopup()
    {
        PanelPopupFriend panel = PopupUI.Instance.GetPanel<PanelPopupFriend>("PanelPopupFriend");
        panel.SetTapData = PanelPopupFriend.TabType.InviteFriend;
        panel.eventOut = NextOpenPopup;
        UIPopupPanelManager.PlayPopup(panel);
    }
	
    /// <summary>
    /// Public wrapper so the chain step can be handed out as a callback.
    /// </summary>
    public void OnNextOpenPopup() 
    {
        NextOpenPopup();
    }

    /// <summary>
    /// The Month and quiescence attendance types use the First panel, and every other type uses the
    /// Repeat panel. When there is no reward the chain continues without a panel.
    /// </summary>
    public void ShowDailyPopup(bool play_gain_ani) {
        var attendance_info = AccountManager.Instance.GetAttendaneData();
        if (attendance_info != null)
        {
            if(attendance_info.IsReward)
            {
                PanelPopupDailyReward dailypopup;
                if (attendance_info.AttendanceType == (int)PanelPopupDailyReward.RewardType.Month || attendance_info.AttendanceType == (int)PanelPopupDailyReward.RewardType.quiescence)
                {
                    dailypopup = PopupUI.Instance.GetPanel<PanelPopupDailyReward>("PanelPopupDailyRewardFirst");
                }
                else
                {
                    dailypopup = PopupUI.Instance.GetPanel<PanelPopupDailyReward>("PanelPopupDailyRewardRepeat");
                }

                dailypopup.SetData((PanelPopupDailyReward.RewardType)attendance_info.AttendanceType, attendance_info.AttendanceRewardStep, attendance_info.AttendanceStackCount, play_gain_ani);
                dailypopup.eventOut = NextOpenPopup;
                UIPopupPanelManager.PlayPopup(dailypopup);
                if (play_gain_ani == true)
                {
                    // Marked only when the gain animation plays.
                    AccountGiftManager.Instance.IsGiftReceived = true;
                }
            }
            else
            {
                NextOpenPopup();
            }
        }
    }

    /// <summary>
    /// Reopens the daily panel from a button. It makes the same panel choice as ShowDailyPopup but
    /// shows regardless of IsReward and without the gain animation. No eventOut is set, so it is
    /// not part of the chain.
    /// </summary>
    public void BtnDailyPopup() {
        var attendance_info = AccountManager.Instance.GetAttendaneData();
        if (attendance_info != null)
        {
            PanelPopupDailyReward dailypopup;
            if (attendance_info.AttendanceType == (int)PanelPopupDailyReward.RewardType.Month || attendance_info.AttendanceType == (int)PanelPopupDailyReward.RewardType.quiescence)
            {
                dailypopup = PopupUI.Instance.GetPanel<PanelPopupDailyReward>("PanelPopupDailyRewardFirst");
            }
            else
            {
                dailypopup = PopupUI.Instance.GetPanel<PanelPopupDailyReward>("PanelPopupDailyRewardRepeat");
            }

            dailypopup.SetData((PanelPopupDailyReward.RewardType)attendance_info.AttendanceType, attendance_info.AttendanceRewardStep, attendance_info.AttendanceStackCount, false);
            
            UIPopupPanelManager.PlayPopup(dailypopup);
        }
    }
}
