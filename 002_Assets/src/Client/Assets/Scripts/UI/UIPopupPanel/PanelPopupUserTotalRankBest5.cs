/*
 * Popup showing a ranked user's profile and their five best weekly song scores. SetData keeps a
 * clone of the ranking entry, fills the name, score, photo and league icon, and clears the song
 * rows. It then registers two packet handlers and requests that profile's weekly top. The reply
 * sets the level and fills the rows. Tapping a row's detail requests that song's squad, and a
 * successful reply opens the character-info popup with the stored entry and level.
 */
using System.Collections.Generic;
using UnityEngine;

public class PanelPopupUserTotalRankBest5 : UIPopupPanel
{

    public UnityEngine.GameObject btnClose;
    public UITexture textureUser;
    public UILabel labelNick;
    public UILabel labelLevel;
    public UILabel labelScore;
    public UISprite sprLeagueBuff;

    public UIObjectTopSongItem[] listSongItem;

    /// <summary>
    /// Set by SetData. Its profileId is given to each row, and it is handed to the character-info
    /// popup.
    /// </summary>
    private RankingItemData currentData;
    /// <summary>
    /// Filled only by the weekly-top reply and stays 0 until that reply arrives.
    /// </summary>
    private int level;
    private List<RCommon.SingleMusicTopInfo> ScoreWeeklyTop5 = new List<RCommon.SingleMusicTopInfo>();


    void OnEnable()
    {
        // Detail handlers are attached on enable and removed on disable, so rows on a hidden popup
        // trigger no requests.
        for (int i = 0; i < listSongItem.Length; i++)
        {
            listSongItem[i].eventDetail += OnClickDetail;
        }
    }

    void OnDisable()
    {
        for (int i = 0; i < listSongItem.Length; i++)
        {
            listSongItem[i].eventDetail -= OnClickDetail;
        }
    }

    public void SetData(RankingItemData _info)
    {
        currentData = _info.Clone();
        if (labelNick != null)
        {
            labelNick.text = _info.name;
        }

        if (labelNick != null)
        {
            // Uses the same rule as the photo: the real name appears for a friend, when AllowInfo
            // is above zero, or for the player's own profile.
            if (_info.isFriend || _info.AllowInfo > 0 || _info.profileId == Singleton<AccountManager>.Instance.ProfileID)
            {
                labelNick.text = _info.name;
            }
            else
            {
                labelNick.text = Localization.Get("AllowInfo_Active_NAME");
            }
        }

        if (labelScore != null)
        {
            labelScore.text = Localization.Get("Number", _info.score);
        }

        if (textureUser != null)
        {
            if (!string.IsNullOrEmpty(_info.profileUrl) && (_info.isFriend || _info.AllowInfo > 0 || _info.profileId == Singleton<AccountManager>.Instance.ProfileID))
            {
                MonoSingleton<ResourceManager>.Instance.GetProfiledPhoto(_info.profileUrl, SetPhoto);
            }
            else
            {
                textureUser.mainTexture = MonoSingleton<ResourceManager>.Instance.GetDefaultCharacterThumbnail();
            }
        }

        if (sprLeagueBuff != null)
            sprLeagueBuff.spriteName = CommonDefine.LEAGUE_ICON_NAMES[_info.leagueIndex];

        // Clears the rows before the request so the previous user's songs are not shown while
        // waiting.
        SongListClear();

        ActionHandlerObject.AddEvent_SingleScoreWeeklyTop(OnSingleScoreWeeklyTop);        
        ActionHandlerObject.AddEvent_SingleScoreTopSquad(OnSingleScoreTopSquad);        
        // The handlers are registered before the request is sent, so they are in place when the
        // reply comes.
        MonoSingleton<RWebSocketClientManager>.Instance.Request_SingleWeeklyTop(_info.profileId);
    }

    void SetPhoto(Texture2D texture)
    {
        textureUser.mainTexture = texture;
    }

    void Awake()
    {
        if(btnClose != null)
        {
            UIEventListener.Get(btnClose).onClick = OnClickFunction;
        }        
    }

    void SongListClear()
    {
        for (int i = 0; i < listSongItem.Length; i++)
        {
            listSongItem[i].Clear();
        }
    }

    void SongListSetting()
    {
        for (int i = 0; i < listSongItem.Length; i++)
        {
            // Rows past the number of results stay cleared; with three results, rows 3 and 4 stay
            // empty.
            if (ScoreWeeklyTop5.Count > i)
            {
                listSongItem[i].SetData(currentData.profileId, ScoreWeeklyTop5[i]);
            }
        }
    }
    void OnClickFunction(UnityEngine.GameObject obj)
    {
        if(btnClose == obj)
        {
            Out();
        }
    }


    void OnClickDetail(string _profileId, int _musicKey)
    {        
        MonoSingleton<RWebSocketClientManager>.Instance.Request_SingleScoreTopSquad(_profileId, _musicKey);
    }
    
    #region 패킷 리시브 함수

    void OnSingleScoreTopSquad(RCommon.SingleScoreTopSquadNotify notify)
    {
        if (MonoSingleton<RWebSocketClientManager>.Instance.IsSuccessNotify(notify))
        {
            PanelPopupUserCharacterInfo panel = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupUserCharacterInfo>("PanelPopupUserCharacterInfo");
            // level comes from the earlier weekly-top reply.
            panel.SetData(currentData, level, notify.CharacterPresets);
            UIPopupPanelManager.PlayPopup(panel);
        }
    }

    // 사용자 최고 5개의 Score
    void OnSingleScoreWeeklyTop(RCommon.SingleScoreWeeklyTopNotify notify)
    {
        if (MonoSingleton<RWebSocketClientManager>.Instance.IsSuccessNotify(notify))
        {
            level = notify.Level;
            labelLevel.text = Localization.Get("NumberLevel", level);
            ScoreWeeklyTop5 = notify.ScoreWeeklyTop5;

            // A null list leaves the rows as SetData cleared them.
            if (ScoreWeeklyTop5 != null)
            {
                SongListClear();
                SongListSetting();
            }
        }
    }

    #endregion

}
