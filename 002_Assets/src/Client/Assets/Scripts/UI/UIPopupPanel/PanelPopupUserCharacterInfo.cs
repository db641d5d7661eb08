/*
 * Popup showing another user's name, level, profile photo, league icon and characters. One SetData
 * overload takes a ranking entry, a level and character presets; the other takes a user-data
 * object holding an equipped-character list. Both fill character slots up to the smaller of the
 * two counts. Both request the photo through ResourceManager with SetPhoto as the callback, and
 * use the default thumbnail when there is no photo to load. Closing runs Clear.
 */
using System.Collections.Generic;
using UnityEngine;

public class PanelPopupUserCharacterInfo : UIPopupPanel
{
    public List<UIObjectSlotFriendCharacter> objObjectMyRoomChar;


    // Components ---------------------------------------------------------------
    public UILabel labelFriendName;
    public UILabel labelFriendLv;
    public UITexture textureFriendImage;
    public UISprite sprLeagueBuff;

    private string m_urlImage;
    public UnityEngine.GameObject btnClose;

    // Unity Functions ----------------------------------------------------------
    void Awake()
    {
        UIEventListener.Get(btnClose).onClick = OnClickFunction;

    }
    // Public Functions ---------------------------------------------------------
    public void SetData(RankingItemData data, int level, List<RCommon.CharacterPresetInfo> presstinfo)
    {
        // Presets beyond the slot list are ignored. Slots past the preset count keep their earlier
        // contents until Clear resets them on close.
        for (int i = 0; i < presstinfo.Count; i++)
        {
            if (i < objObjectMyRoomChar.Count)
            {
                objObjectMyRoomChar[i].SetData(presstinfo[i]);
            }
        }

        if (labelFriendName != null)
        {
            // The real name and photo are shown only to a friend, when AllowInfo is above zero, or
            // for the player's own profile. Everyone else sees a localized placeholder name and
            // the default thumbnail.
            if (data.isFriend || data.AllowInfo > 0 || data.profileId == Singleton<AccountManager>.Instance.ProfileID)
            {
                labelFriendName.text = data.name;
            }
            else
            {
                labelFriendName.text = Localization.Get("AllowInfo_Active_NAME");
            }
        }

        labelFriendLv.text = Localization.Get("NumberLevel", level);
                
        if (textureFriendImage != null)
        {
            if (!string.IsNullOrEmpty(data.profileUrl) && (data.isFriend || data.AllowInfo > 0 || data.profileId == Singleton<AccountManager>.Instance.ProfileID))
            {                
                MonoSingleton<ResourceManager>.Instance.GetProfiledPhoto(data.profileUrl, SetPhoto);
            }
            else
            {
                textureFriendImage.mainTexture = MonoSingleton<ResourceManager>.Instance.GetDefaultCharacterThumbnail();
            }
        }

        // leagueIndex is used directly as an index into LEAGUE_ICON_NAMES, so it must fall within
        // that array.
        if (sprLeagueBuff != null)
            sprLeagueBuff.spriteName = CommonDefine.LEAGUE_ICON_NAMES[data.leagueIndex];
    }

    public void SetData(AccountKaKaoUserData kakaouserData)
	{
        for (int i = 0; i < kakaouserData.GetlistEquipCharacter.Count; i++)
		{
            if (i < objObjectMyRoomChar.Count)
			{
                objObjectMyRoomChar[i].SetData(kakaouserData.GetlistEquipCharacter[i]);
            }
        }

        labelFriendName.text = kakaouserData.GetNickName;
        // This source has no level, so the level label is emptied.
        labelFriendLv.text = string.Empty;

        if (!string.IsNullOrEmpty(kakaouserData.GetImageUrl))
        {
            // Stores the URL so Clear can cancel the request if the popup closes before the photo
            // arrives.
            m_urlImage = kakaouserData.GetImageUrl;
            MonoSingleton<ResourceManager>.Instance.GetProfiledPhoto(m_urlImage, SetPhoto);
        }
        else
		{
            // 기본 이미지.
            textureFriendImage.mainTexture = MonoSingleton<ResourceManager>.Instance.GetDefaultCharacterThumbnail();
        }
    }
    // Private Functions --------------------------------------------------------
    void SetPhoto(Texture2D texture)
    {
        // A null texture leaves the current image as it was.
        if (texture != null)
        {
            textureFriendImage.mainTexture = texture;
        }
    }

    void Clear()
    {
        for (int i = 0; i < objObjectMyRoomChar.Count; i++)
        {
            objObjectMyRoomChar[i].Clear();
        }

        // Cancels only when a URL was stored, then empties it so a later Clear does not cancel it
        // again.
        if (string.IsNullOrEmpty(m_urlImage) == false)
        {
            MonoSingleton<ResourceManager>.Instance.CancelReserve(m_urlImage, SetPhoto);
            m_urlImage = string.Empty;
        }
    }

    protected override void OnOut()
    {
        Clear();
    }

    private void OnClickFunction(GameObject go)
    {
        if(go == btnClose)
        {
            Out();
        }
    }
}
