/*
 * Holds one social-friend profile: an emoji-filtered nickname cut to 8 characters plus "..", an
 * image URL, flags, and timestamps for stamina, boast and invite sends. UpdateFriendData fills the
 * game-server fields from a FriendListInfo. The EndTime properties measure each stored time
 * against DateTime.Now. UpdateEquipFriend swaps the equipped-character preset list as a whole.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class AccountKaKaoUserData {
	private string m_kakaoViewid;
	private string m_NickName;
	private string m_ImageUrl;
	private string m_countryIso;
	private bool m_SupportedDevice;
	private bool m_messageBlocked;
	private bool m_appFriend;
	private int m_boastSedRemainTime;
	private int m_StaminaRemainTime;
	private int m_lastStage;
	private bool m_isGameServerDB;

	private DateTime m_remainInvateTime;
	private DateTime m_remainStaminTime;
	private DateTime m_remainBoastTime;
	private DateTime m_campaignStageClearTime;
	private int m_LastLogInDay;
	private int m_MaxNickName = 8;

	private List<RCommon.CharacterPresetInfo> m_listEquipCharacter = new List<RCommon.CharacterPresetInfo>();

	public AccountKaKaoUserData(string userid, string nickName, string profileImageUrl, string countryIso, bool messageBlocked) {
		this.m_kakaoViewid = userid;
		this.m_NickName = EmojiFilter.FilterEmoji(nickName);
		if (!string.IsNullOrEmpty(this.m_NickName)) {
			// Example: a 10-character name becomes its first 8 characters followed by "..", 10
			// characters in all. Names of 8 or fewer characters stay as they are.
			if (this.m_NickName.Length > m_MaxNickName) {
				this.m_NickName = this.m_NickName.Substring(0, m_MaxNickName);
				this.m_NickName = this.m_NickName.Insert(m_MaxNickName, "..");
			}
		}

		this.m_ImageUrl = profileImageUrl;
		this.m_countryIso = countryIso;
		this.m_messageBlocked = messageBlocked;
	}

	/// <summary>
	/// This overload records device support and app-friend status and leaves the country ISO unset.
	/// The other constructor leaves those two flags false.
	/// </summary>
	public AccountKaKaoUserData(string userid, string nickName, string profileImageUrl, bool IsSupportedDevice, bool messageBlocked, bool appFriend) {
		this.m_kakaoViewid = userid;
		this.m_NickName = EmojiFilter.FilterEmoji(nickName);
		if (!string.IsNullOrEmpty(this.m_NickName)) {
			if (this.m_NickName.Length > m_MaxNickName) {
				this.m_NickName = this.m_NickName.Substring(0, m_MaxNickName);
				this.m_NickName = this.m_NickName.Insert(m_MaxNickName, "..");
			}
		}
		this.m_ImageUrl = profileImageUrl;
		this.m_SupportedDevice = IsSupportedDevice;
		this.m_messageBlocked = messageBlocked;
		this.m_appFriend = appFriend;
	}

	public string KakaoProfileID {
		get { return this.m_kakaoViewid; }
	}

	public string GetNickName {
		get { return this.m_NickName; }
	}

	public string GetImageUrl {
		get { return this.m_ImageUrl; }
	}

	public bool IsMessageBlock {
		get { return this.m_messageBlocked; }

		set { this.m_messageBlocked = value; }
	}

	public bool IsSupportedDevice {
		get { return this.m_SupportedDevice; }
	}

	public bool IsAppFriend {
		get { return this.m_appFriend; }
	}

	public int GetLastStage {
		get { return this.m_lastStage; }
	}

	public int GetBoastRemainTime {
		get { return this.m_boastSedRemainTime; }
	}

	public int GetStaminaRemainTime {
		get { return this.m_StaminaRemainTime; }
	}

	/// <summary>
	/// Positive once the stored time has passed and negative while it lies ahead. BoastEndTime and
	/// InvateEndTime behave the same way.
	/// </summary>
	public TimeSpan StaminaEndTime {
		get { return DateTime.Now - this.m_remainStaminTime; }
	}

	public TimeSpan BoastEndTime {
		get { return DateTime.Now - this.m_remainBoastTime; }
	}

	public TimeSpan InvateEndTime {
		get { return DateTime.Now - this.m_remainInvateTime; }
	}

	public DateTime GetCampaignClearTime {
		get { return this.m_campaignStageClearTime; }
	}

	public int lastLogInDay {
		get { return this.m_LastLogInDay; }
	}

	public List<RCommon.CharacterPresetInfo> GetlistEquipCharacter {
		get { return this.m_listEquipCharacter; }
	}

	public bool IsGameServerDBchack {
		get { return this.m_isGameServerDB; }
	}

	private string GetCountryIso {
		get { return this.m_countryIso; }
	}

	public void UpDateStaminTime(int remainTime) {
		this.m_remainStaminTime = Utility.FromUtcTime(remainTime);
	}

	public void UpDateBoastTime(int remainTime) {
		this.m_remainBoastTime = Utility.FromUtcTime(remainTime);
	}

	public void UpdateInviteTime(int remainTime) {
		this.m_remainInvateTime = Utility.FromUtcTime(remainTime);
	}

	/// <summary>
	/// A time of 0 or less gives the default of 10 days. Otherwise the signed day difference is
	/// truncated toward zero before Abs, so a login 3.5 days ago gives -3 and then 3.
	/// </summary>
	public void UpDateLoginTime(int time) {
		int day = 10;
		if (time > 0) {
			DateTime lastLoginDateTime = Utility.FromUtcTime(time);
			day = (int) (lastLoginDateTime - DateTime.Now).TotalDays;
		}

		this.m_LastLogInDay = Mathf.Abs(day);
	}

	public void UpDateCampaignStageTime(int time) {
		this.m_campaignStageClearTime = Utility.FromUtcTime(time);
	}

	public void SetLastStage(int stage) {
		this.m_lastStage = stage;
	}

	public void UpdateFriendData(RCommon.FriendListInfo frienListInfo) {
		// A positive UID marks the friend as having a game-server record.
		this.m_isGameServerDB = frienListInfo.UID > 0 ? true : false;
		this.m_lastStage = frienListInfo.CampaignStep;
		this.m_messageBlocked = Convert.ToBoolean(frienListInfo.StaminaOnOff);
		this.UpDateLoginTime(frienListInfo.LastLoginTime);
		this.m_remainStaminTime = Utility.FromUtcTime(frienListInfo.GiftSendLastTime);
		this.m_remainInvateTime = Utility.FromUtcTime(frienListInfo.InviteLastTime);
		this.m_remainBoastTime = Utility.FromUtcTime(frienListInfo.BoastSendLastTime);
		// Unlike the other timestamps, the campaign clear time is the current local time plus
		// CampaignClearTime seconds, not a value from Utility.FromUtcTime.
		this.m_campaignStageClearTime = DateTime.Now.AddSeconds(frienListInfo.CampaignClearTime);
	}

	public void UpdateEquipFriend(List<RCommon.CharacterPresetInfo> listcharacterPresetInfo) {
		// The previous list is emptied before the reference is replaced, so a caller still holding
		// the old list from GetlistEquipCharacter sees it become empty. The new list is stored
		// without copying.
		this.m_listEquipCharacter.Clear();
		this.m_listEquipCharacter = listcharacterPresetInfo;
	}
}
