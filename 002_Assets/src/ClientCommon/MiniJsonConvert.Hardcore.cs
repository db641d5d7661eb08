/*
 * Converts Hardcore-mode and daily-challenge messages to and from the Dictionary<string, object>
 * trees used as JSON, one Serialize_/Deserialize_ pair per type. Each message pair handles its
 * base request or notify fields through the ZenvoNia.Common converter first, then its own fields
 * under short string keys. Nested types are handed to their own pair of helpers, so a type's
 * output becomes a nested dictionary and a collection becomes a List<object>. Readers take a key
 * only when it is present and non-null, so the object passed in supplies defaults. The key strings
 * are the whole contract between the two sides, so a key changed in one method must change in its
 * mirror too.
 */
using System;
using System.Collections.Generic;

namespace RCommon
{
	public partial class MiniJsonConvert
	{
		/// <summary>
		/// Fills an existing HardcoreLeaveRequest in place. A field whose key is missing or maps to
		/// null keeps its current value. The key "SC" here holds Score, while in the leave notify
		/// the same key holds StarCount.
		/// </summary>
		public static void Deserialize_HardcoreLeaveRequest(ref HardcoreLeaveRequest data, Dictionary<string, object> json)
		{
			{
				// The base request fields are read before the class's own keys. The as-cast yields
				// null for a null data, which skips this step.
				var baseData = data as ZenvoNia.Common.BaseRequest;
				if (baseData != null)
					ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref baseData, json);
			}
			// Convert.ToInt32 accepts whichever boxed numeric type the decoder produced. A long
			// such as 1200L becomes 1200. A double is rounded to nearest with halves going to the
			// even neighbour, so 2.5 gives 2 and 3.5 gives 4. A value outside the int range throws
			// OverflowException.
			if (json.ContainsKey("SC") && json["SC"] != null)
			{
				data.Score = System.Convert.ToInt32(json["SC"]);
			}
			if (json.ContainsKey("CO") && json["CO"] != null)
			{
				data.Combo = System.Convert.ToInt32(json["CO"]);
			}
			if (json.ContainsKey("MI") && json["MI"] != null)
			{
				data.Miss = System.Convert.ToInt32(json["MI"]);
			}
			// Key "IAC" maps to IsAllCombo in this request but to IsAllCharacterDie in the leave
			// notify. ToBoolean keeps a boxed bool as it is, turns any non-zero number into true,
			// and parses the strings "True" and "False" without regard to case.
			if (json.ContainsKey("IAC") && json["IAC"] != null)
			{
				data.IsAllCombo = System.Convert.ToBoolean(json["IAC"]);
			}
			if (json.ContainsKey("GR") && json["GR"] != null)
			{
				data.Grade = System.Convert.ToInt32(json["GR"]);
			}
			// This request stores CharacterPlusHardcore under "CP", while the leave notify uses
			// "CPH" for a field of the same name.
			if (json.ContainsKey("CP") && json["CP"] != null)
			{
				data.CharacterPlusHardcore = System.Convert.ToInt32(json["CP"]);
			}
			if (json.ContainsKey("IACD") && json["IACD"] != null)
			{
				data.IsAllCharacterDie = System.Convert.ToBoolean(json["IACD"]);
			}
			if (json.ContainsKey("PIM") && json["PIM"] != null)
			{
				// This is a direct cast, not a conversion: a string value is kept as it is, and
				// any other non-null type throws InvalidCastException.
				data.ProfileImg = (string)json["PIM"];
			}
		}
	
		/// <summary>
		/// Writes a HardcoreLeaveNotify into json, which the caller supplies and which may already
		/// hold entries. Keys are set through the indexer, so each key written here overwrites any
		/// earlier entry of the same name. A null data returns before touching json.
		/// </summary>
		public static void Serialize_HardcoreLeaveNotify(HardcoreLeaveNotify data, ref Dictionary<string, object> json)
		{
			if (data == null)
			{
				return;
			}
			{
				// Base notify fields go in before the class's own keys, so if both used the same
				// key, the value set below would be the one kept.
				var baseData = data as ZenvoNia.Common.BaseNotify;
				if (baseData != null)
					ZenvoNia.Common.MiniJsonConvert.Serialize_BaseNotify(baseData, ref json);
			}
			// A null list leaves out "RE" entirely, while an empty list writes an empty array. The
			// deserializer then keeps the old field value in the first case and installs an empty
			// list in the second.
			if (data.Rewards != null)
			{
				var tmpList = new List<object>();
				foreach (var item in data.Rewards)
				{
					// Null entries are dropped rather than written, so the array can be shorter
					// than the source list and positions shift. For example, [a, null, b] becomes
					// two dictionaries, and b comes back at index 1.
					if (item != null)
					{
						var tmpDic = new Dictionary<string, object>();
						Serialize_CampaignReward(item, ref tmpDic);
						tmpList.Add(tmpDic);
					}
				}
				json["RE"] = tmpList;
			}
			// Scalar fields go in as boxed values of their own types, with no conversion. They are
			// written on every call, even when zero or false, so a reader always finds them.
			json["SC"] = data.StarCount;
			json["IC"] = data.IsClear;
			json["CPH"] = data.CharacterPlusHardcore;
			json["IAC"] = data.IsAllCharacterDie;
			json["RL"] = data.RefreshLevel;
			json["REP"] = data.RefreshExp;
			json["RG"] = data.RefreshGold;
			json["RC"] = data.RefreshCash;
			json["RH"] = data.RefreshHonor;
			json["RSP"] = data.RefreshSkillPoint;
			json["RSPR"] = data.RefreshSkillPointRemainSecond;
			json["RSR"] = data.RefreshSingleRankingSta;
			json["RSRR"] = data.RefreshSingleRankingStaRemainSecond;
			if (data.RefreshCharacters != null)
			{
				var tmpList = new List<object>();
				foreach (var item in data.RefreshCharacters)
				{
					if (item != null)
					{
						var tmpDic = new Dictionary<string, object>();
						Serialize_CharacterInfo(item, ref tmpDic);
						tmpList.Add(tmpDic);
					}
				}
				json["RCRS"] = tmpList;
			}
			if (data.RefreshItems != null)
			{
				var tmpList = new List<object>();
				foreach (var item in data.RefreshItems)
				{
					if (item != null)
					{
						var tmpDic = new Dictionary<string, object>();
						Serialize_ItemInfo(item, ref tmpDic);
						tmpList.Add(tmpDic);
					}
				}
				json["RI"] = tmpList;
			}
			// Each single nested rank becomes its own dictionary under one key, and a null rank
			// leaves the key out.
			if (data.PreMyHardcoreRank != null)
			{
				var tmpDic = new Dictionary<string, object>();
				Serialize_RankInfo(data.PreMyHardcoreRank, ref tmpDic);
				json["PMH"] = tmpDic;
			}
			if (data.RecentMyHardcoreRank != null)
			{
				var tmpDic = new Dictionary<string, object>();
				Serialize_RankInfo(data.RecentMyHardcoreRank, ref tmpDic);
				json["RMH"] = tmpDic;
			}
			// Leaderboard entries use the same RankInfo layout as the two single ranks above, but
			// they are collected into a list under "HL".
			if (data.HardcoreLeaderboard != null)
			{
				var tmpList = new List<object>();
				foreach (var item in data.HardcoreLeaderboard)
				{
					if (item != null)
					{
						var tmpDic = new Dictionary<string, object>();
						Serialize_RankInfo(item, ref tmpDic);
						tmpList.Add(tmpDic);
					}
				}
				json["HL"] = tmpList;
			}
		}
	
		/// <summary>
		/// Mirrors Serialize_HardcoreLeaveNotify key for key. A list key that is present replaces
		/// the target list with a new one, discarding its earlier contents, while an absent key
		/// leaves the list as it was.
		/// </summary>
		public static void Deserialize_HardcoreLeaveNotify(ref HardcoreLeaveNotify data, Dictionary<string, object> json)
		{
			{
				var baseData = data as ZenvoNia.Common.BaseNotify;
				if (baseData != null)
					ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref baseData, json);
			}
			if (json.ContainsKey("RE") && json["RE"] != null)
			{
				// The value must be a List<object>; any other type throws InvalidCastException
				// here rather than being ignored.
				var tmpJsonList = (List<object>)json["RE"];
				data.Rewards = new List<CampaignReward>();
				foreach (var item in tmpJsonList)
				{
					// A null element passes the cast and is skipped by the check below. A
					// non-dictionary element, such as a bare number, throws InvalidCastException.
					var tmpJsonDic = (Dictionary<string, object>)item;
					if (tmpJsonDic != null)
					{
						// Each element gets a fresh CampaignReward that Deserialize_CampaignReward
						// fills in place, so fields the element dictionary lacks keep that type's
						// initial values.
						var tmpItem = new CampaignReward();
						Deserialize_CampaignReward(ref tmpItem, tmpJsonDic);
						data.Rewards.Add(tmpItem);
					}
				}
			}
			// These scalars are read back under the same keys the serializer wrote, each converted
			// to the width of its target field.
			if (json.ContainsKey("SC") && json["SC"] != null)
			{
				data.StarCount = System.Convert.ToInt32(json["SC"]);
			}
			if (json.ContainsKey("IC") && json["IC"] != null)
			{
				data.IsClear = System.Convert.ToBoolean(json["IC"]);
			}
			if (json.ContainsKey("CPH") && json["CPH"] != null)
			{
				data.CharacterPlusHardcore = System.Convert.ToInt32(json["CPH"]);
			}
			if (json.ContainsKey("IAC") && json["IAC"] != null)
			{
				data.IsAllCharacterDie = System.Convert.ToBoolean(json["IAC"]);
			}
			if (json.ContainsKey("RL") && json["RL"] != null)
			{
				data.RefreshLevel = System.Convert.ToInt32(json["RL"]);
			}
			if (json.ContainsKey("REP") && json["REP"] != null)
			{
				data.RefreshExp = System.Convert.ToInt32(json["REP"]);
			}
			if (json.ContainsKey("RG") && json["RG"] != null)
			{
				data.RefreshGold = System.Convert.ToInt32(json["RG"]);
			}
			if (json.ContainsKey("RC") && json["RC"] != null)
			{
				data.RefreshCash = System.Convert.ToInt32(json["RC"]);
			}
			if (json.ContainsKey("RH") && json["RH"] != null)
			{
				data.RefreshHonor = System.Convert.ToInt32(json["RH"]);
			}
			if (json.ContainsKey("RSP") && json["RSP"] != null)
			{
				data.RefreshSkillPoint = System.Convert.ToInt32(json["RSP"]);
			}
			if (json.ContainsKey("RSPR") && json["RSPR"] != null)
			{
				data.RefreshSkillPointRemainSecond = System.Convert.ToInt32(json["RSPR"]);
			}
			if (json.ContainsKey("RSR") && json["RSR"] != null)
			{
				data.RefreshSingleRankingSta = System.Convert.ToInt32(json["RSR"]);
			}
			if (json.ContainsKey("RSRR") && json["RSRR"] != null)
			{
				data.RefreshSingleRankingStaRemainSecond = System.Convert.ToInt32(json["RSRR"]);
			}
			if (json.ContainsKey("RCRS") && json["RCRS"] != null)
			{
				var tmpJsonList = (List<object>)json["RCRS"];
				data.RefreshCharacters = new List<CharacterInfo>();
				foreach (var item in tmpJsonList)
				{
					var tmpJsonDic = (Dictionary<string, object>)item;
					if (tmpJsonDic != null)
					{
						var tmpItem = new CharacterInfo();
						Deserialize_CharacterInfo(ref tmpItem, tmpJsonDic);
						data.RefreshCharacters.Add(tmpItem);
					}
				}
			}
			if (json.ContainsKey("RI") && json["RI"] != null)
			{
				var tmpJsonList = (List<object>)json["RI"];
				data.RefreshItems = new List<ItemInfo>();
				foreach (var item in tmpJsonList)
				{
					var tmpJsonDic = (Dictionary<string, object>)item;
					if (tmpJsonDic != null)
					{
						var tmpItem = new ItemInfo();
						Deserialize_ItemInfo(ref tmpItem, tmpJsonDic);
						data.RefreshItems.Add(tmpItem);
					}
				}
			}
			if (json.ContainsKey("PMH") && json["PMH"] != null)
			{
				// A fresh RankInfo is assigned before the call, so the nested reader fills a new
				// object and not one left from earlier data. Passing data.PreMyHardcoreRank by ref
				// requires it to be a field; turning it into a property would stop this line from
				// compiling.
				var tmpJsonDic = (Dictionary<string, object>)json["PMH"];
				data.PreMyHardcoreRank = new RankInfo();
				Deserialize_RankInfo(ref data.PreMyHardcoreRank, tmpJsonDic);
			}
			if (json.ContainsKey("RMH") && json["RMH"] != null)
			{
				var tmpJsonDic = (Dictionary<string, object>)json["RMH"];
				data.RecentMyHardcoreRank = new RankInfo();
				Deserialize_RankInfo(ref data.RecentMyHardcoreRank, tmpJsonDic);
			}
			if (json.ContainsKey("HL") && json["HL"] != null)
			{
				var tmpJsonList = (List<object>)json["HL"];
				data.HardcoreLeaderboard = new List<RankInfo>();
				foreach (var item in tmpJsonList)
				{
					var tmpJsonDic = (Dictionary<string, object>)item;
					if (tmpJsonDic != null)
					{
						var tmpItem = new RankInfo();
						Deserialize_RankInfo(ref tmpItem, tmpJsonDic);
						data.HardcoreLeaderboard.Add(tmpItem);
					}
				}
			}
		}
	
		/// <summary>
		/// Sends the base request fields plus the course key under "CK". A null data writes
		/// nothing.
		/// </summary>
		public static void Serialize_HardcoreRankRequest(HardcoreRankRequest data, ref Dictionary<string, object> json)
		{
			if (data == null)
			{
				return;
			}
			{
				var baseData = data as ZenvoNia.Common.BaseRequest;
				if (baseData != null)
					ZenvoNia.Common.MiniJsonConvert.Serialize_BaseRequest(baseData, ref json);
			}
			json["CK"] = data.CourseKey;
		}
	
		public static void Deserialize_HardcoreRankRequest(ref HardcoreRankRequest data, Dictionary<string, object> json)
		{
			{
				var baseData = data as ZenvoNia.Common.BaseRequest;
				if (baseData != null)
					ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref baseData, json);
			}
			// A missing "CK" leaves CourseKey at whatever value the caller's object already held.
			if (json.ContainsKey("CK") && json["CK"] != null)
			{
				data.CourseKey = System.Convert.ToInt32(json["CK"]);
			}
		}
	
		/// <summary>
		/// Follows the same rules as the leave notify: a null member leaves its key out, and null
		/// list entries are skipped.
		/// </summary>
		public static void Serialize_HardcoreRankNotify(HardcoreRankNotify data, ref Dictionary<string, object> json)
		{
			if (data == null)
			{
				return;
			}
			{
				var baseData = data as ZenvoNia.Common.BaseNotify;
				if (baseData != null)
					ZenvoNia.Common.MiniJsonConvert.Serialize_BaseNotify(baseData, ref json);
			}
			// The player's own rank is stored under "MHR"; the leave notify instead uses "PMH" and
			// "RMH" for its two own-rank snapshots.
			if (data.MyHardcoreRank != null)
			{
				var tmpDic = new Dictionary<string, object>();
				Serialize_RankInfo(data.MyHardcoreRank, ref tmpDic);
				json["MHR"] = tmpDic;
			}
			if (data.HardcoreLeaderboard != null)
			{
				var tmpList = new List<object>();
				foreach (var item in data.HardcoreLeaderboard)
				{
					if (item != null)
					{
						var tmpDic = new Dictionary<string, object>();
						Serialize_RankInfo(item, ref tmpDic);
						tmpList.Add(tmpDic);
					}
				}
				json["HL"] = tmpList;
			}
			if (data.MyHardcoreHistory != null)
			{
				var tmpList = new List<object>();
				foreach (var item in data.MyHardcoreHistory)
				{
					if (item != null)
					{
						var tmpDic = new Dictionary<string, object>();
						// History entries go through Serialize_HardcoreHistInfo, while the
						// leaderboard above uses the RankInfo layout.
						Serialize_HardcoreHistInfo(item, ref tmpDic);
						tmpList.Add(tmpDic);
					}
				}
				json["MHH"] = tmpList;
			}
		}
	
		public static void Deserialize_HardcoreRankNotify(ref HardcoreRankNotify data, Dictionary<string, object> json)
		{
			{
				var baseData = data as ZenvoNia.Common.BaseNotify;
				if (baseData != null)
					ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref baseData, json);
			}
			if (json.ContainsKey("MHR") && json["MHR"] != null)
			{
				// "MHR" must hold a single dictionary, not a list; any other type throws
				// InvalidCastException.
				var tmpJsonDic = (Dictionary<string, object>)json["MHR"];
				data.MyHardcoreRank = new RankInfo();
				Deserialize_RankInfo(ref data.MyHardcoreRank, tmpJsonDic);
			}
			if (json.ContainsKey("HL") && json["HL"] != null)
			{
				var tmpJsonList = (List<object>)json["HL"];
				data.HardcoreLeaderboard = new List<RankInfo>();
				foreach (var item in tmpJsonList)
				{
					var tmpJsonDic = (Dictionary<string, object>)item;
					if (tmpJsonDic != null)
					{
						var tmpItem = new RankInfo();
						Deserialize_RankInfo(ref tmpItem, tmpJsonDic);
						data.HardcoreLeaderboard.Add(tmpItem);
					}
				}
			}
			if (json.ContainsKey("MHH") && json["MHH"] != null)
			{
				// As with the other lists, the history is rebuilt from scratch whenever "MHH" is
				// present.
				var tmpJsonList = (List<object>)json["MHH"];
				data.MyHardcoreHistory = new List<HardcoreHistInfo>();
				foreach (var item in tmpJsonList)
				{
					var tmpJsonDic = (Dictionary<string, object>)item;
					if (tmpJsonDic != null)
					{
						var tmpItem = new HardcoreHistInfo();
						Deserialize_HardcoreHistInfo(ref tmpItem, tmpJsonDic);
						data.MyHardcoreHistory.Add(tmpItem);
					}
				}
			}
		}
	
		public static void Serialize_HardcoreRankTopRequest(HardcoreRankTopRequest data, ref Dictionary<string, object> json)
		{
			if (data == null)
			{
				return;
			}
			{
				var baseData = data as ZenvoNia.Common.BaseRequest;
				if (baseData != null)
					ZenvoNia.Common.MiniJsonConvert.Serialize_BaseRequest(baseData, ref json);
			}
			// The enum is written as its int value, so the dictionary holds a plain number that
			// the reader casts back.
			json["RT"] = (int)data.RankType;
			json["RTC"] = data.RankTopCount;
			// MusicGroupKey is stored under "RGK" and MusicKey under "RK". The reader below must
			// use the same pairing.
			json["RGK"] = data.MusicGroupKey;
			json["RK"] = data.MusicKey;
		}
	
		public static void Deserialize_HardcoreRankTopRequest(ref HardcoreRankTopRequest data, Dictionary<string, object> json)
		{
			{
				var baseData = data as ZenvoNia.Common.BaseRequest;
				if (baseData != null)
					ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref baseData, json);
			}
			if (json.ContainsKey("RT") && json["RT"] != null)
			{
				// The int is cast to eRankType with no range check, so a number with no named
				// member still produces an enum value holding that number.
				data.RankType = (eRankType)System.Convert.ToInt32(json["RT"]);
			}
			if (json.ContainsKey("RTC") && json["RTC"] != null)
			{
				data.RankTopCount = System.Convert.ToInt32(json["RTC"]);
			}
			if (json.ContainsKey("RGK") && json["RGK"] != null)
			{
				data.MusicGroupKey = System.Convert.ToInt32(json["RGK"]);
			}
			if (json.ContainsKey("RK") && json["RK"] != null)
			{
				data.MusicKey = System.Convert.ToInt32(json["RK"]);
			}
		}
	
		public static void Serialize_HardcoreRankTopNotify(HardcoreRankTopNotify data, ref Dictionary<string, object> json)
		{
			if (data == null)
			{
				return;
			}
			{
				var baseData = data as ZenvoNia.Common.BaseNotify;
				if (baseData != null)
					ZenvoNia.Common.MiniJsonConvert.Serialize_BaseNotify(baseData, ref json);
			}
			// RankType is written as an int whether or not a leaderboard is present, so a reader
			// can get the type with an absent "LB".
			json["RT"] = (int)data.RankType;
			if (data.Leaderboard != null)
			{
				var tmpList = new List<object>();
				foreach (var item in data.Leaderboard)
				{
					if (item != null)
					{
						var tmpDic = new Dictionary<string, object>();
						Serialize_RankInfo(item, ref tmpDic);
						tmpList.Add(tmpDic);
					}
				}
				json["LB"] = tmpList;
			}
		}
	
		public static void Deserialize_HardcoreRankTopNotify(ref HardcoreRankTopNotify data, Dictionary<string, object> json)
		{
			{
				var baseData = data as ZenvoNia.Common.BaseNotify;
				if (baseData != null)
					ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref baseData, json);
			}
			if (json.ContainsKey("RT") && json["RT"] != null)
			{
				data.RankType = (eRankType)System.Convert.ToInt32(json["RT"]);
			}
			if (json.ContainsKey("LB") && json["LB"] != null)
			{
				var tmpJsonList = (List<object>)json["LB"];
				// Each present "LB" list replaces Leaderboard wholesale; null entries in the array
				// are skipped, as elsewhere.
				data.Leaderboard = new List<RankInfo>();
				foreach (var item in tmpJsonList)
				{
					var tmpJsonDic = (Dictionary<string, object>)item;
					if (tmpJsonDic != null)
					{
						var tmpItem = new RankInfo();
						Deserialize_RankInfo(ref tmpItem, tmpJsonDic);
						data.Leaderboard.Add(tmpItem);
					}
				}
			}
		}
	
		/// <summary>
		/// This method has no null guard, so data must be non-null. The callers in this file pass
		/// only list elements that have already passed their null check.
		/// </summary>
		public static void Serialize_DailyChallengeMusicInfo(DailyChallengeMusicInfo data, ref Dictionary<string, object> json)
		{
			json["D"] = data.DayKey;
			if (data.MusicGroupKeys != null)
			{
				var tmpList = new List<object>();
				foreach (var item in data.MusicGroupKeys)
				{
					// Keys are added as boxed ints. A null list leaves "M" out, while an empty
					// list writes an empty array.
					tmpList.Add(item);
				}
				json["M"] = tmpList;
			}
			json["A"] = data.MusicAttribute;
		}
	
		public static void Deserialize_DailyChallengeMusicInfo(ref DailyChallengeMusicInfo data, Dictionary<string, object> json)
		{
			if (json.ContainsKey("D") && json["D"] != null)
			{
				data.DayKey = System.Convert.ToInt32(json["D"]);
			}
			if (json.ContainsKey("M") && json["M"] != null)
			{
				var tmpJsonList = (List<object>)json["M"];
				data.MusicGroupKeys = new List<int>();
				foreach (var item in tmpJsonList)
				{
					// Each element goes through Convert.ToInt32, so a null element becomes 0 and
					// stays in the list. This differs from the object lists, where null entries
					// are skipped.
					data.MusicGroupKeys.Add(System.Convert.ToInt32(item));
				}
			}
			if (json.ContainsKey("A") && json["A"] != null)
			{
				data.MusicAttribute = System.Convert.ToInt32(json["A"]);
			}
		}
	
		/// <summary>
		/// Like the other info types here, this writes both fields with no null guard on data.
		/// </summary>
		public static void Serialize_DailyChallengeDayInfo(DailyChallengeDayInfo data, ref Dictionary<string, object> json)
		{
			json["D"] = data.DayKey;
			json["S"] = data.Score;
		}
	
		public static void Deserialize_DailyChallengeDayInfo(ref DailyChallengeDayInfo data, Dictionary<string, object> json)
		{
			if (json.ContainsKey("D") && json["D"] != null)
			{
				data.DayKey = System.Convert.ToInt32(json["D"]);
			}
			if (json.ContainsKey("S") && json["S"] != null)
			{
				// Score is read as Int64, so values above int.MaxValue survive; for example,
				// 3000000000 stays intact where ToInt32 would throw.
				data.Score = System.Convert.ToInt64(json["S"]);
			}
		}
	
		public static void Serialize_DailyChallengeLeagueInfo(DailyChallengeLeagueInfo data, ref Dictionary<string, object> json)
		{
			json["SI"] = data.SeasonIndex;
			// The league enum is stored as its int value and cast back by the reader.
			json["L"] = (int)data.League;
			json["I"] = data.LeagueIndex;
			json["R"] = data.Rank;
			json["S"] = data.Score;
		}
	
		public static void Deserialize_DailyChallengeLeagueInfo(ref DailyChallengeLeagueInfo data, Dictionary<string, object> json)
		{
			if (json.ContainsKey("SI") && json["SI"] != null)
			{
				data.SeasonIndex = System.Convert.ToInt32(json["SI"]);
			}
			if (json.ContainsKey("L") && json["L"] != null)
			{
				// The cast to eLeagueType is unchecked, so an unknown number still produces an
				// enum value holding that number.
				data.League = (eLeagueType)System.Convert.ToInt32(json["L"]);
			}
			if (json.ContainsKey("I") && json["I"] != null)
			{
				data.LeagueIndex = System.Convert.ToInt32(json["I"]);
			}
			if (json.ContainsKey("R") && json["R"] != null)
			{
				data.Rank = System.Convert.ToInt32(json["R"]);
			}
			if (json.ContainsKey("S") && json["S"] != null)
			{
				data.Score = System.Convert.ToInt64(json["S"]);
			}
		}
	
		/// <summary>
		/// Uses the same keys as the league info, plus "GL" for rewards. TotalScore sits under "S",
		/// the key league info uses for Score, so both read that key as Int64.
		/// </summary>
		public static void Serialize_DailyChallengeResultInfo(DailyChallengeResultInfo data, ref Dictionary<string, object> json)
		{
			json["SI"] = data.SeasonIndex;
			json["L"] = (int)data.League;
			json["I"] = data.LeagueIndex;
			json["R"] = data.Rank;
			json["S"] = data.TotalScore;
			if (data.Rewards != null)
			{
				var tmpList = new List<object>();
				foreach (var item in data.Rewards)
				{
					if (item != null)
					{
						var tmpDic = new Dictionary<string, object>();
						// Each reward goes through Serialize_GiftInfo into its own dictionary, and
						// null rewards are skipped.
						Serialize_GiftInfo(item, ref tmpDic);
						tmpList.Add(tmpDic);
					}
				}
				json["GL"] = tmpList;
			}
		}
	
		public static void Deserialize_DailyChallengeResultInfo(ref DailyChallengeResultInfo data, Dictionary<string, object> json)
		{
			if (json.ContainsKey("SI") && json["SI"] != null)
			{
				data.SeasonIndex = System.Convert.ToInt32(json["SI"]);
			}
			if (json.ContainsKey("L") && json["L"] != null)
			{
				data.League = (eLeagueType)System.Convert.ToInt32(json["L"]);
			}
			if (json.ContainsKey("I") && json["I"] != null)
			{
				data.LeagueIndex = System.Convert.ToInt32(json["I"]);
			}
			if (json.ContainsKey("R") && json["R"] != null)
			{
				data.Rank = System.Convert.ToInt32(json["R"]);
			}
			if (json.ContainsKey("S") && json["S"] != null)
			{
				data.TotalScore = System.Convert.ToInt64(json["S"]);
			}
			if (json.ContainsKey("GL") && json["GL"] != null)
			{
				var tmpJsonList = (List<object>)json["GL"];
				data.Rewards = new List<GiftInfo>();
				foreach (var item in tmpJsonList)
				{
					var tmpJsonDic = (Dictionary<string, object>)item;
					if (tmpJsonDic != null)
					{
						var tmpItem = new GiftInfo();
						Deserialize_GiftInfo(ref tmpItem, tmpJsonDic);
						data.Rewards.Add(tmpItem);
					}
				}
			}
		}
	
		/// <summary>
		/// This request carries only the base request fields; no keys of its own are written.
		/// </summary>
		public static void Serialize_ModeInfoDailyChallengeRankRequest(ModeInfoDailyChallengeRankRequest data, ref Dictionary<string, object> json)
		{
			if (data == null)
			{
				return;
			}
			{
				var baseData = data as ZenvoNia.Common.BaseRequest;
				if (baseData != null)
					ZenvoNia.Common.MiniJsonConvert.Serialize_BaseRequest(baseData, ref json);
			}
		}
	
		/// <summary>
		/// Reads only the base request fields; any other keys in json are ignored.
		/// </summary>
		public static void Deserialize_ModeInfoDailyChallengeRankRequest(ref ModeInfoDailyChallengeRankRequest data, Dictionary<string, object> json)
		{
			{
				var baseData = data as ZenvoNia.Common.BaseRequest;
				if (baseData != null)
					ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref baseData, json);
			}
		}
	
		public static void Serialize_ModeInfoDailyChallengeRankNotify(ModeInfoDailyChallengeRankNotify data, ref Dictionary<string, object> json)
		{
			if (data == null)
			{
				return;
			}
			{
				var baseData = data as ZenvoNia.Common.BaseNotify;
				if (baseData != null)
					ZenvoNia.Common.MiniJsonConvert.Serialize_BaseNotify(baseData, ref json);
			}
			// Keys are scoped to their own dictionary. "S" here is SeasonIndex, while inside a
			// nested league or day dictionary "S" is Score. Likewise, "L" here holds a nested
			// dictionary, while inside league info it holds the league enum.
			json["S"] = data.SeasonIndex;
			json["D"] = data.DayKey;
			if (data.MusicList != null)
			{
				var tmpList = new List<object>();
				foreach (var item in data.MusicList)
				{
					if (item != null)
					{
						var tmpDic = new Dictionary<string, object>();
						Serialize_DailyChallengeMusicInfo(item, ref tmpDic);
						tmpList.Add(tmpDic);
					}
				}
				json["SL"] = tmpList;
			}
			if (data.MyLeagueInfo != null)
			{
				var tmpDic = new Dictionary<string, object>();
				Serialize_DailyChallengeLeagueInfo(data.MyLeagueInfo, ref tmpDic);
				json["L"] = tmpDic;
			}
			if (data.MyDayInfos != null)
			{
				var tmpList = new List<object>();
				foreach (var item in data.MyDayInfos)
				{
					if (item != null)
					{
						var tmpDic = new Dictionary<string, object>();
						Serialize_DailyChallengeDayInfo(item, ref tmpDic);
						tmpList.Add(tmpDic);
					}
				}
				json["ML"] = tmpList;
			}
			// RemainTime is written on every call; the reader converts it back with ToInt32, so a
			// value outside int range fails there.
			json["R"] = data.RemainTime;
			// The previous league result is written only when present, so a reader with no "GR"
			// keeps whatever PreLeagueResult already held.
			if (data.PreLeagueResult != null)
			{
				var tmpDic = new Dictionary<string, object>();
				Serialize_DailyChallengeResultInfo(data.PreLeagueResult, ref tmpDic);
				json["GR"] = tmpDic;
			}
		}
	
		public static void Deserialize_ModeInfoDailyChallengeRankNotify(ref ModeInfoDailyChallengeRankNotify data, Dictionary<string, object> json)
		{
			{
				var baseData = data as ZenvoNia.Common.BaseNotify;
				if (baseData != null)
					ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref baseData, json);
			}
			if (json.ContainsKey("S") && json["S"] != null)
			{
				data.SeasonIndex = System.Convert.ToInt32(json["S"]);
			}
			if (json.ContainsKey("D") && json["D"] != null)
			{
				data.DayKey = System.Convert.ToInt32(json["D"]);
			}
			if (json.ContainsKey("SL") && json["SL"] != null)
			{
				var tmpJsonList = (List<object>)json["SL"];
				data.MusicList = new List<DailyChallengeMusicInfo>();
				foreach (var item in tmpJsonList)
				{
					var tmpJsonDic = (Dictionary<string, object>)item;
					if (tmpJsonDic != null)
					{
						var tmpItem = new DailyChallengeMusicInfo();
						Deserialize_DailyChallengeMusicInfo(ref tmpItem, tmpJsonDic);
						data.MusicList.Add(tmpItem);
					}
				}
			}
			if (json.ContainsKey("L") && json["L"] != null)
			{
				// "L" must hold a dictionary at this level; the reader for the nested league info
				// then looks up its own "L" key inside that dictionary.
				var tmpJsonDic = (Dictionary<string, object>)json["L"];
				data.MyLeagueInfo = new DailyChallengeLeagueInfo();
				Deserialize_DailyChallengeLeagueInfo(ref data.MyLeagueInfo, tmpJsonDic);
			}
			if (json.ContainsKey("ML") && json["ML"] != null)
			{
				var tmpJsonList = (List<object>)json["ML"];
				data.MyDayInfos = new List<DailyChallengeDayInfo>();
				foreach (var item in tmpJsonList)
				{
					var tmpJsonDic = (Dictionary<string, object>)item;
					if (tmpJsonDic != null)
					{
						var tmpItem = new DailyChallengeDayInfo();
						Deserialize_DailyChallengeDayInfo(ref tmpItem, tmpJsonDic);
						data.MyDayInfos.Add(tmpItem);
					}
				}
			}
			if (json.ContainsKey("R") && json["R"] != null)
			{
				data.RemainTime = System.Convert.ToInt32(json["R"]);
			}
			if (json.ContainsKey("GR") && json["GR"] != null)
			{
				// A fresh DailyChallengeResultInfo is created so its rewards list and scalars are
				// not merged into an older result.
				var tmpJsonDic = (Dictionary<string, object>)json["GR"];
				data.PreLeagueResult = new DailyChallengeResultInfo();
				Deserialize_DailyChallengeResultInfo(ref data.PreLeagueResult, tmpJsonDic);
			}
		}
	
		/// <summary>
		/// Writes the base request, then ToDayKey under "T", DayKey under "D", the chosen music
		/// keys under "M" and PlaySlot under "S".
		/// </summary>
		public static void Serialize_DailyChallengeEnterRequest(DailyChallengeEnterRequest data, ref Dictionary<string, object> json)
		{
			if (data == null)
			{
				return;
			}
			{
				var baseData = data as ZenvoNia.Common.BaseRequest;
				if (baseData != null)
					ZenvoNia.Common.MiniJsonConvert.Serialize_BaseRequest(baseData, ref json);
			}
			json["T"] = data.ToDayKey;
			json["D"] = data.DayKey;
			if (data.MusicKeys != null)
			{
				var tmpList = new List<object>();
				foreach (var item in data.MusicKeys)
				{
					// Music keys go in as boxed ints in their original order, including
					// duplicates.
					tmpList.Add(item);
				}
				json["M"] = tmpList;
			}
			json["S"] = data.PlaySlot;
		}
	
		public static void Deserialize_DailyChallengeEnterRequest(ref DailyChallengeEnterRequest data, Dictionary<string, object> json)
		{
			{
				var baseData = data as ZenvoNia.Common.BaseRequest;
				if (baseData != null)
					ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref baseData, json);
			}
			if (json.ContainsKey("T") && json["T"] != null)
			{
				data.ToDayKey = System.Convert.ToInt32(json["T"]);
			}
			if (json.ContainsKey("D") && json["D"] != null)
			{
				data.DayKey = System.Convert.ToInt32(json["D"]);
			}
			if (json.ContainsKey("M") && json["M"] != null)
			{
				var tmpJsonList = (List<object>)json["M"];
				data.MusicKeys = new List<int>();
				foreach (var item in tmpJsonList)
				{
					// Each key goes through Convert.ToInt32, so a null element becomes 0 rather
					// than being skipped.
					data.MusicKeys.Add(System.Convert.ToInt32(item));
				}
			}
			if (json.ContainsKey("S") && json["S"] != null)
			{
				// PlaySlot is a byte, so ToByte accepts only 0 to 255. For example, 3L gives 3,
				// while 256 or -1 throws OverflowException.
				data.PlaySlot = System.Convert.ToByte(json["S"]);
			}
		}
	}
}
