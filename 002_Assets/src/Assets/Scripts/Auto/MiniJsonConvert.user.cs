/*
 * Converts a set of request and notify message objects to and from the nested Dictionary<string,
 * object> trees that a MiniJson-style encoder writes and a parser returns, with one
 * Serialize_/Deserialize_ pair per message type. Each pair first hands the object to the base
 * converter in ZenvoNia.Common.MiniJsonConvert (BaseRequest or BaseNotify) with the same
 * dictionary, then writes or reads its own keys, so base and own fields share one flat key space.
 * Serializers fill a dictionary the caller supplies, and deserializers fill an object the caller
 * supplies. Deserializers touch only fields whose key is present and non-null, so an absent key
 * keeps whatever value the object already had. Numbers are read back through System.Convert, which
 * accepts whichever numeric type the parser produced.
 */
using ZenvoNia.Common;
using System.Collections.Generic;

namespace RCommon
{
	public partial class MiniJsonConvert
	{
		/// <summary>
		/// Writes the base notify keys, then RefreshItemInfo as a nested dictionary. A null data
		/// leaves json untouched. A null RefreshItemInfo leaves the key out rather than writing
		/// null, and the deserializer treats that the same as a missing key.
		/// </summary>
		public static void Serialize_ItemCreateTempNotify(ItemCreateTempNotify data, ref Dictionary<string, object> json)
		{
			if(data == null)
			{
				return;
			}

			// BaseNotify
			{
				// The as cast yields null when data is not a BaseNotify, so the base keys are
				// skipped instead of throwing.
				BaseNotify subData = data as BaseNotify;
				if(subData != null)
				{
					// Base keys go in before the message's own keys. The indexer assigns, so an
					// own key with the same name as a base key would overwrite it.
					ZenvoNia.Common.MiniJsonConvert.Serialize_BaseNotify(subData, ref json);
				}
			}
			// RefreshItemInfo
			if(data.RefreshItemInfo != null)
			{
				// A fresh child dictionary keeps the nested object's keys apart from the parent's.
				// Serialize_ItemInfo fills it, and it is then stored under the single
				// RefreshItemInfo key.
				System.Collections.Generic.Dictionary<string, object> _jsonRefreshItemInfo = new System.Collections.Generic.Dictionary<string, object>();
				Serialize_ItemInfo(data.RefreshItemInfo, ref _jsonRefreshItemInfo);
				json["RefreshItemInfo"] = _jsonRefreshItemInfo;
			}
		}

		/// <summary>
		/// data must already point at an instance, because this method fills it and never allocates
		/// it. json must be non-null, since ContainsKey is called on it.
		/// </summary>
		public static void Deserialize_ItemCreateTempNotify(ref ItemCreateTempNotify data, Dictionary<string, object> json)
		{
			// BaseNotify
			{
				BaseNotify subData = data as BaseNotify;
				if(subData != null)
				{
					// subData is a local copy of the reference. Passing it by ref lets the base
					// converter change fields on the shared object, but a reassignment inside that
					// converter would not reach data.
					ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref subData, json);
				}
			}

			// RefreshItemInfo
			if(json.ContainsKey("RefreshItemInfo") && json["RefreshItemInfo"] != null)            {
				// The direct cast throws InvalidCastException if the parser put anything other
				// than a Dictionary<string, object> here, such as a list or a string.
				System.Collections.Generic.Dictionary<string, object> _jsonRefreshItemInfo = (System.Collections.Generic.Dictionary<string, object>)json["RefreshItemInfo"];
				// A new ItemInfo replaces any existing one, so old fields that are absent from the
				// JSON are lost rather than merged. Because it is passed by ref, RefreshItemInfo
				// is a field and not a property.
				data.RefreshItemInfo = new ItemInfo();
				Deserialize_ItemInfo(ref data.RefreshItemInfo, _jsonRefreshItemInfo);
			}
		}

		/// <summary>
		/// Subject and Content are written only when non-null. Users is copied element by element
		/// into a List&lt;object&gt;, so each long is boxed the way a parser's generic list holds
		/// values.
		/// </summary>
		public static void Serialize_PushApiTempRequest(PushApiTempRequest data, ref Dictionary<string, object> json)
		{
			if(data == null)
			{
				return;
			}

			// BaseRequest
			{
				BaseRequest subData = data as BaseRequest;
				if(subData != null)
				{
					ZenvoNia.Common.MiniJsonConvert.Serialize_BaseRequest(subData, ref json);
				}
			}
			// Subject
			if(data.Subject != null)
			{
				json["Subject"] = data.Subject;
			}
			// Content
			if(data.Content != null)
			{
				json["Content"] = data.Content;
			}
			// Users
			if(data.Users != null)
			{
				System.Collections.Generic.List<object> _jsonUsers = new System.Collections.Generic.List<object>();
				// Element order is kept. An empty Users list still writes the key with an empty
				// list, whereas a null list writes no key at all.
				foreach(long _tempUsers in data.Users)
				{
					_jsonUsers.Add(_tempUsers);
				}
				json["Users"] = _jsonUsers;
			}
		}

		/// <summary>
		/// Reads Subject, Content and Users only when the key is present and its value is not null.
		/// A key holding JSON null leaves the field as it was.
		/// </summary>
		public static void Deserialize_PushApiTempRequest(ref PushApiTempRequest data, Dictionary<string, object> json)
		{
			// BaseRequest
			{
				BaseRequest subData = data as BaseRequest;
				if(subData != null)
				{
					ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref subData, json);
				}
			}

			// Subject
			if(json.ContainsKey("Subject") && json["Subject"] != null)            {
				// This is a reference cast, not a conversion: a numeric value under Subject throws
				// InvalidCastException instead of becoming text.
				data.Subject = ((string)json["Subject"]);
			}

			// Content
			if(json.ContainsKey("Content") && json["Content"] != null)            {
				data.Content = ((string)json["Content"]);
			}

			// Users
			if(json.ContainsKey("Users") && json["Users"] != null)            {
				System.Collections.Generic.List<object> _jsonUsers = (System.Collections.Generic.List<object>)json["Users"];
				// The list is rebuilt from scratch, so any earlier Users list is replaced rather
				// than appended to.
				data.Users = new System.Collections.Generic.List<long>();
				foreach(var _tempUsers in _jsonUsers)
				{
					// Convert.ToInt64 accepts whatever numeric type the parser boxed. For example,
					// 42L stays 42, a double 42.0 becomes 42, and a double 2.5 rounds to the even
					// neighbour 2. A null element becomes 0, and a non-numeric string throws
					// FormatException.
					data.Users.Add(System.Convert.ToInt64(_tempUsers));
				}
			}
		}

		/// <summary>
		/// There are no keys of its own, so the output is exactly the BaseNotify keys. A null data
		/// writes nothing.
		/// </summary>
		public static void Serialize_PushApiTempNotify(PushApiTempNotify data, ref Dictionary<string, object> json)
		{
			if(data == null)
			{
				return;
			}

			// BaseNotify
			{
				BaseNotify subData = data as BaseNotify;
				if(subData != null)
				{
					ZenvoNia.Common.MiniJsonConvert.Serialize_BaseNotify(subData, ref json);
				}
			}
		}

		/// <summary>
		/// Restores only what Deserialize_BaseNotify reads; any other keys in json are ignored.
		/// </summary>
		public static void Deserialize_PushApiTempNotify(ref PushApiTempNotify data, Dictionary<string, object> json)
		{
			// BaseNotify
			{
				BaseNotify subData = data as BaseNotify;
				if(subData != null)
				{
					ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref subData, json);
				}
			}
		}

		/// <summary>
		/// Carries only base fields, here those of BaseRequest, so the JSON shape is decided
		/// entirely by the base converter.
		/// </summary>
		public static void Serialize_UserLevelUpTempRequest(UserLevelUpTempRequest data, ref Dictionary<string, object> json)
		{
			if(data == null)
			{
				return;
			}

			// BaseRequest
			{
				BaseRequest subData = data as BaseRequest;
				if(subData != null)
				{
					ZenvoNia.Common.MiniJsonConvert.Serialize_BaseRequest(subData, ref json);
				}
			}
		}

		/// <summary>
		/// Passes json straight to the BaseRequest reader and reads nothing else.
		/// </summary>
		public static void Deserialize_UserLevelUpTempRequest(ref UserLevelUpTempRequest data, Dictionary<string, object> json)
		{
			// BaseRequest
			{
				BaseRequest subData = data as BaseRequest;
				if(subData != null)
				{
					ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref subData, json);
				}
			}
		}

		public static void Serialize_UserLevelUpTempNotify(UserLevelUpTempNotify data, ref Dictionary<string, object> json)
		{
			if(data == null)
			{
				return;
			}

			// BaseNotify
			{
				BaseNotify subData = data as BaseNotify;
				if(subData != null)
				{
					ZenvoNia.Common.MiniJsonConvert.Serialize_BaseNotify(subData, ref json);
				}
			}
			// RefreshLevel and RefreshExp are written with no null check, so both keys are always
			// present in the output, even when their values are zero.
			json["RefreshLevel"] = data.RefreshLevel;
			json["RefreshExp"] = data.RefreshExp;
		}

		public static void Deserialize_UserLevelUpTempNotify(ref UserLevelUpTempNotify data, Dictionary<string, object> json)
		{
			// BaseNotify
			{
				BaseNotify subData = data as BaseNotify;
				if(subData != null)
				{
					ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref subData, json);
				}
			}

			// RefreshLevel
			if(json.ContainsKey("RefreshLevel") && json["RefreshLevel"] != null)            {
				// Convert.ToInt32 accepts a long or a double from the parser, so 7L and 7.0 both
				// give 7. A long outside the int range throws OverflowException.
				data.RefreshLevel = System.Convert.ToInt32(json["RefreshLevel"]);
			}

			// RefreshExp
			if(json.ContainsKey("RefreshExp") && json["RefreshExp"] != null)            {
				data.RefreshExp = System.Convert.ToInt32(json["RefreshExp"]);
			}
		}

		/// <summary>
		/// Gold is written unconditionally after the base request keys.
		/// </summary>
		public static void Serialize_UserGoldTempRequest(UserGoldTempRequest data, ref Dictionary<string, object> json)
		{
			if(data == null)
			{
				return;
			}

			// BaseRequest
			{
				BaseRequest subData = data as BaseRequest;
				if(subData != null)
				{
					ZenvoNia.Common.MiniJsonConvert.Serialize_BaseRequest(subData, ref json);
				}
			}
			json["Gold"] = data.Gold;
		}

		public static void Deserialize_UserGoldTempRequest(ref UserGoldTempRequest data, Dictionary<string, object> json)
		{
			// BaseRequest
			{
				BaseRequest subData = data as BaseRequest;
				if(subData != null)
				{
					ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref subData, json);
				}
			}

			// Gold
			if(json.ContainsKey("Gold") && json["Gold"] != null)            {
				// A missing or null Gold key leaves the previous amount in place rather than
				// setting it to zero.
				data.Gold = System.Convert.ToInt32(json["Gold"]);
			}
		}

		public static void Serialize_UserGoldTempNotify(UserGoldTempNotify data, ref Dictionary<string, object> json)
		{
			if(data == null)
			{
				return;
			}

			// BaseNotify
			{
				BaseNotify subData = data as BaseNotify;
				if(subData != null)
				{
					ZenvoNia.Common.MiniJsonConvert.Serialize_BaseNotify(subData, ref json);
				}
			}
			// Written unconditionally, so a zero RefreshGold still appears in the output and
			// overwrites the receiver's value on read.
			json["RefreshGold"] = data.RefreshGold;
		}

		public static void Deserialize_UserGoldTempNotify(ref UserGoldTempNotify data, Dictionary<string, object> json)
		{
			// BaseNotify
			{
				BaseNotify subData = data as BaseNotify;
				if(subData != null)
				{
					ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref subData, json);
				}
			}

			// RefreshGold
			if(json.ContainsKey("RefreshGold") && json["RefreshGold"] != null)            {
				data.RefreshGold = System.Convert.ToInt32(json["RefreshGold"]);
			}
		}

		/// <summary>
		/// The Type enum goes out as its int value, so what is sent depends on the numbers of the
		/// eTempStaminaType members, not their names; changing a member's number changes the wire
		/// form.
		/// </summary>
		public static void Serialize_UserStaminaGainTempRequest(UserStaminaGainTempRequest data, ref Dictionary<string, object> json)
		{
			if(data == null)
			{
				return;
			}

			// BaseRequest
			{
				BaseRequest subData = data as BaseRequest;
				if(subData != null)
				{
					ZenvoNia.Common.MiniJsonConvert.Serialize_BaseRequest(subData, ref json);
				}
			}
			// Type
			json["Type"] = (int)data.Type;
		}

		public static void Deserialize_UserStaminaGainTempRequest(ref UserStaminaGainTempRequest data, Dictionary<string, object> json)
		{
			// BaseRequest
			{
				BaseRequest subData = data as BaseRequest;
				if(subData != null)
				{
					ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref subData, json);
				}
			}

			// Type
			if(json.ContainsKey("Type") && json["Type"] != null)            {
				// The cast accepts any int, including one that names no eTempStaminaType member.
				// Such a value passes through without a range check.
				data.Type = (eTempStaminaType)System.Convert.ToInt32(json["Type"]);
			}
		}

		/// <summary>
		/// Writes twelve keys in Sta/StaRefresh pairs after the base keys, all unconditionally. The
		/// key set matches the Use notify, so both messages share one JSON shape.
		/// </summary>
		public static void Serialize_UserStaminaGainTempNotify(UserStaminaGainTempNotify data, ref Dictionary<string, object> json)
		{
			if(data == null)
			{
				return;
			}

			// BaseNotify
			{
				BaseNotify subData = data as BaseNotify;
				if(subData != null)
				{
					ZenvoNia.Common.MiniJsonConvert.Serialize_BaseNotify(subData, ref json);
				}
			}
			json["RefreshSingleSta"] = data.RefreshSingleSta;
			json["RefreshSingleStaRefresh"] = data.RefreshSingleStaRefresh;
			json["RefreshRankingSta"] = data.RefreshRankingSta;
			json["RefreshRankingStaRefresh"] = data.RefreshRankingStaRefresh;
			json["RefreshRadioSta"] = data.RefreshRadioSta;
			json["RefreshRadioStaRefresh"] = data.RefreshRadioStaRefresh;
			json["RefreshPVPSta"] = data.RefreshPVPSta;
			json["RefreshPVPStaRefresh"] = data.RefreshPVPStaRefresh;
			json["RefreshClubMixSta"] = data.RefreshClubMixSta;
			json["RefreshClubMixStaRefresh"] = data.RefreshClubMixStaRefresh;
			json["RefreshSkillPoint"] = data.RefreshSkillPoint;
			json["RefreshSkillPointRefresh"] = data.RefreshSkillPointRefresh;
		}

		/// <summary>
		/// Each of the twelve keys is read on its own, so a partial payload updates only the fields
		/// it names. For example, a json holding just RefreshPVPSta = 5 sets that field to 5 and
		/// leaves the other eleven untouched.
		/// </summary>
		public static void Deserialize_UserStaminaGainTempNotify(ref UserStaminaGainTempNotify data, Dictionary<string, object> json)
		{
			// BaseNotify
			{
				BaseNotify subData = data as BaseNotify;
				if(subData != null)
				{
					ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref subData, json);
				}
			}

			// RefreshSingleSta
			if(json.ContainsKey("RefreshSingleSta") && json["RefreshSingleSta"] != null)            {
				data.RefreshSingleSta = System.Convert.ToInt32(json["RefreshSingleSta"]);
			}

			// RefreshSingleStaRefresh
			if(json.ContainsKey("RefreshSingleStaRefresh") && json["RefreshSingleStaRefresh"] != null)            {
				data.RefreshSingleStaRefresh = System.Convert.ToInt32(json["RefreshSingleStaRefresh"]);
			}

			// RefreshRankingSta
			if(json.ContainsKey("RefreshRankingSta") && json["RefreshRankingSta"] != null)            {
				data.RefreshRankingSta = System.Convert.ToInt32(json["RefreshRankingSta"]);
			}

			// RefreshRankingStaRefresh
			if(json.ContainsKey("RefreshRankingStaRefresh") && json["RefreshRankingStaRefresh"] != null)            {
				data.RefreshRankingStaRefresh = System.Convert.ToInt32(json["RefreshRankingStaRefresh"]);
			}

			// RefreshRadioSta
			if(json.ContainsKey("RefreshRadioSta") && json["RefreshRadioSta"] != null)            {
				data.RefreshRadioSta = System.Convert.ToInt32(json["RefreshRadioSta"]);
			}

			// RefreshRadioStaRefresh
			if(json.ContainsKey("RefreshRadioStaRefresh") && json["RefreshRadioStaRefresh"] != null)            {
				data.RefreshRadioStaRefresh = System.Convert.ToInt32(json["RefreshRadioStaRefresh"]);
			}

			// RefreshPVPSta
			if(json.ContainsKey("RefreshPVPSta") && json["RefreshPVPSta"] != null)            {
				data.RefreshPVPSta = System.Convert.ToInt32(json["RefreshPVPSta"]);
			}

			// RefreshPVPStaRefresh
			if(json.ContainsKey("RefreshPVPStaRefresh") && json["RefreshPVPStaRefresh"] != null)            {
				data.RefreshPVPStaRefresh = System.Convert.ToInt32(json["RefreshPVPStaRefresh"]);
			}

			// RefreshClubMixSta
			if(json.ContainsKey("RefreshClubMixSta") && json["RefreshClubMixSta"] != null)            {
				data.RefreshClubMixSta = System.Convert.ToInt32(json["RefreshClubMixSta"]);
			}

			// RefreshClubMixStaRefresh
			if(json.ContainsKey("RefreshClubMixStaRefresh") && json["RefreshClubMixStaRefresh"] != null)            {
				data.RefreshClubMixStaRefresh = System.Convert.ToInt32(json["RefreshClubMixStaRefresh"]);
			}

			// RefreshSkillPoint
			if(json.ContainsKey("RefreshSkillPoint") && json["RefreshSkillPoint"] != null)            {
				data.RefreshSkillPoint = System.Convert.ToInt32(json["RefreshSkillPoint"]);
			}

			// RefreshSkillPointRefresh
			if(json.ContainsKey("RefreshSkillPointRefresh") && json["RefreshSkillPointRefresh"] != null)            {
				// Like every key above, a JSON null here counts as missing and keeps the prior
				// RefreshSkillPointRefresh.
				data.RefreshSkillPointRefresh = System.Convert.ToInt32(json["RefreshSkillPointRefresh"]);
			}
		}

		/// <summary>
		/// Has the same shape as the gain request: the base request keys plus Type written as an
		/// int.
		/// </summary>
		public static void Serialize_UserStaminaUseTempRequest(UserStaminaUseTempRequest data, ref Dictionary<string, object> json)
		{
			if(data == null)
			{
				return;
			}

			// BaseRequest
			{
				BaseRequest subData = data as BaseRequest;
				if(subData != null)
				{
					ZenvoNia.Common.MiniJsonConvert.Serialize_BaseRequest(subData, ref json);
				}
			}
			// Type
			json["Type"] = (int)data.Type;
		}

		public static void Deserialize_UserStaminaUseTempRequest(ref UserStaminaUseTempRequest data, Dictionary<string, object> json)
		{
			// BaseRequest
			{
				BaseRequest subData = data as BaseRequest;
				if(subData != null)
				{
					ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref subData, json);
				}
			}

			// Type
			if(json.ContainsKey("Type") && json["Type"] != null)            {
				// Uses the same unchecked enum cast as the gain request, so an unknown number is
				// stored as is.
				data.Type = (eTempStaminaType)System.Convert.ToInt32(json["Type"]);
			}
		}

		/// <summary>
		/// The key names must stay in step with Deserialize_UserStaminaUseTempNotify, which reads
		/// the same twelve names. A key renamed on one side is dropped on the other without error,
		/// because missing keys are skipped.
		/// </summary>
		public static void Serialize_UserStaminaUseTempNotify(UserStaminaUseTempNotify data, ref Dictionary<string, object> json)
		{
			if(data == null)
			{
				return;
			}

			// BaseNotify
			{
				BaseNotify subData = data as BaseNotify;
				if(subData != null)
				{
					ZenvoNia.Common.MiniJsonConvert.Serialize_BaseNotify(subData, ref json);
				}
			}
			json["RefreshSingleSta"] = data.RefreshSingleSta;
			json["RefreshSingleStaRefresh"] = data.RefreshSingleStaRefresh;
			json["RefreshRankingSta"] = data.RefreshRankingSta;
			json["RefreshRankingStaRefresh"] = data.RefreshRankingStaRefresh;
			json["RefreshRadioSta"] = data.RefreshRadioSta;
			json["RefreshRadioStaRefresh"] = data.RefreshRadioStaRefresh;
			json["RefreshPVPSta"] = data.RefreshPVPSta;
			json["RefreshPVPStaRefresh"] = data.RefreshPVPStaRefresh;
			json["RefreshClubMixSta"] = data.RefreshClubMixSta;
			json["RefreshClubMixStaRefresh"] = data.RefreshClubMixStaRefresh;
			json["RefreshSkillPoint"] = data.RefreshSkillPoint;
			json["RefreshSkillPointRefresh"] = data.RefreshSkillPointRefresh;
		}

		/// <summary>
		/// Mirrors the gain notify reader key for key. Each value goes through Convert.ToInt32, so
		/// a double rounds and an out-of-range long throws OverflowException.
		/// </summary>
		public static void Deserialize_UserStaminaUseTempNotify(ref UserStaminaUseTempNotify data, Dictionary<string, object> json)
		{
			// BaseNotify
			{
				BaseNotify subData = data as BaseNotify;
				if(subData != null)
				{
					ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref subData, json);
				}
			}

			// RefreshSingleSta
			if(json.ContainsKey("RefreshSingleSta") && json["RefreshSingleSta"] != null)            {
				data.RefreshSingleSta = System.Convert.ToInt32(json["RefreshSingleSta"]);
			}

			// RefreshSingleStaRefresh
			if(json.ContainsKey("RefreshSingleStaRefresh") && json["RefreshSingleStaRefresh"] != null)            {
				data.RefreshSingleStaRefresh = System.Convert.ToInt32(json["RefreshSingleStaRefresh"]);
			}

			// RefreshRankingSta
			if(json.ContainsKey("RefreshRankingSta") && json["RefreshRankingSta"] != null)            {
				data.RefreshRankingSta = System.Convert.ToInt32(json["RefreshRankingSta"]);
			}

			// RefreshRankingStaRefresh
			if(json.ContainsKey("RefreshRankingStaRefresh") && json["RefreshRankingStaRefresh"] != null)            {
				data.RefreshRankingStaRefresh = System.Convert.ToInt32(json["RefreshRankingStaRefresh"]);
			}

			// RefreshRadioSta
			if(json.ContainsKey("RefreshRadioSta") && json["RefreshRadioSta"] != null)            {
				data.RefreshRadioSta = System.Convert.ToInt32(json["RefreshRadioSta"]);
			}

			// RefreshRadioStaRefresh
			if(json.ContainsKey("RefreshRadioStaRefresh") && json["RefreshRadioStaRefresh"] != null)            {
				data.RefreshRadioStaRefresh = System.Convert.ToInt32(json["RefreshRadioStaRefresh"]);
			}

			// RefreshPVPSta
			if(json.ContainsKey("RefreshPVPSta") && json["RefreshPVPSta"] != null)            {
				data.RefreshPVPSta = System.Convert.ToInt32(json["RefreshPVPSta"]);
			}

			// RefreshPVPStaRefresh
			if(json.ContainsKey("RefreshPVPStaRefresh") && json["RefreshPVPStaRefresh"] != null)            {
				data.RefreshPVPStaRefresh = System.Convert.ToInt32(json["RefreshPVPStaRefresh"]);
			}

			// RefreshClubMixSta
			if(json.ContainsKey("RefreshClubMixSta") && json["RefreshClubMixSta"] != null)            {
				data.RefreshClubMixSta = System.Convert.ToInt32(json["RefreshClubMixSta"]);
			}

			// RefreshClubMixStaRefresh
			if(json.ContainsKey("RefreshClubMixStaRefresh") && json["RefreshClubMixStaRefresh"] != null)            {
				data.RefreshClubMixStaRefresh = System.Convert.ToInt32(json["RefreshClubMixStaRefresh"]);
			}

			// RefreshSkillPoint
			if(json.ContainsKey("RefreshSkillPoint") && json["RefreshSkillPoint"] != null)            {
				data.RefreshSkillPoint = System.Convert.ToInt32(json["RefreshSkillPoint"]);
			}

			// RefreshSkillPointRefresh
			if(json.ContainsKey("RefreshSkillPointRefresh") && json["RefreshSkillPointRefresh"] != null)            {
				// This is the last of the twelve independent reads. If the key is absent,
				// RefreshSkillPointRefresh keeps whatever value the caller's object already held.
				data.RefreshSkillPointRefresh = System.Convert.ToInt32(json["RefreshSkillPointRefresh"]);
			}
		}
	}
}
