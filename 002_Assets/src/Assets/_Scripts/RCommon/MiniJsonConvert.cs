/*
 * Converts game data objects to and from nested Dictionary<string, object> and List<object> trees,
 * with one Serialize_/Deserialize_ pair per type. A serializer writes its fields under short
 * string keys into a dictionary the caller supplies. For nested objects, and for each element of a
 * list, it calls the matching serializer to build a child dictionary. The deserializer reads the
 * same keys back: numbers go through System.Convert, and strings, lists and dictionaries are cast.
 * Keys are scoped to one dictionary, so the same letter can name different fields in different
 * types, but each serializer's keys must match its deserializer's exactly. Request and notify
 * types first pass through base-class converters in ZenvoNia.Common that write into the same
 * dictionary.
 */
namespace RCommon
{
	public partial class MiniJsonConvert
	{
		/// <summary>
		/// Writes FriendInfo into json in place: entries under these keys are overwritten and other
		/// entries already in the dictionary stay. Null strings are left out and numeric fields are
		/// always written. FriendList becomes a list of child dictionaries, one per non-null entry.
		/// Example: a FriendList of [x, null, y] is written as a two-element list, so a round trip
		/// yields two entries and y moves from index 2 to index 1.
		/// </summary>
		public static void Serialize_FriendInfo(FriendInfo data, ref System.Collections.Generic.Dictionary<string, object> json)
		{
			// Leaving out a null string, rather than writing null, means Deserialize_FriendInfo
			// finds no PID key and leaves its target's MyProfileID as it was.
			if (data.MyProfileID != null)
			{
				json["PID"] = (object)data.MyProfileID;
			}
			if (data.MyProfileImg != null)
			{
				json["PIM"] = (object)data.MyProfileImg;
			}
			// Value fields are boxed as they are; the deserializer reads them back through
			// Convert.ToInt32, so the numeric type stored in the tree does not have to be int.
			json["SO"] = (object)data.StaminaOnOff;
			json["LLT"] = (object)data.LastLoginTime;
			json["IC"] = (object)data.InviteCount;
			json["DMC"] = (object)data.DaillyMessageCount;
			json["DBC"] = (object)data.DaillyBoastCount;
			// A null FriendList writes no FL key, while an empty list writes an empty FL list. On
			// reading, the first leaves FriendList untouched and the second replaces it with a new
			// empty list.
			if (null != data.FriendList)
			{
				System.Collections.Generic.List<object> list = new System.Collections.Generic.List<object>();
				foreach (FriendListInfo friendList in data.FriendList)
				{
					if (null != friendList)
					{
						// Each element gets its own fresh dictionary, so child entries never share
						// or overwrite keys with the parent.
						System.Collections.Generic.Dictionary<string, object> dictionary = new System.Collections.Generic.Dictionary<string, object>();
						Serialize_FriendListInfo(friendList, ref dictionary);
						list.Add(dictionary);
					}
				}
				json["FL"] = list;
			}
			// DailyRefreshDate uses key H; keys are per dictionary, so this does not clash with
			// the H that LoginNotify uses for its music list.
			json["H"] = (object)data.DailyRefreshDate;
		}

		/// <summary>
		/// Reads what Serialize_FriendInfo wrote into the existing object. A key that is missing or
		/// holds null leaves the field as it was. Convert.ToInt32 accepts any boxed number or a
		/// numeric string. It rounds a double to the nearest integer with ties to even, so 2.5
		/// becomes 2 and 3.5 becomes 4. It throws OverflowException outside the int range.
		/// </summary>
		public static void Deserialize_FriendInfo(ref FriendInfo data, System.Collections.Generic.Dictionary<string, object> json)
		{
			if (json.ContainsKey("PID") && null != json["PID"])
			{
				// This is a direct cast, not a conversion: a value that is not a string throws
				// InvalidCastException.
				data.MyProfileID = (string)json["PID"];
			}
			if (json.ContainsKey("PIM") && null != json["PIM"])
			{
				data.MyProfileImg = (string)json["PIM"];
			}
			if (json.ContainsKey("SO") && null != json["SO"])
			{
				data.StaminaOnOff = System.Convert.ToInt32(json["SO"]);
			}
			if (json.ContainsKey("LLT") && null != json["LLT"])
			{
				data.LastLoginTime = System.Convert.ToInt32(json["LLT"]);
			}
			if (json.ContainsKey("IC") && null != json["IC"])
			{
				data.InviteCount = System.Convert.ToInt32(json["IC"]);
			}
			if (json.ContainsKey("DMC") && null != json["DMC"])
			{
				data.DaillyMessageCount = System.Convert.ToInt32(json["DMC"]);
			}
			if (json.ContainsKey("DBC") && null != json["DBC"])
			{
				data.DaillyBoastCount = System.Convert.ToInt32(json["DBC"]);
			}
			if (json.ContainsKey("FL") && null != json["FL"])
			{
				// The FL value must be a List<object> or the cast throws. When FL is present,
				// FriendList is replaced by a new list, so earlier entries are discarded rather
				// than merged.
				System.Collections.Generic.List<object> list = (System.Collections.Generic.List<object>)json["FL"];
				data.FriendList = new System.Collections.Generic.List<FriendListInfo>();
				foreach (object item in list)
				{
					// Casting a null element yields null, which the check below skips; an element
					// that is not a Dictionary<string, object> throws InvalidCastException.
					System.Collections.Generic.Dictionary<string, object> dictionary = (System.Collections.Generic.Dictionary<string, object>)item;
					if (null != dictionary)
					{
						// Each child starts as a new instance before Deserialize_FriendListInfo
						// fills it, so fields absent from its dictionary keep the values a new
						// FriendListInfo starts with.
						FriendListInfo data2 = new FriendListInfo();
						Deserialize_FriendListInfo(ref data2, dictionary);
						data.FriendList.Add(data2);
					}
				}
			}
			if (json.ContainsKey("H") && null != json["H"])
			{
				data.DailyRefreshDate = System.Convert.ToInt32(json["H"]);
			}
		}

		/// <summary>
		/// Writes all four fields with no null test on data, so callers pass a non-null object;
		/// Serialize_LoginNotify does this by skipping null schedule entries.
		/// </summary>
		public static void Serialize_ScheduleInfo(ScheduleInfo data, ref System.Collections.Generic.Dictionary<string, object> json)
		{
			json["SL"] = (object)data.Slot;
			json["CS"] = (object)data.CharacterSrl;
			json["SK"] = (object)data.ScheduleKey;
			json["ES"] = (object)data.ElapseSecond;
		}

		public static void Deserialize_ScheduleInfo(ref ScheduleInfo data, System.Collections.Generic.Dictionary<string, object> json)
		{
			if (json.ContainsKey("SL") && null != json["SL"])
			{
				// Slot is narrowed to a byte: 0 to 255 converts, and anything outside that range
				// throws OverflowException. For example, 255 succeeds and 300 fails.
				data.Slot = System.Convert.ToByte(json["SL"]);
			}
			if (json.ContainsKey("CS") && null != json["CS"])
			{
				// CharacterSrl is read with Convert.ToInt64, so values past the int range survive,
				// unlike the Int32 fields beside it.
				data.CharacterSrl = System.Convert.ToInt64(json["CS"]);
			}
			if (json.ContainsKey("SK") && null != json["SK"])
			{
				data.ScheduleKey = System.Convert.ToInt32(json["SK"]);
			}
			if (json.ContainsKey("ES") && null != json["ES"])
			{
				data.ElapseSecond = System.Convert.ToInt32(json["ES"]);
			}
		}

		/// <summary>
		/// Writes SuperOnceItem always. When OnceItemCounts is not null it also writes an OIC list
		/// with one child dictionary per non-null entry; a null OnceItemCounts leaves OIC out
		/// entirely.
		/// </summary>
		public static void Serialize_OnceItemInfo(OnceItemInfo data, ref System.Collections.Generic.Dictionary<string, object> json)
		{
			json["SOI"] = (object)data.SuperOnceItem;
			if (null != data.OnceItemCounts)
			{
				System.Collections.Generic.List<object> list = new System.Collections.Generic.List<object>();
				foreach (OnceItemCountInfo onceItemCount in data.OnceItemCounts)
				{
					if (null != onceItemCount)
					{
						System.Collections.Generic.Dictionary<string, object> dictionary = new System.Collections.Generic.Dictionary<string, object>();
						Serialize_OnceItemCountInfo(onceItemCount, ref dictionary);
						list.Add(dictionary);
					}
				}
				json["OIC"] = list;
			}
		}

		public static void Deserialize_OnceItemInfo(ref OnceItemInfo data, System.Collections.Generic.Dictionary<string, object> json)
		{
			if (json.ContainsKey("SOI") && null != json["SOI"])
			{
				data.SuperOnceItem = System.Convert.ToInt32(json["SOI"]);
			}
			if (json.ContainsKey("OIC") && null != json["OIC"])
			{
				// A present OIC replaces OnceItemCounts with a fresh list. A value that is not a
				// list, or an element that is not a dictionary, throws InvalidCastException.
				System.Collections.Generic.List<object> list = (System.Collections.Generic.List<object>)json["OIC"];
				data.OnceItemCounts = new System.Collections.Generic.List<OnceItemCountInfo>();
				foreach (object item in list)
				{
					System.Collections.Generic.Dictionary<string, object> dictionary = (System.Collections.Generic.Dictionary<string, object>)item;
					if (null != dictionary)
					{
						OnceItemCountInfo data2 = new OnceItemCountInfo();
						Deserialize_OnceItemCountInfo(ref data2, dictionary);
						data.OnceItemCounts.Add(data2);
					}
				}
			}
		}

		/// <summary>
		/// Both fields are always written, and each is read back with Convert.ToInt32 only when its
		/// key is present and non-null.
		/// </summary>
		public static void Serialize_OnceItemCountInfo(OnceItemCountInfo data, ref System.Collections.Generic.Dictionary<string, object> json)
		{
			json["OIK"] = (object)data.OnceItemKey;
			json["CO"] = (object)data.Count;
		}

		public static void Deserialize_OnceItemCountInfo(ref OnceItemCountInfo data, System.Collections.Generic.Dictionary<string, object> json)
		{
			if (json.ContainsKey("OIK") && null != json["OIK"])
			{
				data.OnceItemKey = System.Convert.ToInt32(json["OIK"]);
			}
			if (json.ContainsKey("CO") && null != json["CO"])
			{
				data.Count = System.Convert.ToInt32(json["CO"]);
			}
		}

		/// <summary>
		/// Uses the single letters A to E in field order. StoreMusicInfo, EventInfo and others
		/// reuse these letters for other fields, which works because each object gets its own
		/// dictionary.
		/// </summary>
		public static void Serialize_AttendanceInfo(AttendanceInfo data, ref System.Collections.Generic.Dictionary<string, object> json)
		{
			json["A"] = (object)data.AttendanceType;
			json["B"] = (object)data.AttendanceRewardStep;
			json["C"] = (object)data.AttendanceStackCount;
			json["D"] = (object)data.AttendanceTotalCount;
			json["E"] = (object)data.IsReward;
		}

		public static void Deserialize_AttendanceInfo(ref AttendanceInfo data, System.Collections.Generic.Dictionary<string, object> json)
		{
			if (json.ContainsKey("A") && null != json["A"])
			{
				data.AttendanceType = System.Convert.ToInt32(json["A"]);
			}
			if (json.ContainsKey("B") && null != json["B"])
			{
				data.AttendanceRewardStep = System.Convert.ToInt32(json["B"]);
			}
			if (json.ContainsKey("C") && null != json["C"])
			{
				data.AttendanceStackCount = System.Convert.ToInt32(json["C"]);
			}
			if (json.ContainsKey("D") && null != json["D"])
			{
				data.AttendanceTotalCount = System.Convert.ToInt32(json["D"]);
			}
			if (json.ContainsKey("E") && null != json["E"])
			{
				// Convert.ToBoolean accepts a boxed bool, a number (any non-zero value is true) or
				// the strings True and False in any letter case; any other string throws
				// FormatException.
				data.IsReward = System.Convert.ToBoolean(json["E"]);
			}
		}

		/// <summary>
		/// RegDate and EndDate are stored and read as plain ints; no date conversion happens in
		/// either direction.
		/// </summary>
		public static void Serialize_StoreMusicInfo(StoreMusicInfo data, ref System.Collections.Generic.Dictionary<string, object> json)
		{
			json["A"] = (object)data.MusicGroupKey;
			json["B"] = (object)data.RegDate;
			json["C"] = (object)data.EndDate;
		}

		public static void Deserialize_StoreMusicInfo(ref StoreMusicInfo data, System.Collections.Generic.Dictionary<string, object> json)
		{
			if (json.ContainsKey("A") && null != json["A"])
			{
				data.MusicGroupKey = System.Convert.ToInt32(json["A"]);
			}
			if (json.ContainsKey("B") && null != json["B"])
			{
				data.RegDate = System.Convert.ToInt32(json["B"]);
			}
			if (json.ContainsKey("C") && null != json["C"])
			{
				data.EndDate = System.Convert.ToInt32(json["C"]);
			}
		}

		/// <summary>
		/// EventName and SubName are written only when non-null, and Count always is. An EventInfo
		/// with both names null therefore serializes to just the C entry.
		/// </summary>
		public static void Serialize_EventInfo(EventInfo data, ref System.Collections.Generic.Dictionary<string, object> json)
		{
			if (data.EventName != null)
			{
				json["A"] = (object)data.EventName;
			}
			if (data.SubName != null)
			{
				json["B"] = (object)data.SubName;
			}
			json["C"] = (object)data.Count;
		}

		public static void Deserialize_EventInfo(ref EventInfo data, System.Collections.Generic.Dictionary<string, object> json)
		{
			if (json.ContainsKey("A") && null != json["A"])
			{
				data.EventName = (string)json["A"];
			}
			if (json.ContainsKey("B") && null != json["B"])
			{
				data.SubName = (string)json["B"];
			}
			if (json.ContainsKey("C") && null != json["C"])
			{
				data.Count = System.Convert.ToInt32(json["C"]);
			}
		}

		/// <summary>
		/// Two int fields, always written and read back only when their keys are present and
		/// non-null.
		/// </summary>
		public static void Serialize_ShowcaseInfo(ShowcaseInfo data, ref System.Collections.Generic.Dictionary<string, object> json)
		{
			json["A"] = (object)data.Season;
			json["B"] = (object)data.BestFloor;
		}

		public static void Deserialize_ShowcaseInfo(ref ShowcaseInfo data, System.Collections.Generic.Dictionary<string, object> json)
		{
			if (json.ContainsKey("A") && null != json["A"])
			{
				data.Season = System.Convert.ToInt32(json["A"]);
			}
			if (json.ContainsKey("B") && null != json["B"])
			{
				data.BestFloor = System.Convert.ToInt32(json["B"]);
			}
		}

		/// <summary>
		/// PeriodKey and RemainDay are written unconditionally; on reading, a missing key keeps the
		/// previous value.
		/// </summary>
		public static void Serialize_StorePeriodInfo(StorePeriodInfo data, ref System.Collections.Generic.Dictionary<string, object> json)
		{
			json["A"] = (object)data.PeriodKey;
			json["B"] = (object)data.RemainDay;
		}

		public static void Deserialize_StorePeriodInfo(ref StorePeriodInfo data, System.Collections.Generic.Dictionary<string, object> json)
		{
			if (json.ContainsKey("A") && null != json["A"])
			{
				data.PeriodKey = System.Convert.ToInt32(json["A"]);
			}
			if (json.ContainsKey("B") && null != json["B"])
			{
				data.RemainDay = System.Convert.ToInt32(json["B"]);
			}
		}

		/// <summary>
		/// Builds the login payload. Base notify fields go in first through Serialize_BaseNotify,
		/// then keys A to T. Nested objects become child dictionaries and collections become lists
		/// of child dictionaries, with null elements dropped. StoreEventBoughts becomes a list of
		/// boxed ints. Null nested objects or lists are left out, while TutorialStep,
		/// SingleRankingRemainTime and DailyChallengeLeagueType are always written. The derived
		/// keys come after the base call, so a base key with the same name would be overwritten.
		/// </summary>
		public static void Serialize_LoginNotify(LoginNotify data, ref System.Collections.Generic.Dictionary<string, object> json)
		{
			// A null notify leaves json exactly as it was passed in, with nothing added.
			if (null == data)
			{
				return;
			}

			ZenvoNia.Common.BaseNotify baseData = data;
			if (null != baseData)
			{
				// The base part goes into the same json dictionary, so base and derived entries
				// sit side by side in one flat object rather than nested.
				ZenvoNia.Common.MiniJsonConvert.Serialize_BaseNotify(baseData, ref json);
			}
			if (data.User != null)
			{
				System.Collections.Generic.Dictionary<string, object> dictionary = new System.Collections.Generic.Dictionary<string, object>();
				// The user becomes a nested dictionary under A, and Deserialize_LoginNotify
				// expects a Dictionary<string, object> there.
				Serialize_UserInfo(data.User, ref dictionary);
				json["A"] = dictionary;
			}
			if (null != data.Characters)
			{
				System.Collections.Generic.List<object> list = new System.Collections.Generic.List<object>();
				foreach (CharacterInfo character in data.Characters)
				{
					if (null != character)
					{
						System.Collections.Generic.Dictionary<string, object> dictionary2 = new System.Collections.Generic.Dictionary<string, object>();
						Serialize_CharacterInfo(character, ref dictionary2);
						list.Add(dictionary2);
					}
				}
				json["B"] = list;
			}
			if (null != data.PresetCharacters)
			{
				System.Collections.Generic.List<object> list2 = new System.Collections.Generic.List<object>();
				foreach (PresetCharacterInfo presetCharacter in data.PresetCharacters)
				{
					if (null != presetCharacter)
					{
						System.Collections.Generic.Dictionary<string, object> dictionary3 = new System.Collections.Generic.Dictionary<string, object>();
						Serialize_PresetCharacterInfo(presetCharacter, ref dictionary3);
						list2.Add(dictionary3);
					}
				}
				json["C"] = list2;
			}
			if (null != data.Items)
			{
				System.Collections.Generic.List<object> list3 = new System.Collections.Generic.List<object>();
				foreach (ItemInfo item in data.Items)
				{
					if (null != item)
					{
						System.Collections.Generic.Dictionary<string, object> dictionary4 = new System.Collections.Generic.Dictionary<string, object>();
						Serialize_ItemInfo(item, ref dictionary4);
						list3.Add(dictionary4);
					}
				}
				json["D"] = list3;
			}
			if (data.Campaign != null)
			{
				System.Collections.Generic.Dictionary<string, object> dictionary5 = new System.Collections.Generic.Dictionary<string, object>();
				Serialize_CampaignInfo(data.Campaign, ref dictionary5);
				json["E"] = dictionary5;
			}
			if (null != data.Acts)
			{
				System.Collections.Generic.List<object> list4 = new System.Collections.Generic.List<object>();
				foreach (ActInfo act in data.Acts)
				{
					if (null != act)
					{
						System.Collections.Generic.Dictionary<string, object> dictionary6 = new System.Collections.Generic.Dictionary<string, object>();
						Serialize_ActInfo(act, ref dictionary6);
						list4.Add(dictionary6);
					}
				}
				json["F"] = list4;
			}
			if (null != data.Stages)
			{
				System.Collections.Generic.List<object> list5 = new System.Collections.Generic.List<object>();
				foreach (StageInfo stage in data.Stages)
				{
					if (null != stage)
					{
						System.Collections.Generic.Dictionary<string, object> dictionary7 = new System.Collections.Generic.Dictionary<string, object>();
						Serialize_StageInfo(stage, ref dictionary7);
						list5.Add(dictionary7);
					}
				}
				json["G"] = list5;
			}
			if (null != data.Musics)
			{
				System.Collections.Generic.List<object> list6 = new System.Collections.Generic.List<object>();
				foreach (MusicInfo music in data.Musics)
				{
					if (null != music)
					{
						System.Collections.Generic.Dictionary<string, object> dictionary8 = new System.Collections.Generic.Dictionary<string, object>();
						Serialize_MusicInfo(music, ref dictionary8);
						list6.Add(dictionary8);
					}
				}
				json["H"] = list6;
			}
			if (data.Friend != null)
			{
				System.Collections.Generic.Dictionary<string, object> dictionary9 = new System.Collections.Generic.Dictionary<string, object>();
				Serialize_FriendInfo(data.Friend, ref dictionary9);
				json["I"] = dictionary9;
			}
			if (null != data.StoreEventBoughts)
			{
				System.Collections.Generic.List<object> list7 = new System.Collections.Generic.List<object>();
				// Store event ids are plain ints, so they are added as boxed values instead of
				// child dictionaries; there is no null filter because an int cannot be null.
				foreach (int storeEventBought in data.StoreEventBoughts)
				{
					list7.Add(storeEventBought);
				}
				json["J"] = list7;
			}
			if (null != data.Schedules)
			{
				System.Collections.Generic.List<object> list8 = new System.Collections.Generic.List<object>();
				foreach (ScheduleInfo schedule in data.Schedules)
				{
					if (null != schedule)
					{
						System.Collections.Generic.Dictionary<string, object> dictionary10 = new System.Collections.Generic.Dictionary<string, object>();
						Serialize_ScheduleInfo(schedule, ref dictionary10);
						list8.Add(dictionary10);
					}
				}
				json["K"] = list8;
			}
			if (data.Attendance != null)
			{
				System.Collections.Generic.Dictionary<string, object> dictionary11 = new System.Collections.Generic.Dictionary<string, object>();
				Serialize_AttendanceInfo(data.Attendance, ref dictionary11);
				json["L"] = dictionary11;
			}
			// TutorialStep and SingleRankingRemainTime have no null test and are always present in
			// the output.
			json["M"] = (object)data.TutorialStep;
			json["N"] = (object)data.SingleRankingRemainTime;
			if (null != data.StoreMusics)
			{
				System.Collections.Generic.List<object> list9 = new System.Collections.Generic.List<object>();
				foreach (StoreMusicInfo storeMusic in data.StoreMusics)
				{
					if (null != storeMusic)
					{
						System.Collections.Generic.Dictionary<string, object> dictionary12 = new System.Collections.Generic.Dictionary<string, object>();
						Serialize_StoreMusicInfo(storeMusic, ref dictionary12);
						list9.Add(dictionary12);
					}
				}
				json["O"] = list9;
			}
			if (data.PreLeagueResult != null)
			{
				System.Collections.Generic.Dictionary<string, object> dictionary13 = new System.Collections.Generic.Dictionary<string, object>();
				// PreLeagueResult is a DailyChallengeResultInfo and is written by that type's
				// serializer under key P.
				Serialize_DailyChallengeResultInfo(data.PreLeagueResult, ref dictionary13);
				json["P"] = dictionary13;
			}
			if (null != data.Events)
			{
				System.Collections.Generic.List<object> list10 = new System.Collections.Generic.List<object>();
				foreach (EventInfo evt in data.Events)
				{
					if (null != evt)
					{
						System.Collections.Generic.Dictionary<string, object> dictionary14 = new System.Collections.Generic.Dictionary<string, object>();
						Serialize_EventInfo(evt, ref dictionary14);
						list10.Add(dictionary14);
					}
				}
				json["Q"] = list10;
			}
			// The enum is stored as its underlying int, so a member declared as 3 is written as 3;
			// Deserialize_LoginNotify casts it back.
			json["R"] = (int)data.DailyChallengeLeagueType;
			if (data.Showcase != null)
			{
				System.Collections.Generic.Dictionary<string, object> dictionary15 = new System.Collections.Generic.Dictionary<string, object>();
				Serialize_ShowcaseInfo(data.Showcase, ref dictionary15);
				json["S"] = dictionary15;
			}
			if (null != data.Periods)
			{
				System.Collections.Generic.List<object> list11 = new System.Collections.Generic.List<object>();
				foreach (StorePeriodInfo period in data.Periods)
				{
					if (null != period)
					{
						System.Collections.Generic.Dictionary<string, object> dictionary16 = new System.Collections.Generic.Dictionary<string, object>();
						Serialize_StorePeriodInfo(period, ref dictionary16);
						list11.Add(dictionary16);
					}
				}
				json["T"] = list11;
			}
		}

		/// <summary>
		/// Fills an existing LoginNotify from the tree Serialize_LoginNotify produces, first the
		/// base notify fields, then keys A to T. Each present, non-null key replaces its field with
		/// a freshly built object or list. Absent or null keys leave the field as it was, so a
		/// partial payload updates only what it carries. data must already refer to an object,
		/// since its fields are written directly.
		/// </summary>
		public static void Deserialize_LoginNotify(ref LoginNotify data, System.Collections.Generic.Dictionary<string, object> json)
		{
			// baseData refers to the same object as data, so fields the base converter sets land
			// on data. Only a reassignment of baseData inside that call would not reach data.
			ZenvoNia.Common.BaseNotify baseData = data;
			if (null != baseData)
			{
				ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref baseData, json);
			}
			if (json.ContainsKey("A") && null != json["A"])
			{
				System.Collections.Generic.Dictionary<string, object> json2 = (System.Collections.Generic.Dictionary<string, object>)json["A"];
				// A new UserInfo is created before it is filled, so fields missing from A take a
				// new instance's values rather than those of the previous User. Passing data.User
				// by ref compiles only because User is a field; a property could not be passed
				// this way.
				data.User = new UserInfo();
				Deserialize_UserInfo(ref data.User, json2);
			}
			if (json.ContainsKey("B") && null != json["B"])
			{
				// A value under B that is not a List<object> throws InvalidCastException here,
				// before Characters is replaced.
				System.Collections.Generic.List<object> list = (System.Collections.Generic.List<object>)json["B"];
				data.Characters = new System.Collections.Generic.List<CharacterInfo>();
				foreach (object item in list)
				{
					System.Collections.Generic.Dictionary<string, object> dictionary = (System.Collections.Generic.Dictionary<string, object>)item;
					if (null != dictionary)
					{
						CharacterInfo data2 = new CharacterInfo();
						Deserialize_CharacterInfo(ref data2, dictionary);
						data.Characters.Add(data2);
					}
				}
			}
			if (json.ContainsKey("C") && null != json["C"])
			{
				System.Collections.Generic.List<object> list2 = (System.Collections.Generic.List<object>)json["C"];
				data.PresetCharacters = new System.Collections.Generic.List<PresetCharacterInfo>();
				foreach (object item2 in list2)
				{
					System.Collections.Generic.Dictionary<string, object> dictionary2 = (System.Collections.Generic.Dictionary<string, object>)item2;
					if (null != dictionary2)
					{
						PresetCharacterInfo data3 = new PresetCharacterInfo();
						Deserialize_PresetCharacterInfo(ref data3, dictionary2);
						data.PresetCharacters.Add(data3);
					}
				}
			}
			if (json.ContainsKey("D") && null != json["D"])
			{
				System.Collections.Generic.List<object> list3 = (System.Collections.Generic.List<object>)json["D"];
				data.Items = new System.Collections.Generic.List<ItemInfo>();
				foreach (object item3 in list3)
				{
					System.Collections.Generic.Dictionary<string, object> dictionary3 = (System.Collections.Generic.Dictionary<string, object>)item3;
					if (null != dictionary3)
					{
						ItemInfo data4 = new ItemInfo();
						Deserialize_ItemInfo(ref data4, dictionary3);
						data.Items.Add(data4);
					}
				}
			}
			if (json.ContainsKey("E") && null != json["E"])
			{
				System.Collections.Generic.Dictionary<string, object> json3 = (System.Collections.Generic.Dictionary<string, object>)json["E"];
				data.Campaign = new CampaignInfo();
				Deserialize_CampaignInfo(ref data.Campaign, json3);
			}
			if (json.ContainsKey("F") && null != json["F"])
			{
				System.Collections.Generic.List<object> list4 = (System.Collections.Generic.List<object>)json["F"];
				data.Acts = new System.Collections.Generic.List<ActInfo>();
				foreach (object item4 in list4)
				{
					System.Collections.Generic.Dictionary<string, object> dictionary4 = (System.Collections.Generic.Dictionary<string, object>)item4;
					if (null != dictionary4)
					{
						ActInfo data5 = new ActInfo();
						Deserialize_ActInfo(ref data5, dictionary4);
						data.Acts.Add(data5);
					}
				}
			}
			if (json.ContainsKey("G") && null != json["G"])
			{
				System.Collections.Generic.List<object> list5 = (System.Collections.Generic.List<object>)json["G"];
				data.Stages = new System.Collections.Generic.List<StageInfo>();
				foreach (object item5 in list5)
				{
					System.Collections.Generic.Dictionary<string, object> dictionary5 = (System.Collections.Generic.Dictionary<string, object>)item5;
					if (null != dictionary5)
					{
						StageInfo data6 = new StageInfo();
						Deserialize_StageInfo(ref data6, dictionary5);
						data.Stages.Add(data6);
					}
				}
			}
			if (json.ContainsKey("H") && null != json["H"])
			{
				System.Collections.Generic.List<object> list6 = (System.Collections.Generic.List<object>)json["H"];
				data.Musics = new System.Collections.Generic.List<MusicInfo>();
				foreach (object item6 in list6)
				{
					System.Collections.Generic.Dictionary<string, object> dictionary6 = (System.Collections.Generic.Dictionary<string, object>)item6;
					if (null != dictionary6)
					{
						MusicInfo data7 = new MusicInfo();
						Deserialize_MusicInfo(ref data7, dictionary6);
						data.Musics.Add(data7);
					}
				}
			}
			if (json.ContainsKey("I") && null != json["I"])
			{
				System.Collections.Generic.Dictionary<string, object> json4 = (System.Collections.Generic.Dictionary<string, object>)json["I"];
				data.Friend = new FriendInfo();
				Deserialize_FriendInfo(ref data.Friend, json4);
			}
			if (json.ContainsKey("J") && null != json["J"])
			{
				// Each element is converted with Convert.ToInt32. A null element becomes 0 rather
				// than being skipped, because Convert.ToInt32 returns 0 for a null object.
				System.Collections.Generic.List<object> list7 = (System.Collections.Generic.List<object>)json["J"];
				data.StoreEventBoughts = new System.Collections.Generic.List<int>();
				foreach (object item7 in list7)
				{
					data.StoreEventBoughts.Add(System.Convert.ToInt32(item7));
				}
			}
			if (json.ContainsKey("K") && null != json["K"])
			{
				System.Collections.Generic.List<object> list8 = (System.Collections.Generic.List<object>)json["K"];
				data.Schedules = new System.Collections.Generic.List<ScheduleInfo>();
				foreach (object item8 in list8)
				{
					System.Collections.Generic.Dictionary<string, object> dictionary7 = (System.Collections.Generic.Dictionary<string, object>)item8;
					if (null != dictionary7)
					{
						ScheduleInfo data8 = new ScheduleInfo();
						Deserialize_ScheduleInfo(ref data8, dictionary7);
						data.Schedules.Add(data8);
					}
				}
			}
			if (json.ContainsKey("L") && null != json["L"])
			{
				System.Collections.Generic.Dictionary<string, object> json5 = (System.Collections.Generic.Dictionary<string, object>)json["L"];
				data.Attendance = new AttendanceInfo();
				Deserialize_AttendanceInfo(ref data.Attendance, json5);
			}
			if (json.ContainsKey("M") && null != json["M"])
			{
				data.TutorialStep = System.Convert.ToInt32(json["M"]);
			}
			if (json.ContainsKey("N") && null != json["N"])
			{
				data.SingleRankingRemainTime = System.Convert.ToInt32(json["N"]);
			}
			if (json.ContainsKey("O") && null != json["O"])
			{
				System.Collections.Generic.List<object> list9 = (System.Collections.Generic.List<object>)json["O"];
				data.StoreMusics = new System.Collections.Generic.List<StoreMusicInfo>();
				foreach (object item9 in list9)
				{
					System.Collections.Generic.Dictionary<string, object> dictionary8 = (System.Collections.Generic.Dictionary<string, object>)item9;
					if (null != dictionary8)
					{
						StoreMusicInfo data9 = new StoreMusicInfo();
						Deserialize_StoreMusicInfo(ref data9, dictionary8);
						data.StoreMusics.Add(data9);
					}
				}
			}
			if (json.ContainsKey("P") && null != json["P"])
			{
				System.Collections.Generic.Dictionary<string, object> json6 = (System.Collections.Generic.Dictionary<string, object>)json["P"];
				data.PreLeagueResult = new DailyChallengeResultInfo();
				Deserialize_DailyChallengeResultInfo(ref data.PreLeagueResult, json6);
			}
			if (json.ContainsKey("Q") && null != json["Q"])
			{
				System.Collections.Generic.List<object> list10 = (System.Collections.Generic.List<object>)json["Q"];
				data.Events = new System.Collections.Generic.List<EventInfo>();
				foreach (object item10 in list10)
				{
					System.Collections.Generic.Dictionary<string, object> dictionary9 = (System.Collections.Generic.Dictionary<string, object>)item10;
					if (null != dictionary9)
					{
						EventInfo data10 = new EventInfo();
						Deserialize_EventInfo(ref data10, dictionary9);
						data.Events.Add(data10);
					}
				}
			}
			if (json.ContainsKey("R") && null != json["R"])
			{
				// Any integer casts to eLeagueType, so a value with no named member is kept as
				// that number.
				data.DailyChallengeLeagueType = (eLeagueType)System.Convert.ToInt32(json["R"]);
			}
			if (json.ContainsKey("S") && null != json["S"])
			{
				System.Collections.Generic.Dictionary<string, object> json7 = (System.Collections.Generic.Dictionary<string, object>)json["S"];
				data.Showcase = new ShowcaseInfo();
				Deserialize_ShowcaseInfo(ref data.Showcase, json7);
			}
			if (json.ContainsKey("T") && null != json["T"])
			{
				System.Collections.Generic.List<object> list11 = (System.Collections.Generic.List<object>)json["T"];
				data.Periods = new System.Collections.Generic.List<StorePeriodInfo>();
				foreach (object item11 in list11)
				{
					System.Collections.Generic.Dictionary<string, object> dictionary10 = (System.Collections.Generic.Dictionary<string, object>)item11;
					if (null != dictionary10)
					{
						StorePeriodInfo data11 = new StorePeriodInfo();
						Deserialize_StorePeriodInfo(ref data11, dictionary10);
						data.Periods.Add(data11);
					}
				}
			}
		}

		/// <summary>
		/// Writes the base request fields through Serialize_BaseRequest, then the login fields.
		/// LoginMode, TransferMode and OSType are always written as ints, and the string fields
		/// only when non-null. A null request leaves json unchanged.
		/// </summary>
		public static void Serialize_PlatformLoginRequest(PlatformLoginRequest data, ref System.Collections.Generic.Dictionary<string, object> json)
		{
			if (null == data)
			{
				return;
			}

			ZenvoNia.Common.BaseRequest baseData = data;
			if (null != baseData)
			{
				ZenvoNia.Common.MiniJsonConvert.Serialize_BaseRequest(baseData, ref json);
			}
			json["LM"] = (int)data.LoginMode;
			json["TM"] = (int)data.TransferMode;
			if (data.Nick != null)
			{
				json["NI"] = (object)data.Nick;
			}
			if (data.KakaoNumber != null)
			{
				json["KN"] = (object)data.KakaoNumber;
			}
			if (data.ProfileID != null)
			{
				// FriendInfo also uses PID as a key, but the two types write into different
				// dictionaries, so the entries never collide.
				json["PID"] = (object)data.ProfileID;
			}
			if (data.DeviceID != null)
			{
				json["DID"] = (object)data.DeviceID;
			}
			// OSType goes out as its int value, like the other enums, so the reader must cast the
			// same number back to eOSType.
			json["OST"] = (int)data.OSType;
			if (data.OSVersion != null)
			{
				json["OSV"] = (object)data.OSVersion;
			}
			if (data.StoreName != null)
			{
				json["SN"] = (object)data.StoreName;
			}
			if (data.LanguageCode != null)
			{
				json["LC"] = (object)data.LanguageCode;
			}
		}

		/// <summary>
		/// Mirrors the serializer: base request fields come first through Deserialize_BaseRequest,
		/// then each key is read only if present and non-null. Enum keys go through Convert.ToInt32
		/// and a cast, and strings through a direct cast that throws on any value that is not a
		/// string.
		/// </summary>
		public static void Deserialize_PlatformLoginRequest(ref PlatformLoginRequest data, System.Collections.Generic.Dictionary<string, object> json)
		{
			ZenvoNia.Common.BaseRequest baseData = data;
			if (null != baseData)
			{
				ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref baseData, json);
			}
			if (json.ContainsKey("LM") && null != json["LM"])
			{
				data.LoginMode = (eLoginMode)System.Convert.ToInt32(json["LM"]);
			}
			if (json.ContainsKey("TM") && null != json["TM"])
			{
				data.TransferMode = (eTransferMode)System.Convert.ToInt32(json["TM"]);
			}
			if (json.ContainsKey("NI") && null != json["NI"])
			{
				data.Nick = (string)json["NI"];
			}
			if (json.ContainsKey("KN") && null != json["KN"])
			{
				data.KakaoNumber = (string)json["KN"];
			}
			if (json.ContainsKey("PID") && null != json["PID"])
			{
				data.ProfileID = (string)json["PID"];
			}
			if (json.ContainsKey("DID") && null != json["DID"])
			{
				data.DeviceID = (string)json["DID"];
			}
			if (json.ContainsKey("OST") && null != json["OST"])
			{
				data.OSType = (eOSType)System.Convert.ToInt32(json["OST"]);
			}
			if (json.ContainsKey("OSV") && null != json["OSV"])
			{
				data.OSVersion = (string)json["OSV"];
			}
			if (json.ContainsKey("SN") && null != json["SN"])
			{
				data.StoreName = (string)json["SN"];
			}
			if (json.ContainsKey("LC") && null != json["LC"])
			{
				data.LanguageCode = (string)json["LC"];
			}
		}

		/// <summary>
		/// After the base notify fields, writes UID, IUC and LM unconditionally, with the LoginMode
		/// enum sent as its int value.
		/// </summary>
		public static void Serialize_PlatformLoginNotify(PlatformLoginNotify data, ref System.Collections.Generic.Dictionary<string, object> json)
		{
			if (null == data)
			{
				return;
			}

			ZenvoNia.Common.BaseNotify baseData = data;
			if (null != baseData)
			{
				ZenvoNia.Common.MiniJsonConvert.Serialize_BaseNotify(baseData, ref json);
			}
			json["UID"] = (object)data.UID;
			json["IUC"] = (object)data.IsUserCreate;
			json["LM"] = (int)data.LoginMode;
		}

		public static void Deserialize_PlatformLoginNotify(ref PlatformLoginNotify data, System.Collections.Generic.Dictionary<string, object> json)
		{
			ZenvoNia.Common.BaseNotify baseData = data;
			if (null != baseData)
			{
				ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref baseData, json);
			}
			if (json.ContainsKey("UID") && null != json["UID"])
			{
				// UID is read with Convert.ToInt64, so values past the int range are kept.
				data.UID = System.Convert.ToInt64(json["UID"]);
			}
			if (json.ContainsKey("IUC") && null != json["IUC"])
			{
				data.IsUserCreate = System.Convert.ToBoolean(json["IUC"]);
			}
			if (json.ContainsKey("LM") && null != json["LM"])
			{
				data.LoginMode = (eLoginMode)System.Convert.ToInt32(json["LM"]);
			}
		}
		/// <summary>
		/// Uses the full words Type, Value and Count as keys instead of short codes, so these exact
		/// spellings must match between this method and Deserialize_StoreItemReward.
		/// </summary>
		public static void Serialize_StoreItemReward(StoreItemReward data, ref System.Collections.Generic.Dictionary<string, object> json)
		{
			json["Type"] = (int)data.Type;
			json["Value"] = (object)data.Value;
			json["Count"] = (object)data.Count;
		}

		public static void Deserialize_StoreItemReward(ref StoreItemReward data, System.Collections.Generic.Dictionary<string, object> json)
		{
			if (json.ContainsKey("Type") && null != json["Type"])
			{
				// Type comes back through Convert.ToInt32 and a cast to eRewardType, which accepts
				// any integer, named or not.
				data.Type = (eRewardType)System.Convert.ToInt32(json["Type"]);
			}
			if (json.ContainsKey("Value") && null != json["Value"])
			{
				data.Value = System.Convert.ToInt32(json["Value"]);
			}
			if (json.ContainsKey("Count") && null != json["Count"])
			{
				data.Count = System.Convert.ToInt32(json["Count"]);
			}
		}

		/// <summary>
		/// Writes the base request fields, then StoreKey under SK and the GachaUseType enum as an
		/// int under GUT; a null request adds nothing to json.
		/// </summary>
		public static void Serialize_StoreBuyRequest(StoreBuyRequest data, ref System.Collections.Generic.Dictionary<string, object> json)
		{
			if (null == data)
			{
				return;
			}

			ZenvoNia.Common.BaseRequest baseData = data;
			if (null != baseData)
			{
				ZenvoNia.Common.MiniJsonConvert.Serialize_BaseRequest(baseData, ref json);
			}
			json["SK"] = (object)data.StoreKey;
			json["GUT"] = (int)data.GachaUseType;
		}
	}
}
