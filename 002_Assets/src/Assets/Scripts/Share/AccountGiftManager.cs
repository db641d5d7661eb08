/*
 * Keeps the account's gift list and storage list, and replaces each list whole on refresh. It
 * serves filtered views and serial lookups over them, and holds one failed gift together with a
 * received flag.
 */
using RCommon;
using System.Collections.Generic;

public class AccountGiftManager : Singleton<AccountGiftManager> {
	private List<GiftInfo> m_listGift = new List<GiftInfo>();

	private List<GiftInfo> m_listStorage = new List<GiftInfo>();

	private GiftInfo m_failedGift;

	private bool m_GiftReceived;

	public GiftInfo GetFailedGift() {
		return this.m_failedGift;
	}

	/// <summary>
	/// A null gift is ignored. A non-null gift also sets IsGiftReceived, and ClearFailedGift leaves
	/// that flag as it is.
	/// </summary>
	public void RefreshFailedGift(GiftInfo _gift) {
		if (_gift != null) {
			this.m_failedGift = _gift;
			this.IsGiftReceived = true;
		}
	}

	public void ClearFailedGift() {
		this.m_failedGift = null;
	}

	public bool IsGiftReceived {
		get { return this.m_GiftReceived; }

		set { this.m_GiftReceived = value; }
	}

	public void RefreshGiftList(List<GiftInfo> list) {
		this.m_listGift.Clear();
		this.m_listGift.AddRange(list);
	}

	public void RefreshStorageList(List<GiftInfo> storage_list) {
		this.m_listStorage.Clear();
		this.m_listStorage.AddRange(storage_list);
	}

	/// <summary>
	/// FindAll returns a new list, so appending storage entries to the non-friend view leaves
	/// m_listGift untouched. Storage entries never appear in the friend view.
	/// </summary>
	public List<GiftInfo> GetGiftList(bool is_from_friend) {
		List<GiftInfo> list = null;

		if (is_from_friend) {
			list = this.m_listGift.FindAll((GiftInfo r) => { return r.CategoryType == eGiftCategoryType.FriendGift; });
		} else {
			list = this.m_listGift.FindAll((GiftInfo r) => { return r.CategoryType != eGiftCategoryType.FriendGift; });
			list.AddRange(this.m_listStorage);
		}

		return list;
	}

	public GiftInfo GetGiftData(long srl) {
		GiftInfo data = this.m_listGift.Find((GiftInfo r) => { return r.GiftSrl == srl; });

		if (data == null) {
			data = this.m_listStorage.Find((GiftInfo r) => { return r.GiftSrl == srl; });
		}

		return data;
	}
}
