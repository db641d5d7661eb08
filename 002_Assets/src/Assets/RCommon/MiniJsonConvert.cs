/*
 * Converts game request and notify messages to and from string-keyed dictionaries that use short
 * keys, such as "DID" or "A". Each message has a Serialize_/Deserialize_ pair. Serialize writes
 * the shared header fields through the ZenvoNia.Common base converters into the caller's
 * dictionary, then adds its own keys. Deserialize reads the header the same way, then overwrites a
 * property only when its key is present with a non-null value. Nested records become child
 * dictionaries, and collections become List<object>. Both directions of a pair must agree on every
 * key string, or a field silently keeps its old value.
 */
using System;
using System.Collections.Generic;
using ZenvoNia.Common;
using Newtonsoft.Json;


namespace RCommon
{
	public partial class MiniJsonConvert
	{
		/// <summary>
		/// Fills an existing request in place. Any key that is absent or null leaves the matching
		/// property unchanged, so stale values survive a partial payload.
		/// </summary>
		public static void Deserialize_GuestToProfileExcuteRequest(ref GuestToProfileExcuteRequest data, Dictionary<string, object> json)
		{
			// The base converter takes a ref of the exact base type, so the request is copied into
			// a BaseRequest local. Both refer to the same object, so header fields land on data
			// itself.
			BaseRequest baseRequest = data;
			if (baseRequest != null)
				ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref baseRequest, json);
			if (json.ContainsKey("DID") && json["DID"] != null)
			{
				data.DeviceID = (string)json["DID"];
			}
			if (json.ContainsKey("TM") && json["TM"] != null)
			{
				// The number may arrive boxed as long or double, depending on the parser, and
				// Convert.ToInt32 accepts either. A TM of 2 becomes (eTransferMode)2 even if no
				// enum member has that value.
				data.TransferMode = (eTransferMode)Convert.ToInt32(json["TM"]);
			}
			if (json.ContainsKey("PID") && json["PID"] != null)
			{
				data.ProfileID = (string)json["PID"];
			}
			if (json.ContainsKey("NI") && json["NI"] != null)
			{
				data.Nick = (string)json["NI"];
			}
		}

		/// <summary>
		/// Only the header fields go out. The notify adds nothing of its own to the dictionary.
		/// </summary>
		public static void Serialize_GuestToProfileExcuteNotify(GuestToProfileExcuteNotify data, ref Dictionary<string, object> json)
		{
			if (data == null)
				return;

			ZenvoNia.Common.MiniJsonConvert.Serialize_BaseNotify(data, ref json);
		}

		public static void Deserialize_GuestToProfileExcuteNotify(ref GuestToProfileExcuteNotify data, Dictionary<string, object> json)
		{
			BaseNotify baseNotify = data;
			if (baseNotify != null)
				ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref baseNotify, json);
		}

		/// <summary>
		/// The json dictionary must already exist, because both the base call and the DID
		/// assignment write into it.
		/// </summary>
		public static void Serialize_GuestToProfileReserveRequest(GuestToProfileReserveRequest data, ref Dictionary<string, object> json)
		{
			if (data == null)
				return;

			ZenvoNia.Common.MiniJsonConvert.Serialize_BaseRequest(data, ref json);
			// A null DeviceID writes no DID key at all, so deserializing the result keeps whatever
			// DeviceID the target already held.
			if (data.DeviceID != null)
				json["DID"] = data.DeviceID;
		}

		public static void Deserialize_GuestToProfileReserveRequest(ref GuestToProfileReserveRequest data, Dictionary<string, object> json)
		{
			BaseRequest baseRequest = data;
			if (baseRequest != null)
				ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref baseRequest, json);
			if (json.ContainsKey("DID") && json["DID"] != null)
			{
				data.DeviceID = (string)json["DID"];
			}
		}

		public static void Serialize_GuestToProfileReserveNotify(GuestToProfileReserveNotify data, ref Dictionary<string, object> json)
		{
			if (data == null)
				return;

			ZenvoNia.Common.MiniJsonConvert.Serialize_BaseNotify(data, ref json);
			// IsReserved is a value field, so IR is always written, even when it is false.
			json["IR"] = data.IsReserved;
		}

		public static void Deserialize_GuestToProfileReserveNotify(ref GuestToProfileReserveNotify data, Dictionary<string, object> json)
		{
			BaseNotify baseNotify = data;
			if (baseNotify != null)
				ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref baseNotify, json);
			if (json.ContainsKey("IR") && json["IR"] != null)
			{
				// Convert.ToBoolean also takes numbers, where nonzero means true, and the strings
				// "True"/"False". A payload with IR = 0 therefore reads as false.
				data.IsReserved = Convert.ToBoolean(json["IR"]);
			}
		}

		/// <summary>
		/// Unlike the message converters, this has no null guard and no base call, because a
		/// RewardInfo is a nested record. The list serializer below skips null entries before
		/// calling it.
		/// </summary>
		public static void Serialize_RewardInfo(RewardInfo data, ref Dictionary<string, object> json)
		{
			json["A"] = (int)data.RewardType;
			json["B"] = data.RewardValue;
			json["C"] = data.RewardCount;
			json["D"] = data.Srl;
			json["E"] = data.BeforeCount;
			json["F"] = data.AfterCount;
		}

		/// <summary>
		/// The single-letter keys A–F are scoped to the reward's own child dictionary. They do not
		/// clash with the same letters used at the top level of other messages.
		/// </summary>
		public static void Deserialize_RewardInfo(ref RewardInfo data, Dictionary<string, object> json)
		{
			if (json.ContainsKey("A") && json["A"] != null)
			{
				data.RewardType = (eRewardType)Convert.ToInt32(json["A"]);
			}
			if (json.ContainsKey("B") && json["B"] != null)
			{
				data.RewardValue = Convert.ToInt32(json["B"]);
			}
			if (json.ContainsKey("C") && json["C"] != null)
			{
				data.RewardCount = Convert.ToInt32(json["C"]);
			}
			if (json.ContainsKey("D") && json["D"] != null)
			{
				// Srl is the one 64-bit field here. Reading it with ToInt32 would overflow for
				// serials above 2147483647.
				data.Srl = Convert.ToInt64(json["D"]);
			}
			if (json.ContainsKey("E") && json["E"] != null)
			{
				data.BeforeCount = Convert.ToInt32(json["E"]);
			}
			if (json.ContainsKey("F") && json["F"] != null)
			{
				data.AfterCount = Convert.ToInt32(json["F"]);
			}
		}

		public static void Serialize_InducementPopupRequest(InducementPopupRequest data, ref Dictionary<string, object> json)
		{
			if (data == null)
				return;

			ZenvoNia.Common.MiniJsonConvert.Serialize_BaseRequest(data, ref json);
			// The enum goes out as its integer value, and Deserialize_InducementPopupRequest casts
			// it back after Convert.ToInt32.
			json["A"] = (int)data.Type;
		}

		public static void Deserialize_InducementPopupRequest(ref InducementPopupRequest data, Dictionary<string, object> json)
		{
			BaseRequest baseRequest = data;
			if (baseRequest != null)
				ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref baseRequest, json);
			if (json.ContainsKey("A") && json["A"] != null)
			{
				data.Type = (eIndecementType)Convert.ToInt32(json["A"]);
			}
		}

		public static void Serialize_InducementPopupNotify(InducementPopupNotify data, ref Dictionary<string, object> json)
		{
			if (data == null)
				return;

			ZenvoNia.Common.MiniJsonConvert.Serialize_BaseNotify(data, ref json);
			if (data.Rewards != null)
			{
				// Each non-null reward becomes its own dictionary inside a List<object>. Null
				// entries are dropped, so the count sent can be smaller than Rewards.Count.
				List<object> list = new List<object>();
				foreach (RewardInfo v in data.Rewards)
				{
					if(v != null)
					{
						Dictionary<string, object> dic = new Dictionary<string, object>();
						MiniJsonConvert.Serialize_RewardInfo(v, ref dic);
						list.Add(dic);
					}
				}				
				// A null Rewards writes no A key. An empty list still writes A as an empty list,
				// so the reader can tell "none" from "absent".
				json["A"] = list;
			}
		}

		public static void Deserialize_InducementPopupNotify(ref InducementPopupNotify data, Dictionary<string, object> json)
		{
			BaseNotify baseNotify = data;
			if (baseNotify != null)
				ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref baseNotify, json);
			if (json.ContainsKey("A") && json["A"] != null)
			{
				// The cast expects the parser to produce List<object> for arrays. Any other
				// collection type throws InvalidCastException.
				var list = (List<object>)json["A"];
				// Rewards is replaced, not appended to, so earlier entries are discarded whenever
				// A is present.
				data.Rewards = new List<RewardInfo>();
				foreach (object e in list)
				{
					// A JSON null element casts to null and is skipped. A non-object element, such
					// as a number, throws on this cast instead.
					var dic = (Dictionary<string, object>)e;
					if(dic != null)
					{
						RewardInfo obj = new RewardInfo();
						MiniJsonConvert.Deserialize_RewardInfo(ref obj, dic);
						data.Rewards.Add(obj);
					}
				}				
			}

		}

		public static void Serialize_ModeInfoSingleRankRequest(ModeInfoSingleRankRequest data, ref Dictionary<string, object> json)
		{
			if (data == null)
				return;

			ZenvoNia.Common.MiniJsonConvert.Serialize_BaseRequest(data, ref json);
			json["I"] = data.IsSimple;
		}

		public static void Deserialize_ModeInfoSingleRankRequest(ref ModeInfoSingleRankRequest data, Dictionary<string, object> json)
		{
			BaseRequest baseRequest = data;
			if (baseRequest != null)
				ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref baseRequest, json);
			if (json.ContainsKey("I") && json["I"] != null)
			{
				data.IsSimple = Convert.ToBoolean(json["I"]);
			}
		}

		public static void Serialize_ModeInfoSingleRankNotify(ModeInfoSingleRankNotify data, ref Dictionary<string, object> json)
		{
			if (data == null)
				return;

			ZenvoNia.Common.MiniJsonConvert.Serialize_BaseNotify(data, ref json);
			json["I"] = data.IsSimple;
			json["S"] = data.SeasonIndex;
			json["D"] = data.DayKey;
			// In this message RT holds the remaining ranking time. In SeasonHistory messages the
			// same key holds a rank type, so keys are meaningful only per message.
			json["RT"] = data.SingleRankingRemainTime;
			if (data.SingleMusicTrophys != null)
			{
				List<object> list = new List<object>();
				foreach (SingleMusicTrophyInfo v in data.SingleMusicTrophys)
				{
					if(v != null)
					{
						Dictionary<string, object> dic = new Dictionary<string, object>();
						MiniJsonConvert.Serialize_SingleMusicTrophyInfo(v, ref dic);
						list.Add(dic);
					}
				}				
				json["TL"] = list;
			}
			if (data.SingleMusicRanks != null)
			{
				List<object> list = new List<object>();
				foreach (RankInfo v in data.SingleMusicRanks)
				{
					if(v != null)
					{
						Dictionary<string, object> dic = new Dictionary<string, object>();
						MiniJsonConvert.Serialize_RankInfo(v, ref dic);
						list.Add(dic);
					}
				}				
				json["RL"] = list;
			}
			if (data.FreeMusicInfo != null)
			{
				// The map is copied into a fresh Dictionary<int,int> rather than stored by
				// reference. Later changes to FreeMusicInfo therefore do not alter the serialized
				// dictionary.
				Dictionary<int, int> dic = new Dictionary<int, int>();
				foreach(var ele in data.FreeMusicInfo)
				{
					dic.Add(ele.Key, ele.Value);
				}	
				// The keys are ints here, but after a JSON round trip they come back as strings.
				// The reader below converts them back.
				json["FL"] = dic;
			}
		}

		public static void Deserialize_ModeInfoSingleRankNotify(ref ModeInfoSingleRankNotify data, Dictionary<string, object> json)
		{
			BaseNotify baseNotify = data;
			if (baseNotify != null)
				ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref baseNotify, json);
			if (json.ContainsKey("I") && json["I"] != null)
			{
				data.IsSimple = Convert.ToBoolean(json["I"]);
			}
			if (json.ContainsKey("S") && json["S"] != null)
			{
				data.SeasonIndex = Convert.ToInt32(json["S"]);
			}
			if (json.ContainsKey("D") && json["D"] != null)
			{
				data.DayKey = Convert.ToInt32(json["D"]);
			}
			if (json.ContainsKey("RT") && json["RT"] != null)
			{
				data.SingleRankingRemainTime = Convert.ToInt32(json["RT"]);
			}
			// Trophies and ranks follow the same pattern as rewards. Each list is rebuilt from
			// scratch, and null elements are skipped.
			if (json.ContainsKey("TL") && json["TL"] != null)
			{
				var list = (List<object>)json["TL"];
				data.SingleMusicTrophys = new List<SingleMusicTrophyInfo>();
				foreach (object e in list)
				{
					var dic = (Dictionary<string, object>)e;
					if(dic != null)
					{
						SingleMusicTrophyInfo obj = new SingleMusicTrophyInfo();
						MiniJsonConvert.Deserialize_SingleMusicTrophyInfo(ref obj, dic);
						data.SingleMusicTrophys.Add(obj);
					}
				}				
			}
			if (json.ContainsKey("RL") && json["RL"] != null)
			{
				var list = (List<object>)json["RL"];
				data.SingleMusicRanks = new List<RankInfo>();
				foreach (object e in list)
				{
					var dic = (Dictionary<string, object>)e;
					if(dic != null)
					{
						RankInfo obj = new RankInfo();
						MiniJsonConvert.Deserialize_RankInfo(ref obj, dic);
						data.SingleMusicRanks.Add(obj);
					}
				}				
			}
			if (json.ContainsKey("FL") && json["FL"] != null)
			{
				// The map is read as Dictionary<string, object> because JSON object keys are
				// strings. For example, {"7": 2} yields FreeMusicInfo[7] = 2 after both
				// Convert.ToInt32 calls.
				var dic = (Dictionary<string, object>)json["FL"];
				data.FreeMusicInfo = new Dictionary<int, int>();
				foreach(var e in dic)
				{
					// Dictionary.Add throws if two keys parse to the same int. For example, "7"
					// and "07" both become 7.
					data.FreeMusicInfo.Add(Convert.ToInt32(e.Key), Convert.ToInt32(e.Value));
				}
			}

		}

		public static void Serialize_RefreshTutorialRequest(RefreshTutorialRequest data, ref Dictionary<string, object> json)
		{
			if (data == null)
				return;

			ZenvoNia.Common.MiniJsonConvert.Serialize_BaseRequest(data, ref json);
			// TutorialStep is an int and is always written, so a default step of 0 is sent
			// explicitly.
			json["TS"] = data.TutorialStep;
		}

		public static void Deserialize_RefreshTutorialRequest(ref RefreshTutorialRequest data, Dictionary<string, object> json)
		{
			BaseRequest baseRequest = data;
			if (baseRequest != null)
				ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref baseRequest, json);
			if (json.ContainsKey("TS") && json["TS"] != null)
			{
				data.TutorialStep = Convert.ToInt32(json["TS"]);
			}
		}

		public static void Serialize_RefreshTutorialNotify(RefreshTutorialNotify data, ref Dictionary<string, object> json)
		{
			if (data == null)
				return;

			ZenvoNia.Common.MiniJsonConvert.Serialize_BaseNotify(data, ref json);
			json["RTS"] = data.RefreshTutorialStep;
		}

		public static void Deserialize_RefreshTutorialNotify(ref RefreshTutorialNotify data, Dictionary<string, object> json)
		{
			BaseNotify baseNotify = data;
			if (baseNotify != null)
				ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref baseNotify, json);
			if (json.ContainsKey("RTS") && json["RTS"] != null)
			{
				data.RefreshTutorialStep = Convert.ToInt32(json["RTS"]);
			}
		}

		public static void Serialize_RefreshSettingRequest(RefreshSettingRequest data, ref Dictionary<string, object> json)
		{
			if (data == null)
				return;

			ZenvoNia.Common.MiniJsonConvert.Serialize_BaseRequest(data, ref json);
			json["AN"] = data.AllowNotify;
			json["AM"] = data.AllowMyInfo;
		}

		public static void Deserialize_RefreshSettingRequest(ref RefreshSettingRequest data, Dictionary<string, object> json)
		{
			BaseRequest baseRequest = data;
			if (baseRequest != null)
				ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref baseRequest, json);
			if (json.ContainsKey("AN") && json["AN"] != null)
			{
				// Convert.ToByte throws OverflowException for values outside 0–255. A payload AN
				// of 256 or -1 aborts deserialization at this point, after the earlier fields have
				// been set.
				data.AllowNotify = Convert.ToByte(json["AN"]);
			}
			if (json.ContainsKey("AM") && json["AM"] != null)
			{
				data.AllowMyInfo = Convert.ToByte(json["AM"]);
			}
		}

		public static void Serialize_RefreshSettingNotify(RefreshSettingNotify data, ref Dictionary<string, object> json)
		{
			if (data == null)
				return;

			ZenvoNia.Common.MiniJsonConvert.Serialize_BaseNotify(data, ref json);
			// The refreshed settings use their own RAN/RAM keys, distinct from the request's
			// AN/AM.
			json["RAN"] = data.RefreshAllowNotify;
			json["RAM"] = data.RefreshAllowMyInfo;
		}

		public static void Deserialize_RefreshSettingNotify(ref RefreshSettingNotify data, Dictionary<string, object> json)
		{
			BaseNotify baseNotify = data;
			if (baseNotify != null)
				ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref baseNotify, json);
			if (json.ContainsKey("RAN") && json["RAN"] != null)
			{
				data.RefreshAllowNotify = Convert.ToByte(json["RAN"]);
			}
			if (json.ContainsKey("RAM") && json["RAM"] != null)
			{
				data.RefreshAllowMyInfo = Convert.ToByte(json["RAM"]);
			}
		}

		/// <summary>
		/// The request has no fields of its own, so its dictionary holds only what
		/// Serialize_BaseRequest writes.
		/// </summary>
		public static void Serialize_RefreshLeagueInfoRequest(RefreshLeagueInfoRequest data, ref Dictionary<string, object> json)
		{
			if (data == null)
				return;

			ZenvoNia.Common.MiniJsonConvert.Serialize_BaseRequest(data, ref json);
		}

		public static void Deserialize_RefreshLeagueInfoRequest(ref RefreshLeagueInfoRequest data, Dictionary<string, object> json)
		{
			BaseRequest baseRequest = data;
			if (baseRequest != null)
				ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref baseRequest, json);
		}

		public static void Serialize_RefreshLeagueInfoNotify(RefreshLeagueInfoNotify data, ref Dictionary<string, object> json)
		{
			if (data == null)
				return;

			ZenvoNia.Common.MiniJsonConvert.Serialize_BaseNotify(data, ref json);
			json["DK"] = data.DayKey;
			json["CK"] = data.CourseKey;
			if (data.FreeMusicInfo != null)
			{
				Dictionary<int, int> dic = new Dictionary<int, int>();
				foreach(var ele in data.FreeMusicInfo)
				{
					dic.Add(ele.Key, ele.Value);
				}	
				// This is the same copy-then-store approach as FL in ModeInfoSingleRankNotify, but
				// under the key FMI.
				json["FMI"] = dic;
			}
			// These two season values are written whether or not FreeMusicInfo was present.
			json["HSN"] = data.HardcoreSeasonNum;
			json["HPR"] = data.HardcorePlayRemainCnt;
		}

		public static void Deserialize_RefreshLeagueInfoNotify(ref RefreshLeagueInfoNotify data, Dictionary<string, object> json)
		{
			BaseNotify baseNotify = data;
			if (baseNotify != null)
				ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref baseNotify, json);
			if (json.ContainsKey("DK") && json["DK"] != null)
			{
				data.DayKey = Convert.ToInt32(json["DK"]);
			}
			if (json.ContainsKey("CK") && json["CK"] != null)
			{
				data.CourseKey = Convert.ToInt32(json["CK"]);
			}
			if (json.ContainsKey("FMI") && json["FMI"] != null)
			{
				// As with FL, string keys are parsed to ints, and a duplicate parsed key makes Add
				// throw.
				var dic = (Dictionary<string, object>)json["FMI"];
				data.FreeMusicInfo = new Dictionary<int, int>();
				foreach(var e in dic)
				{
					data.FreeMusicInfo.Add(Convert.ToInt32(e.Key), Convert.ToInt32(e.Value));
				}
			}
			if (json.ContainsKey("HSN") && json["HSN"] != null)
			{
				data.HardcoreSeasonNum = Convert.ToInt32(json["HSN"]);
			}
			if (json.ContainsKey("HPR") && json["HPR"] != null)
			{
				data.HardcorePlayRemainCnt = Convert.ToInt32(json["HPR"]);
			}
		}

		public static void Serialize_SeasonHistoryRequest(SeasonHistoryRequest data, ref Dictionary<string, object> json)
		{
			if (data == null)
				return;

			ZenvoNia.Common.MiniJsonConvert.Serialize_BaseRequest(data, ref json);
			// RankType is stored as an int under RT and restored with the cast to eRankType in the
			// deserializer.
			json["RT"] = (int)data.RankType;
			json["SN"] = data.SeasonNum;
			json["RTC"] = data.RankTopCount;
			json["MGK"] = data.MusicGroupKey;
			json["MK"] = data.MusicKey;
		}

		public static void Deserialize_SeasonHistoryRequest(ref SeasonHistoryRequest data, Dictionary<string, object> json)
		{
			BaseRequest baseRequest = data;
			if (baseRequest != null)
				ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref baseRequest, json);
			if (json.ContainsKey("RT") && json["RT"] != null)
			{
				data.RankType = (eRankType)Convert.ToInt32(json["RT"]);
			}
			if (json.ContainsKey("SN") && json["SN"] != null)
			{
				data.SeasonNum = Convert.ToInt32(json["SN"]);
			}
			if (json.ContainsKey("RTC") && json["RTC"] != null)
			{
				data.RankTopCount = Convert.ToInt32(json["RTC"]);
			}
			if (json.ContainsKey("MGK") && json["MGK"] != null)
			{
				data.MusicGroupKey = Convert.ToInt32(json["MGK"]);
			}
			if (json.ContainsKey("MK") && json["MK"] != null)
			{
				data.MusicKey = Convert.ToInt32(json["MK"]);
			}
		}

		public static void Serialize_SeasonHistoryNotify(SeasonHistoryNotify data, ref Dictionary<string, object> json)
		{
			if (data == null)
				return;

			ZenvoNia.Common.MiniJsonConvert.Serialize_BaseNotify(data, ref json);
			json["RT"] = (int)data.RankType;
			json["SN"] = data.SeasonNum;
			json["CN"] = data.CourseNum;
			if (data.LeaderboardHistory != null)
			{
				Dictionary<string, object> dic = new Dictionary<string, object>();
				// The leaderboard history is serialized into a child dictionary under LH only when
				// present. A null history leaves LH out entirely.
				MiniJsonConvert.Serialize_SingleHistInfo(data.LeaderboardHistory, ref dic);
				json["LH"] = dic;
			}
		}

		public static void Deserialize_SeasonHistoryNotify(ref SeasonHistoryNotify data, Dictionary<string, object> json)
		{
			BaseNotify baseNotify = data;
			if (baseNotify != null)
				ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref baseNotify, json);
			if (json.ContainsKey("RT") && json["RT"] != null)
			{
				data.RankType = (eRankType)Convert.ToInt32(json["RT"]);
			}
			if (json.ContainsKey("SN") && json["SN"] != null)
			{
				data.SeasonNum = Convert.ToInt32(json["SN"]);
			}
			if (json.ContainsKey("CN") && json["CN"] != null)
			{
				data.CourseNum = Convert.ToInt32(json["CN"]);
			}
			if (json.ContainsKey("LH") && json["LH"] != null)
			{
				var dic = (Dictionary<string, object>)json["LH"];
				// A property cannot be passed by ref, so a new SingleHistInfo is held in a local,
				// filled through the ref call, and then assigned back. This keeps the property
				// correct even if the callee swaps in another instance.
				data.LeaderboardHistory = new SingleHistInfo();
				SingleHistInfo obj = data.LeaderboardHistory;
				MiniJsonConvert.Deserialize_SingleHistInfo(ref obj, dic);
				data.LeaderboardHistory = obj;
			}
		}

		public static void Serialize_ItemSaleRequest(ItemSaleRequest data, ref Dictionary<string, object> json)
		{
			if (data == null)
				return;

			ZenvoNia.Common.MiniJsonConvert.Serialize_BaseRequest(data, ref json);
			if (data.SaleItems != null)
			{
				List<object> list = new List<object>();
				// Each long is boxed into the List<object> one by one, because the dictionary
				// format carries arrays as List<object>.
				foreach (long v in data.SaleItems)
				{
					list.Add(v);
				}				
				json["SI"] = list;
			}
		}

		public static void Deserialize_ItemSaleRequest(ref ItemSaleRequest data, Dictionary<string, object> json)
		{
			BaseRequest baseRequest = data;
			if (baseRequest != null)
				ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref baseRequest, json);
			if (json.ContainsKey("SI") && json["SI"] != null)
			{
				var list = (List<object>)json["SI"];
				// Each element goes through Convert.ToInt64, so parser-produced int, long or
				// double values all end up as long item serials.
				data.SaleItems = new List<long>();
				foreach (var e in list)
				{
					data.SaleItems.Add(Convert.ToInt64(e));
				}				
			}

		}

		public static void Serialize_ItemSaleNotify(ItemSaleNotify data, ref Dictionary<string, object> json)
		{
			if (data == null)
				return;

			ZenvoNia.Common.MiniJsonConvert.Serialize_BaseNotify(data, ref json);
			// RefreshGold is always written. DeleteItems below is written only when the list
			// exists.
			json["RG"] = data.RefreshGold;
			if (data.DeleteItems != null)
			{
				List<object> list = new List<object>();
				foreach (long v in data.DeleteItems)
				{
					list.Add(v);
				}
				json["DI"] = list;
			}
		}

		public static void Deserialize_ItemSaleNotify(ref ItemSaleNotify data, Dictionary<string, object> json)
		{
			BaseNotify baseNotify = data;
			if (baseNotify != null)
				ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref baseNotify, json);
			if (json.ContainsKey("RG") && json["RG"] != null)
			{
				// RefreshGold is read as 32-bit even though item serials in this message are
				// 64-bit.
				data.RefreshGold = Convert.ToInt32(json["RG"]);
			}
			if (json.ContainsKey("DI") && json["DI"] != null)
			{
				var list = (List<object>)json["DI"];
				data.DeleteItems = new List<long>();
				foreach (var e in list)
				{
					data.DeleteItems.Add(Convert.ToInt64(e));
				}				
			}
		}

		public static void Serialize_ItemUnEquipRequest(ItemUnEquipRequest data, ref Dictionary<string, object> json)
		{
			if (data == null)
				return;

			ZenvoNia.Common.MiniJsonConvert.Serialize_BaseRequest(data, ref json);
			// CharacterSrl is a long and comes back through Convert.ToInt64. Slot is a 32-bit int.
			json["CS"] = data.CharacterSrl;
			json["SL"] = data.Slot;
		}

		public static void Deserialize_ItemUnEquipRequest(ref ItemUnEquipRequest data, Dictionary<string, object> json)
		{
			BaseRequest baseRequest = data;
			if (baseRequest != null)
				ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref baseRequest, json);
			if (json.ContainsKey("CS") && json["CS"] != null)
			{
				data.CharacterSrl = Convert.ToInt64(json["CS"]);
			}
			if (json.ContainsKey("SL") && json["SL"] != null)
			{
				data.Slot = Convert.ToInt32(json["SL"]);
			}
		}

		public static void Serialize_ItemUnEquipNotify(ItemUnEquipNotify data, ref Dictionary<string, object> json)
		{
			if (data == null)
				return;

			ZenvoNia.Common.MiniJsonConvert.Serialize_BaseNotify(data, ref json);
			// The refreshed character and item are optional. Each appears as its own child
			// dictionary under RCI or RII only when set.
			if (data.RefreshCharacterInfo != null)
			{
				Dictionary<string, object> dic = new Dictionary<string, object>();
				MiniJsonConvert.Serialize_CharacterInfo(data.RefreshCharacterInfo, ref dic);
				json["RCI"] = dic;
			}
			if (data.RefreshItemInfo != null)
			{
				Dictionary<string, object> dic = new Dictionary<string, object>();
				MiniJsonConvert.Serialize_ItemInfo(data.RefreshItemInfo, ref dic);
				json["RII"] = dic;
			}
		}

		public static void Deserialize_ItemUnEquipNotify(ref ItemUnEquipNotify data, Dictionary<string, object> json)
		{
			BaseNotify baseNotify = data;
			if (baseNotify != null)
				ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref baseNotify, json);
			if (json.ContainsKey("RCI") && json["RCI"] != null)
			{
				var dic = (Dictionary<string, object>)json["RCI"];
				data.RefreshCharacterInfo = new CharacterInfo();
				// This uses the same local-and-ref round trip as LeaderboardHistory, because
				// Deserialize_CharacterInfo needs a ref variable rather than a property.
				CharacterInfo obj = data.RefreshCharacterInfo;
				MiniJsonConvert.Deserialize_CharacterInfo(ref obj, dic);
				data.RefreshCharacterInfo = obj;
			}
			if (json.ContainsKey("RII") && json["RII"] != null)
			{
				var dic = (Dictionary<string, object>)json["RII"];
				// A present RII always replaces RefreshItemInfo with a new ItemInfo. Fields the
				// payload omits therefore take ItemInfo's defaults, not earlier values.
				data.RefreshItemInfo = new ItemInfo();
				ItemInfo obj = data.RefreshItemInfo;
				MiniJsonConvert.Deserialize_ItemInfo(ref obj, dic);
				data.RefreshItemInfo = obj;
			}
		}

		public static void Serialize_BuySkillPointRequest(BuySkillPointRequest data, ref Dictionary<string, object> json)
		{
			if (data == null)
				return;

			// The skill point purchase request carries no fields beyond the shared header.
			ZenvoNia.Common.MiniJsonConvert.Serialize_BaseRequest(data, ref json);
		}

		public static void Deserialize_BuySkillPointRequest(ref BuySkillPointRequest data, Dictionary<string, object> json)
		{
			BaseRequest baseRequest = data;
			if (baseRequest != null)
				ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref baseRequest, json);
		}

		public static void Serialize_BuySkillPointNotify(BuySkillPointNotify data, ref Dictionary<string, object> json)
		{
			if (data == null)
				return;

			ZenvoNia.Common.MiniJsonConvert.Serialize_BaseNotify(data, ref json);
			// Skill points, remaining seconds and cash are written unconditionally. The receiver
			// therefore always gets all three, even when they are zero.
			json["RSP"] = data.RefreshSkillPoint;
			json["RSPR"] = data.RefreshSkillPointRemainSecond;
			json["RC"] = data.RefreshCash;
		}

	}
}
