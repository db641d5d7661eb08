/*
 * Friend-interaction message popup. Callers set the type, the friend uid or user data, and the
 * reward flag through write-only setters. OnIn then hides all buttons, finds the friend record,
 * fills in the name and photo, and uses the type to pick the message texts and either the centered
 * OK button alone or the OK and close pair. The photo arrives through an asynchronous callback,
 * which OnOut cancels while clearing the friend record. btnOk passes the friend and the type to
 * eventResultOk; the other buttons close the panel and may raise eventReward.
 */
using UnityEngine;
using System;

public class PanelPopupMsgBoxMessageKko : UIPopupPanel
{
    [SerializeField]
    public GameObject btnOk;

    [SerializeField]
    public GameObject btnCenterOk;

    [SerializeField]
    public GameObject btnClose;


    [SerializeField]
    public UILabel labelFriendName;

    [SerializeField]
    public UITexture textureImage;

    [SerializeField]
    public UILabel labelTextMsg1;
    [SerializeField]
    public UILabel labelTextMsg2;

    [SerializeField]
    public UILabel labelBottomTextDataTitle;
    [SerializeField]
    public UILabel labelBottomTextData;

   
    public Action<AccountKaKaoUserData, CommonDefine.KaKaoType> eventResultOk;

    public Action eventReward;


    private CommonDefine.KaKaoType m_kakaoType;


    /// <summary>
    /// Used only when no user data was set directly; SetData then looks up the friend whose
    /// KakaoProfileID matches it.
    /// </summary>
    private string m_uid;

    /// <summary>
    /// Read only in the FriendSuccess case, where it adds the reward line.
    /// </summary>
    private bool m_Reward;

    /// <summary>
    /// Clear sets this to null, so each showing either receives it again through SetKaKaoUserData
    /// or finds it from m_uid.
    /// </summary>
    private AccountKaKaoUserData m_kakaoUserData;

    void Awake()
    {
        UIEventListener.Get(btnOk).onClick = OnClickFunction;
        UIEventListener.Get(btnCenterOk).onClick = OnClickFunction;
        UIEventListener.Get(btnClose).onClick = OnClickFunction;
    }

    protected override void OnIn(bool isFirstCall)
    {
        SetData();
    }



    void SetData()
    {
        // Buttons are hidden first so each case below turns on only the ones it needs.
        Init();
        if (m_kakaoUserData == null)
        {
            // Stays null if no entry in the total friend data matches m_uid.
            m_kakaoUserData = Singleton<AccountManager>.Instance.GetKaKaoTotalFriendData.Find(p => p.KakaoProfileID == m_uid);
        }

        string m_FriendNickName = string.Empty;


        if (m_kakaoUserData != null)
        {
            m_FriendNickName = m_kakaoUserData.GetNickName;

            // If a record exists but its nickname is empty, labelFriendName keeps its old text;
            // the no-record branch writes the empty string instead.
            if (!string.IsNullOrEmpty(m_FriendNickName))
            {
                labelFriendName.text = m_FriendNickName;
            }

            if (!string.IsNullOrEmpty(m_kakaoUserData.GetImageUrl))
            {
                // The photo loads asynchronously into SetPohoto, and until then textureImage keeps
                // its previous texture.
                MonoSingleton<ResourceManager>.Instance.GetProfiledPhoto(m_kakaoUserData.GetImageUrl, SetPohoto);
            }
            else
            {
                textureImage.mainTexture = MonoSingleton<ResourceManager>.Instance.GetDefaultCharacterThumbnail();
            }
        }
        else
        {
            labelFriendName.text = m_FriendNickName;
            textureImage.mainTexture = MonoSingleton<ResourceManager>.Instance.GetDefaultCharacterThumbnail();
        }

        labelBottomTextDataTitle.text = Localization.Get("PanelPopupMsgBoxMessageKko_bttom_Title");
        labelBottomTextData.text = Localization.Get("PanelPopupMsgBoxMessageKko_bttom_Data");

        // None, Success, FriendSuccess, InvateFriendSuccess and BoastSuccess show only
        // btnCenterOk. Friend, InviteFriend and Boast show btnClose and btnOk, and these are the
        // only cases in which eventResultOk can be raised.
        switch (m_kakaoType)
        {
            case CommonDefine.KaKaoType.None:
                labelTextMsg1.text = Localization.Get("MessageBox_Data_KaKao", m_FriendNickName);
                btnCenterOk.SetActive(true);
                break;

            case CommonDefine.KaKaoType.Success:
                labelTextMsg1.text = Localization.Get("PanelPopupMsgBoxMessageKko_Msg_Success", m_FriendNickName);
                btnCenterOk.SetActive(true);
                break;

            case CommonDefine.KaKaoType.Friend:
                labelTextMsg1.text = Localization.Get("PanelPopupMsgBoxMessageKko_Msg_Stamina", m_FriendNickName);
                labelTextMsg2.text = string.Empty;
                btnClose.SetActive(true);
                btnOk.SetActive(true);
                break;

            case CommonDefine.KaKaoType.FriendSuccess:  
                labelTextMsg1.text = Localization.Get("PanelPopupMsgBoxMessageKko_Msg_Stamina_Success", m_FriendNickName);

                if (m_Reward)
                {
                    labelTextMsg2.text = Localization.Get("PanelPopupMsgBoxMessageKko_Msg_Stamina_Reward");
                }
                else
                {
                    labelTextMsg2.text = string.Empty;
                }
                btnCenterOk.SetActive(true);
                break;

            case CommonDefine.KaKaoType.InviteFriend:

                labelTextMsg1.text = Localization.Get("PanelPopupMsgBoxMessageKko_Msg_Invate", m_FriendNickName);
                labelTextMsg2.text = string.Empty;
                btnClose.SetActive(true);
                btnOk.SetActive(true);
                break;

            case CommonDefine.KaKaoType.InvateFriendSuccess:
                labelTextMsg1.text = Localization.Get("PanelPopupMsgBoxMessageKko_Msg_Invate_Success", m_FriendNickName);
                btnCenterOk.SetActive(true);
                break;

            case CommonDefine.KaKaoType.Boast:
                labelTextMsg1.text = Localization.Get("PanelPopupMsgBoxMessageKko_Msg_Boast", m_FriendNickName);
                labelTextMsg2.text = string.Empty;
                btnClose.SetActive(true);
                btnOk.SetActive(true);
                break;

            case CommonDefine.KaKaoType.BoastSuccess:


                 labelTextMsg1.text = Localization.Get("PanelPopupMsgBoxMessageKko_Msg_Boast_Success", m_FriendNickName);

                // KakaoBoastCount is the lookup key into the share gift table, so the reward text
                // follows the current boast count.
                int boastRate = Singleton<AccountManager>.Instance.KakaoBoastCount;

                BaseCommon.BaseFriends_Share_Gift baseFriendsShareGift = MonoSingleton<XtsDataManager>.Instance.GetFriendShareGift(boastRate);

                if (baseFriendsShareGift != null)
                {        
                    CommonDefine.RewardType type = (CommonDefine.RewardType)baseFriendsShareGift.ShareRewardType;

                    // Cash, Gold and HonorPoint fill the reward line with a localized reward name
                    // and ShareRewardNum; the character and skill point types leave it empty.
                    switch (type)
                    {
                        case CommonDefine.RewardType.Cash:
                            labelTextMsg2.text = Localization.Get("PanelPopupMsgBoxMessageKko_Msg_Boast_Reward_Data", Localization.Get("ActRewardCash"), baseFriendsShareGift.ShareRewardNum);
                            break;
                        case CommonDefine.RewardType.Gold:
                            labelTextMsg2.text = Localization.Get("PanelPopupMsgBoxMessageKko_Msg_Boast_Reward_Data", Localization.Get("ActRewardGameMoney"), baseFriendsShareGift.ShareRewardNum);
                            break;
                        case CommonDefine.RewardType.HonorPoint:
                            labelTextMsg2.text = Localization.Get("PanelPopupMsgBoxMessageKko_Msg_Boast_Reward_Data", Localization.Get("ActRewardGameHonor"), baseFriendsShareGift.ShareRewardNum);
                            break;
                        case CommonDefine.RewardType.GameCharacterSoul:
                            labelTextMsg2.text = string.Empty;
                            break;
                        case CommonDefine.RewardType.GameCharacterItem:
                            labelTextMsg2.text = string.Empty;
                            break;
                        case CommonDefine.RewardType.SkillPoint:
                            labelTextMsg2.text = string.Empty;
                            break;
                    }
                }
                else
                {
                    labelTextMsg2.text = string.Empty;
                }

                btnCenterOk.SetActive(true);
                break;
        }
    }

    /// <summary>
    /// A null texture is ignored, which keeps the default or previous image.
    /// </summary>
    void SetPohoto(Texture2D texture)
    {
        if (texture != null)
        {
            textureImage.mainTexture = texture;
        }
    }

    void Init()
    {
        btnCenterOk.SetActive(false);
        btnClose.SetActive(false);
        btnOk.SetActive(false);
    }

    protected override void OnOut()
    {
       Clear();
    }

    void Clear()
    {
        // Withdraws the reserved photo callback for this friend's image URL before the record is
        // dropped.
        if (m_kakaoUserData != null)
        {
            MonoSingleton<ResourceManager>.Instance.CancelReserve(m_kakaoUserData.GetImageUrl, SetPohoto);
            m_kakaoUserData = null;
        }
    }

    void OnClickFunction(GameObject go)
    {
        if (btnOk == go)
        {
            // Passes the friend record as it was found, which is null if the uid lookup failed.
            Utility.SafeInvoke(eventResultOk, m_kakaoUserData, m_kakaoType);
            Out();
        }
        else if (btnCenterOk == go || btnClose)
        {
            Out();
            if (Singleton<AccountManager>.Instance.IsInviteReward)
            {
                Utility.SafeInvoke(eventReward);
            }
        }
    }

    /// <summary>
    /// These setters are write-only and are read in OnIn, so they must be set before the panel is
    /// brought in.
    /// </summary>
    public CommonDefine.KaKaoType SetKaKaoType { set { m_kakaoType = value; } }

    public string SetKaKaoUid { set { m_uid = value; } }

    public bool SetReward { set { m_Reward = value; } }

    public AccountKaKaoUserData SetKaKaoUserData { set { m_kakaoUserData = value; } }


}
