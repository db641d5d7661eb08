/*
 * Shows the single-mode ranking with a score tab and a point tab, plus buttons for the top-three
 * list, the reward info and closing. Awake wires all five buttons to one click handler. OnIn
 * subscribes to the server's score and point rank notifications and opens on the score tab. A tab
 * shows the cached list from the ranking manager when that list is already initialized; otherwise
 * it sends a request, and the matching notification handler fills the scroll once the reply
 * arrives. A timer event keeps the reset countdown label current while the object is enabled.
 */
using UnityEngine;

public class PanelPopupRankListSingle : UIPopupPanel
{
    public UIObjectRankingScroll scrRank = null;

    public UIObjectDifficultTab ScoreRank, PointRank;

    public GameObject btnTop3 = null;
    public GameObject btnInfo = null;
    public GameObject btnClose = null;

    public UILabel     labelRemainTime = null;

    void Awake()
    {
        // Registered in Awake, which Unity runs once per component, so the handlers are not
        // stacked across repeated opens.
        UIEventListener.Get(ScoreRank.gameObject).onClick += OnClickFuction;
        UIEventListener.Get(PointRank.gameObject).onClick += OnClickFuction;
        UIEventListener.Get(btnTop3).onClick += OnClickFuction;
        UIEventListener.Get(btnInfo).onClick += OnClickFuction;
        UIEventListener.Get(btnClose).onClick += OnClickFuction;

    }

    void OnEnable()
    {
        Timer.eventUpdateTime += UpdateTime;
    }

    void OnDisable()
    {
        Timer.eventUpdateTime -= UpdateTime;
    }
    
    protected override void OnIn(bool isFirstCall)
    {
        ActionHandlerObject.AddEvent_SingleScoreRank(OnSingleScoreRankNotify);
        ActionHandlerObject.AddEvent_SinglePointRank(OnSinglePointRankNotify);

        // Every open starts on the score tab, which also loads or requests its data.
        OnClickFuction(ScoreRank.gameObject);

        UpdateTime();
    }

    void OnClickFuction(GameObject obj)
    {
        if (obj == ScoreRank.gameObject)
        {
            ScoreRank.SelectObject();
            PointRank.UnSelectObject();

            // The first visit asks the server; later visits reuse the cached list without a new
            // request.
            if(!Singleton<AccountRankingManager>.Instance.IsInitSingleScoreRanking)
            {
                MonoSingleton<RWebSocketClientManager>.Instance.Request_SingleScoreRank();
            }
            else
            {
                scrRank.SetData(Singleton<AccountRankingManager>.Instance.GetSingleScoreRankingUserList());
            }
        }
        else if (obj == PointRank.gameObject)
        {
            ScoreRank.UnSelectObject();
            PointRank.SelectObject();

            if (!Singleton<AccountRankingManager>.Instance.IsInitSinglePointRanking)
            {
                MonoSingleton<RWebSocketClientManager>.Instance.Request_SinglePointRank();
            }
            else
            {
                scrRank.SetData(Singleton<AccountRankingManager>.Instance.GetSinglePointRankingUserList());
            }
        }
        else if (obj == btnTop3)
        {
            // Logs the screen view before opening the top-three popup.
            MonoSingleton<GoogleAnalyticsV3>.Instance.LogScreen("SINGLE_RANKING_TOP3_LIST_SHOW");
            PanelPopupSingleRankTop3 panel = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupSingleRankTop3>("PanelPopupSingleRankTop3");
            UIPopupPanelManager.PlayPopup(panel);
        }
        else if (obj == btnInfo)
        {
            PanelPopupSingleRankRewardInfo panel = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupSingleRankRewardInfo>("PanelPopupSingleRankRewardInfo");
            // The reward info panel is filled before it is shown.
            panel.SetData();
            UIPopupPanelManager.PlayPopup(panel);
        }
        else if (obj == btnClose)
        {
            Out();
        }
    }

    void OnSingleScoreRankNotify(RCommon.SingleScoreRankNotify notify)
    {
        // A failed notification leaves the current list on screen.
        if (MonoSingleton<RWebSocketClientManager>.Instance.IsSuccessNotify(notify))
        {
            scrRank.SetData(Singleton<AccountRankingManager>.Instance.GetSingleScoreRankingUserList());
        }
    }

    void OnSinglePointRankNotify(RCommon.SinglePointRankNotify notify)
    {
        if (MonoSingleton<RWebSocketClientManager>.Instance.IsSuccessNotify(notify))
        {
            scrRank.SetData(Singleton<AccountRankingManager>.Instance.GetSinglePointRankingUserList());
        }
    }

    void UpdateTime()
    {
        if(labelRemainTime != null)
        {
            // Works like the league list's countdown but reads the single ranking reset timer.
            labelRemainTime.text = Localization.Get("TIME_LEFT", MonoSingleton<Timer>.Instance.ConvertTime(Timer.TIME_TYPE.SINGLERANK_RESET_REMAIN));
        }
    }
}
