/*
 * Converts store, user-account, patch-data and temporary character, gift and item messages to and
 * from string-keyed dictionaries, using short tags or member names as keys. For request and notify
 * messages, each method first passes the object to the matching base-type converter in
 * ZenvoNia.Common.MiniJsonConvert, which works on the same object and the same dictionary, and
 * then adds or reads the derived fields. Nested objects and lists go through the element
 * converters for rewards, characters, items, honor items and patch data, which produce nested
 * dictionaries and List<object> values. Serializers drop null objects, null lists, null list
 * elements and null strings. Deserializers leave a field untouched when its key is missing or
 * holds null, so a target object keeps its earlier value for every absent key.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;

using ZenvoNia.Client;
using ZenvoNia.Common;

namespace RCommon
{
	public partial class MiniJsonConvert
	{
		/// <summary>
		/// Fills an existing StoreBuyRequest from json. data must be non-null whenever SK or GUT is
		/// present, because the field assignments below dereference it without a check.
		/// </summary>
		public static void Deserialize_StoreBuyRequest(ref StoreBuyRequest data, Dictionary<string, System.Object> json)
		{
			// var_base refers to the same object as data, so base fields written through it land
			// on data. The ref lets the callee replace var_base itself, and such a replacement
			// would not reach data.
			BaseRequest var_base = data as BaseRequest;
			if (var_base != null)
			{
				ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref var_base, json);
			}
			// Both tests are needed. The indexer throws KeyNotFoundException on a missing key, and
			// Convert.ToInt32(null) returns 0, which would silently overwrite the field with zero.
			if(json.ContainsKey("SK") && json["SK"] != null)
			{
				// Convert.ToInt32 accepts any numeric or numeric-string value. A long outside the
				// int range throws OverflowException, and a double is rounded to the nearest value
				// with ties to even, so 2.5 becomes 2 and 3.5 becomes 4.
				data.StoreKey = Convert.ToInt32(json["SK"]);
			}
			if(json.ContainsKey("GUT") && json["GUT"] != null)
			{
				// The enum cast does not check that the number is a defined member, so an unknown
				// value such as 99 is stored as is.
				data.GachaUseType = (eStoreGachaUseType)(Convert.ToInt32(json["GUT"]));
			}
		}
		/// <summary>
		/// Writes into the caller's dictionary, which may already hold entries. Base fields go in
		/// first and the derived keys are then set with the indexer, so a key also used by the base
		/// converter would end up holding the derived value.
		/// </summary>
		public static void Serialize_StoreBuyNotify(StoreBuyNotify data, ref Dictionary<string, System.Object> json)
		{
			if(data == null) return;
			BaseNotify var_base = data as BaseNotify;
			if (var_base != null)
			{
				ZenvoNia.Common.MiniJsonConvert.Serialize_BaseNotify(var_base, ref json);
			}
			// A null Rewards list writes no RE key at all, while an empty list writes an empty
			// array. On reading, the first leaves Rewards as it was and the second replaces it
			// with an empty list.
			if(data.Rewards != null)
			{
				List<object> p_list = new List<object>();
				foreach (StoreItemReward v_Rewards in data.Rewards)
				{
					// Null elements are skipped rather than written, so the output can be shorter
					// than Rewards: three rewards with one null come out as two entries.
					if(v_Rewards != null)
					{
						Dictionary<string, System.Object> v_Rewards_json = new Dictionary<string, System.Object>();
						Serialize_StoreItemReward(v_Rewards, ref v_Rewards_json);
						p_list.Add(v_Rewards_json);
					}
				}
				json["RE"] = p_list;
			}
			// The scalar counters are value types and are written unconditionally, so every one of
			// these keys appears even when its value is zero.
			json["RG"] = data.RefreshGold;
			json["RC"] = data.RefreshCash;
			json["RH"] = data.RefreshHonor;
			json["RCS"] = data.RefreshCampaignSta;
			json["RCSR"] = data.RefreshCampaignStaRemainSecond;
			json["RSR"] = data.RefreshSingleRankingSta;
			json["RSRR"] = data.RefreshSingleRankingStaRemainSecond;
			json["RFGR"] = data.RereshFreeGachaRemain;
			json["RFGC"] = data.RereshFreeGachaCount;
			json["RFGU"] = data.RereshFreeGachaUseRemain;
			json["RFGSC"] = data.RereshFreeGachaSpecialCount;
			json["RFGSU"] = data.RereshFreeGachaSpecialUseRemain;
			json["GTC"] = data.GachaTicketCount;
			json["GSTC"] = data.GachaSpecialTicketCount;
			// The character list uses RC2 because RC already holds RefreshCash in this same
			// dictionary; a second write to RC would replace the cash value.
			if(data.RefreshCharacters != null)
			{
				List<object> p_list = new List<object>();
				foreach (CharacterInfo v_RefreshCharacters in data.RefreshCharacters)
				{
					if(v_RefreshCharacters != null)
					{
						Dictionary<string, System.Object> v_RefreshCharacters_json = new Dictionary<string, System.Object>();
						Serialize_CharacterInfo(v_RefreshCharacters, ref v_RefreshCharacters_json);
						p_list.Add(v_RefreshCharacters_json);
					}
				}
				json["RC2"] = p_list;
			}
			if(data.RefreshItems != null)
			{
				List<object> p_list = new List<object>();
				foreach (ItemInfo v_RefreshItems in data.RefreshItems)
				{
					if(v_RefreshItems != null)
					{
						Dictionary<string, System.Object> v_RefreshItems_json = new Dictionary<string, System.Object>();
						Serialize_ItemInfo(v_RefreshItems, ref v_RefreshItems_json);
						p_list.Add(v_RefreshItems_json);
					}
				}
				json["RI"] = p_list;
			}
			if(data.RefreshHonorBoughts != null)
			{
				List<object> p_list = new List<object>();
				// Each int is boxed into a new List<object>, so the dictionary holds a copy rather
				// than the original collection. Later changes to RefreshHonorBoughts therefore do
				// not show up in json.
				foreach (int v_RefreshHonorBoughts in data.RefreshHonorBoughts)
				{
					p_list.Add(v_RefreshHonorBoughts);
				}
				json["RHB"] = p_list;
			}
			if(data.RefreshEventBoughts != null)
			{
				List<object> p_list = new List<object>();
				foreach (int v_RefreshEventBoughts in data.RefreshEventBoughts)
				{
					p_list.Add(v_RefreshEventBoughts);
				}
				json["REB"] = p_list;
			}
		}
		/// <summary>
		/// Reads keys in the same set the serializer writes. Each list key that is present replaces
		/// the whole target list with a new one, so entries from an earlier fill are discarded
		/// rather than merged.
		/// </summary>
		public static void Deserialize_StoreBuyNotify(ref StoreBuyNotify data, Dictionary<string, System.Object> json)
		{
			BaseNotify var_base = data as BaseNotify;
			if (var_base != null)
			{
				ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref var_base, json);
			}
			if(json.ContainsKey("RE") && json["RE"] != null)
			{
				// The value must already be a List<object>. Any other type, such as an array,
				// makes this cast throw InvalidCastException.
				List<object> p_list = (List<object>)json["RE"];
				data.Rewards = new List<StoreItemReward>();
				foreach (object p_list_json in p_list)
				{
					// Each element must be a dictionary or null. A null element casts to null and
					// is skipped, so a JSON array of three with one null rebuilds into two
					// rewards.
					Dictionary<string, System.Object> v_val = (Dictionary<string, System.Object>)p_list_json;
					if(v_val != null)
					{
						// A fresh StoreItemReward per element means Deserialize_StoreItemReward
						// starts from default field values for every entry, and absent keys stay
						// at those defaults.
						StoreItemReward v_fil = new StoreItemReward();
						Deserialize_StoreItemReward(ref v_fil, v_val);
						data.Rewards.Add(v_fil);
					}
				}
			}
			if(json.ContainsKey("RG") && json["RG"] != null)
			{
				data.RefreshGold = Convert.ToInt32(json["RG"]);
			}
			if(json.ContainsKey("RC") && json["RC"] != null)
			{
				data.RefreshCash = Convert.ToInt32(json["RC"]);
			}
			if(json.ContainsKey("RH") && json["RH"] != null)
			{
				data.RefreshHonor = Convert.ToInt32(json["RH"]);
			}
			if(json.ContainsKey("RCS") && json["RCS"] != null)
			{
				data.RefreshCampaignSta = Convert.ToInt32(json["RCS"]);
			}
			if(json.ContainsKey("RCSR") && json["RCSR"] != null)
			{
				data.RefreshCampaignStaRemainSecond = Convert.ToInt32(json["RCSR"]);
			}
			if(json.ContainsKey("RSR") && json["RSR"] != null)
			{
				data.RefreshSingleRankingSta = Convert.ToInt32(json["RSR"]);
			}
			if(json.ContainsKey("RSRR") && json["RSRR"] != null)
			{
				data.RefreshSingleRankingStaRemainSecond = Convert.ToInt32(json["RSRR"]);
			}
			if(json.ContainsKey("RFGR") && json["RFGR"] != null)
			{
				data.RereshFreeGachaRemain = Convert.ToInt32(json["RFGR"]);
			}
			if(json.ContainsKey("RFGC") && json["RFGC"] != null)
			{
				data.RereshFreeGachaCount = Convert.ToInt32(json["RFGC"]);
			}
			if(json.ContainsKey("RFGU") && json["RFGU"] != null)
			{
				data.RereshFreeGachaUseRemain = Convert.ToInt32(json["RFGU"]);
			}
			if(json.ContainsKey("RFGSC") && json["RFGSC"] != null)
			{
				data.RereshFreeGachaSpecialCount = Convert.ToInt32(json["RFGSC"]);
			}
			if(json.ContainsKey("RFGSU") && json["RFGSU"] != null)
			{
				data.RereshFreeGachaSpecialUseRemain = Convert.ToInt32(json["RFGSU"]);
			}
			if(json.ContainsKey("GTC") && json["GTC"] != null)
			{
				data.GachaTicketCount = Convert.ToInt32(json["GTC"]);
			}
			if(json.ContainsKey("GSTC") && json["GSTC"] != null)
			{
				data.GachaSpecialTicketCount = Convert.ToInt32(json["GSTC"]);
			}
			// RC2 carries the character list, which is kept apart from the RC key read above as
			// RefreshCash.
			if(json.ContainsKey("RC2") && json["RC2"] != null)
			{
				List<object> p_list = (List<object>)json["RC2"];
				data.RefreshCharacters = new List<CharacterInfo>();
				foreach (object p_list_json in p_list)
				{
					Dictionary<string, System.Object> v_val = (Dictionary<string, System.Object>)p_list_json;
					if(v_val != null)
					{
						CharacterInfo v_fil = new CharacterInfo();
						Deserialize_CharacterInfo(ref v_fil, v_val);
						data.RefreshCharacters.Add(v_fil);
					}
				}
			}
			if(json.ContainsKey("RI") && json["RI"] != null)
			{
				List<object> p_list = (List<object>)json["RI"];
				data.RefreshItems = new List<ItemInfo>();
				foreach (object p_list_json in p_list)
				{
					Dictionary<string, System.Object> v_val = (Dictionary<string, System.Object>)p_list_json;
					if(v_val != null)
					{
						ItemInfo v_fil = new ItemInfo();
						Deserialize_ItemInfo(ref v_fil, v_val);
						data.RefreshItems.Add(v_fil);
					}
				}
			}
			if(json.ContainsKey("RHB") && json["RHB"] != null)
			{
				List<object> p_list = (List<object>)json["RHB"];
				data.RefreshHonorBoughts = new List<int>();
				foreach (object p_list_json in p_list)
				{
					// Integer elements are not null-checked before conversion. Convert.ToInt32
					// turns a null element into 0, so [4, null] becomes [4, 0].
					data.RefreshHonorBoughts.Add(Convert.ToInt32(p_list_json));
				}
			}
			if(json.ContainsKey("REB") && json["REB"] != null)
			{
				List<object> p_list = (List<object>)json["REB"];
				data.RefreshEventBoughts = new List<int>();
				foreach (object p_list_json in p_list)
				{
					data.RefreshEventBoughts.Add(Convert.ToInt32(p_list_json));
				}
			}
		}
		/// <summary>
		/// Has no null check on data; Serialize_StoreHonorRefreshNotify skips null elements before
		/// calling. All five fields are always written, with Type stored as its underlying int.
		/// </summary>
		public static void Serialize_StoreHonorItemInfo(StoreHonorItemInfo data, ref Dictionary<string, System.Object> json)
		{
			json["SID"] = data.StoreID;
			json["TY"] = (int)data.Type;
			json["VA"] = data.Value;
			json["CO"] = data.Count;
			json["PR"] = data.Price;
		}
		/// <summary>
		/// Writes straight into data with no base step, so data must be non-null whenever any of
		/// the five keys is present. Deserialize_StoreHonorRefreshNotify passes a new instance for
		/// each element.
		/// </summary>
		public static void Deserialize_StoreHonorItemInfo(ref StoreHonorItemInfo data, Dictionary<string, System.Object> json)
		{
			if(json.ContainsKey("SID") && json["SID"] != null)
			{
				data.StoreID = Convert.ToInt32(json["SID"]);
			}
			if(json.ContainsKey("TY") && json["TY"] != null)
			{
				data.Type = (eRewardType)(Convert.ToInt32(json["TY"]));
			}
			if(json.ContainsKey("VA") && json["VA"] != null)
			{
				data.Value = Convert.ToInt32(json["VA"]);
			}
			if(json.ContainsKey("CO") && json["CO"] != null)
			{
				data.Count = Convert.ToInt32(json["CO"]);
			}
			if(json.ContainsKey("PR") && json["PR"] != null)
			{
				data.Price = Convert.ToInt32(json["PR"]);
			}
		}
		/// <summary>
		/// Writes the base request fields and then RefreshType as its underlying int under RT,
		/// which Deserialize_StoreHonorRefreshRequest casts back without a range check.
		/// </summary>
		public static void Serialize_StoreHonorRefreshRequest(StoreHonorRefreshRequest data, ref Dictionary<string, System.Object> json)
		{
			if(data == null) return;
			BaseRequest var_base = data as BaseRequest;
			if (var_base != null)
			{
				ZenvoNia.Common.MiniJsonConvert.Serialize_BaseRequest(var_base, ref json);
			}
			json["RT"] = (int)data.RefreshType;
		}
		public static void Deserialize_StoreHonorRefreshRequest(ref StoreHonorRefreshRequest data, Dictionary<string, System.Object> json)
		{
			BaseRequest var_base = data as BaseRequest;
			if (var_base != null)
			{
				ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref var_base, json);
			}
			if(json.ContainsKey("RT") && json["RT"] != null)
			{
				data.RefreshType = (eHonorRefreshType)(Convert.ToInt32(json["RT"]));
			}
		}
		/// <summary>
		/// Produces HL as a list of nested dictionaries built by Serialize_StoreHonorItemInfo, HB
		/// as a list of boxed ints, and RC as the cash value. RC here belongs to this message
		/// alone, so a tag only has meaning within one message type.
		/// </summary>
		public static void Serialize_StoreHonorRefreshNotify(StoreHonorRefreshNotify data, ref Dictionary<string, System.Object> json)
		{
			if(data == null) return;
			BaseNotify var_base = data as BaseNotify;
			if (var_base != null)
			{
				ZenvoNia.Common.MiniJsonConvert.Serialize_BaseNotify(var_base, ref json);
			}
			if(data.HonorLists != null)
			{
				List<object> p_list = new List<object>();
				foreach (StoreHonorItemInfo v_HonorLists in data.HonorLists)
				{
					if(v_HonorLists != null)
					{
						Dictionary<string, System.Object> v_HonorLists_json = new Dictionary<string, System.Object>();
						Serialize_StoreHonorItemInfo(v_HonorLists, ref v_HonorLists_json);
						p_list.Add(v_HonorLists_json);
					}
				}
				json["HL"] = p_list;
			}
			if(data.HonorBoughts != null)
			{
				List<object> p_list = new List<object>();
				foreach (int v_HonorBoughts in data.HonorBoughts)
				{
					p_list.Add(v_HonorBoughts);
				}
				json["HB"] = p_list;
			}
			// RefreshCash is always written, even when HonorLists and HonorBoughts are null and
			// their keys are left out.
			json["RC"] = data.RefreshCash;
		}
		/// <summary>
		/// Mirrors Serialize_StoreHonorRefreshNotify. HL and HB each rebuild their list from
		/// scratch when present, and RC updates RefreshCash only when it is present and non-null.
		/// </summary>
		public static void Deserialize_StoreHonorRefreshNotify(ref StoreHonorRefreshNotify data, Dictionary<string, System.Object> json)
		{
			BaseNotify var_base = data as BaseNotify;
			if (var_base != null)
			{
				ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref var_base, json);
			}
			// A present but empty HL array still replaces HonorLists with an empty list. Only a
			// missing or null key leaves the old list in place.
			if(json.ContainsKey("HL") && json["HL"] != null)
			{
				List<object> p_list = (List<object>)json["HL"];
				data.HonorLists = new List<StoreHonorItemInfo>();
				foreach (object p_list_json in p_list)
				{
					Dictionary<string, System.Object> v_val = (Dictionary<string, System.Object>)p_list_json;
					if(v_val != null)
					{
						StoreHonorItemInfo v_fil = new StoreHonorItemInfo();
						Deserialize_StoreHonorItemInfo(ref v_fil, v_val);
						data.HonorLists.Add(v_fil);
					}
				}
			}
			if(json.ContainsKey("HB") && json["HB"] != null)
			{
				List<object> p_list = (List<object>)json["HB"];
				data.HonorBoughts = new List<int>();
				foreach (object p_list_json in p_list)
				{
					data.HonorBoughts.Add(Convert.ToInt32(p_list_json));
				}
			}
			if(json.ContainsKey("RC") && json["RC"] != null)
			{
				data.RefreshCash = Convert.ToInt32(json["RC"]);
			}
		}
		/// <summary>
		/// String fields are written only when non-null, so a null ProfileID produces no PID key
		/// rather than a JSON null. On reading, the field then keeps its earlier value.
		/// </summary>
		public static void Serialize_UserSignOutRequest(UserSignOutRequest data, ref Dictionary<string, System.Object> json)
		{
			if(data == null) return;
			BaseRequest var_base = data as BaseRequest;
			if (var_base != null)
			{
				ZenvoNia.Common.MiniJsonConvert.Serialize_BaseRequest(var_base, ref json);
			}
			if(data.ProfileID != null) json["PID"] = data.ProfileID;
			if(data.DeviceID != null) json["DID"] = data.DeviceID;
		}
		public static void Deserialize_UserSignOutRequest(ref UserSignOutRequest data, Dictionary<string, System.Object> json)
		{
			BaseRequest var_base = data as BaseRequest;
			if (var_base != null)
			{
				ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref var_base, json);
			}
			// The direct string cast requires the stored value to be a string. A number under PID
			// throws InvalidCastException instead of being converted.
			if(json.ContainsKey("PID") && json["PID"] != null) data.ProfileID = (string)json["PID"];
			if(json.ContainsKey("DID") && json["DID"] != null) data.DeviceID = (string)json["DID"];
		}
		/// <summary>
		/// UserSignOutNotify carries nothing beyond its base fields, so serialization is only the
		/// base step, and a null data writes nothing at all.
		/// </summary>
		public static void Serialize_UserSignOutNotify(UserSignOutNotify data, ref Dictionary<string, System.Object> json)
		{
			if(data == null) return;
			BaseNotify var_base = data as BaseNotify;
			if (var_base != null)
			{
				ZenvoNia.Common.MiniJsonConvert.Serialize_BaseNotify(var_base, ref json);
			}
		}
		public static void Deserialize_UserSignOutNotify(ref UserSignOutNotify data, Dictionary<string, System.Object> json)
		{
			BaseNotify var_base = data as BaseNotify;
			if (var_base != null)
			{
				ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref var_base, json);
			}
		}
		/// <summary>
		/// L is always written as the int value of LoginMode. N, PID and DID appear only for
		/// non-null strings.
		/// </summary>
		public static void Serialize_UserCreateRequest(UserCreateRequest data, ref Dictionary<string, System.Object> json)
		{
			if(data == null) return;
			BaseRequest var_base = data as BaseRequest;
			if (var_base != null)
			{
				ZenvoNia.Common.MiniJsonConvert.Serialize_BaseRequest(var_base, ref json);
			}
			json["L"] = (int)data.LoginMode;
			if(data.Nick != null) json["N"] = data.Nick;
			if(data.ProfileID != null) json["PID"] = data.ProfileID;
			if(data.DeviceID != null) json["DID"] = data.DeviceID;
		}
		public static void Deserialize_UserCreateRequest(ref UserCreateRequest data, Dictionary<string, System.Object> json)
		{
			BaseRequest var_base = data as BaseRequest;
			if (var_base != null)
			{
				ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref var_base, json);
			}
			// LoginMode is cast from whatever int arrives, so a number outside eLoginMode's
			// members is kept without error.
			if(json.ContainsKey("L") && json["L"] != null)
			{
				data.LoginMode = (eLoginMode)(Convert.ToInt32(json["L"]));
			}
			if(json.ContainsKey("N") && json["N"] != null) data.Nick = (string)json["N"];
			if(json.ContainsKey("PID") && json["PID"] != null) data.ProfileID = (string)json["PID"];
			if(json.ContainsKey("DID") && json["DID"] != null) data.DeviceID = (string)json["DID"];
		}
		/// <summary>
		/// Writes the base fields, then PID and N only when they are non-null.
		/// Deserialize_UserCreateNotify reads the same two keys back.
		/// </summary>
		public static void Serialize_UserCreateNotify(UserCreateNotify data, ref Dictionary<string, System.Object> json)
		{
			if(data == null) return;
			BaseNotify var_base = data as BaseNotify;
			if (var_base != null)
			{
				ZenvoNia.Common.MiniJsonConvert.Serialize_BaseNotify(var_base, ref json);
			}
			if(data.ProfileID != null) json["PID"] = data.ProfileID;
			if(data.Nick != null) json["N"] = data.Nick;
		}
		public static void Deserialize_UserCreateNotify(ref UserCreateNotify data, Dictionary<string, System.Object> json)
		{
			BaseNotify var_base = data as BaseNotify;
			if (var_base != null)
			{
				ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref var_base, json);
			}
			if(json.ContainsKey("PID") && json["PID"] != null) data.ProfileID = (string)json["PID"];
			if(json.ContainsKey("N") && json["N"] != null) data.Nick = (string)json["N"];
		}
		/// <summary>
		/// Uses full member names as keys instead of short tags. Version is always written, while
		/// Name and Serialize appear only when non-null. data must be non-null;
		/// Serialize_BaseDataPatchTempNotify meets this by skipping null elements.
		/// </summary>
		public static void Serialize_PatchData(PatchData data, ref Dictionary<string, System.Object> json)
		{
			if(data.Name != null) json["Name"] = data.Name;
			json["Version"] = data.Version;
			if(data.Serialize != null) json["Serialize"] = data.Serialize;
		}
		/// <summary>
		/// Reads into an existing PatchData with no base step. An entry holding only Version leaves
		/// Name and Serialize at the values the new instance was created with.
		/// </summary>
		public static void Deserialize_PatchData(ref PatchData data, Dictionary<string, System.Object> json)
		{
			if(json.ContainsKey("Name") && json["Name"] != null) data.Name = (string)json["Name"];
			if(json.ContainsKey("Version") && json["Version"] != null)
			{
				data.Version = Convert.ToInt32(json["Version"]);
			}
			if(json.ContainsKey("Serialize") && json["Serialize"] != null) data.Serialize = (string)json["Serialize"];
		}
		public static void Serialize_BaseDataPatchTempRequest(BaseDataPatchTempRequest data, ref Dictionary<string, System.Object> json)
		{
			if(data == null) return;
			BaseRequest var_base = data as BaseRequest;
			if (var_base != null)
			{
				ZenvoNia.Common.MiniJsonConvert.Serialize_BaseRequest(var_base, ref json);
			}
			// VersionMax is a value type and is always written, so a zero VersionMax still appears
			// as the key with value 0.
			json["VersionMax"] = data.VersionMax;
		}
		public static void Deserialize_BaseDataPatchTempRequest(ref BaseDataPatchTempRequest data, Dictionary<string, System.Object> json)
		{
			BaseRequest var_base = data as BaseRequest;
			if (var_base != null)
			{
				ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref var_base, json);
			}
			if(json.ContainsKey("VersionMax") && json["VersionMax"] != null)
			{
				data.VersionMax = Convert.ToInt32(json["VersionMax"]);
			}
		}
		public static void Serialize_BaseDataPatchTempNotify(BaseDataPatchTempNotify data, ref Dictionary<string, System.Object> json)
		{
			if(data == null) return;
			BaseNotify var_base = data as BaseNotify;
			if (var_base != null)
			{
				ZenvoNia.Common.MiniJsonConvert.Serialize_BaseNotify(var_base, ref json);
			}
			// The key RefreahData is the same string the reader looks up in
			// Deserialize_BaseDataPatchTempNotify, so a change to it must be made in both places.
			if(data.RefreahData != null)
			{
				List<object> p_list = new List<object>();
				foreach (PatchData v_RefreahData in data.RefreahData)
				{
					if(v_RefreahData != null)
					{
						Dictionary<string, System.Object> v_RefreahData_json = new Dictionary<string, System.Object>();
						Serialize_PatchData(v_RefreahData, ref v_RefreahData_json);
						p_list.Add(v_RefreahData_json);
					}
				}
				json["RefreahData"] = p_list;
			}
		}
		public static void Deserialize_BaseDataPatchTempNotify(ref BaseDataPatchTempNotify data, Dictionary<string, System.Object> json)
		{
			BaseNotify var_base = data as BaseNotify;
			if (var_base != null)
			{
				ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref var_base, json);
			}
			if(json.ContainsKey("RefreahData") && json["RefreahData"] != null)
			{
				// As with the other list keys, the value must be a List<object> of dictionaries. A
				// null element is skipped, and any other element type throws InvalidCastException.
				List<object> p_list = (List<object>)json["RefreahData"];
				data.RefreahData = new List<PatchData>();
				foreach (object p_list_json in p_list)
				{
					Dictionary<string, System.Object> v_val = (Dictionary<string, System.Object>)p_list_json;
					if(v_val != null)
					{
						PatchData v_fil = new PatchData();
						Deserialize_PatchData(ref v_fil, v_val);
						data.RefreahData.Add(v_fil);
					}
				}
			}
		}
		/// <summary>
		/// Writes the base fields, then CharacterKey and Soul unconditionally under their member
		/// names.
		/// </summary>
		public static void Serialize_CharacterCreateTempRequest(CharacterCreateTempRequest data, ref Dictionary<string, System.Object> json)
		{
			if(data == null) return;
			BaseRequest var_base = data as BaseRequest;
			if (var_base != null)
			{
				ZenvoNia.Common.MiniJsonConvert.Serialize_BaseRequest(var_base, ref json);
			}
			json["CharacterKey"] = data.CharacterKey;
			json["Soul"] = data.Soul;
		}
		public static void Deserialize_CharacterCreateTempRequest(ref CharacterCreateTempRequest data, Dictionary<string, System.Object> json)
		{
			BaseRequest var_base = data as BaseRequest;
			if (var_base != null)
			{
				ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref var_base, json);
			}
			if(json.ContainsKey("CharacterKey") && json["CharacterKey"] != null)
			{
				data.CharacterKey = Convert.ToInt32(json["CharacterKey"]);
			}
			if(json.ContainsKey("Soul") && json["Soul"] != null)
			{
				data.Soul = Convert.ToInt32(json["Soul"]);
			}
		}
		public static void Serialize_CharacterCreateTempNotify(CharacterCreateTempNotify data, ref Dictionary<string, System.Object> json)
		{
			if(data == null) return;
			BaseNotify var_base = data as BaseNotify;
			if (var_base != null)
			{
				ZenvoNia.Common.MiniJsonConvert.Serialize_BaseNotify(var_base, ref json);
			}
			// A single nested CharacterInfo is written as one dictionary, not as a list, and a
			// null RefreshCharacterInfo leaves the key out.
			if(data.RefreshCharacterInfo != null)
			{
				Dictionary<string, System.Object> v_RefreshCharacterInfo = new Dictionary<string, System.Object>();
				Serialize_CharacterInfo(data.RefreshCharacterInfo, ref v_RefreshCharacterInfo);
				json["RefreshCharacterInfo"] = v_RefreshCharacterInfo;
			}
		}
		public static void Deserialize_CharacterCreateTempNotify(ref CharacterCreateTempNotify data, Dictionary<string, System.Object> json)
		{
			BaseNotify var_base = data as BaseNotify;
			if (var_base != null)
			{
				ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref var_base, json);
			}
			if(json.ContainsKey("RefreshCharacterInfo") && json["RefreshCharacterInfo"] != null)
			{
				// The stored value must be a dictionary; any other type throws
				// InvalidCastException here, before RefreshCharacterInfo is replaced.
				Dictionary<string, System.Object> v_val = (Dictionary<string, System.Object>)json["RefreshCharacterInfo"];
				data.RefreshCharacterInfo = new CharacterInfo();
				// Passing data.RefreshCharacterInfo by ref compiles only because it is a field,
				// not a property. Deserialize_CharacterInfo fills the freshly created instance in
				// place, or may replace it through the ref.
				Deserialize_CharacterInfo(ref data.RefreshCharacterInfo, v_val);
			}
		}
		public static void Serialize_CharacterExpTempRequest(CharacterExpTempRequest data, ref Dictionary<string, System.Object> json)
		{
			if(data == null) return;
			BaseRequest var_base = data as BaseRequest;
			if (var_base != null)
			{
				ZenvoNia.Common.MiniJsonConvert.Serialize_BaseRequest(var_base, ref json);
			}
			// CharacterSrl is written as is, and the reader converts it with Convert.ToInt64
			// rather than ToInt32.
			json["CharacterSrl"] = data.CharacterSrl;
			json["Exp"] = data.Exp;
		}
		public static void Deserialize_CharacterExpTempRequest(ref CharacterExpTempRequest data, Dictionary<string, System.Object> json)
		{
			BaseRequest var_base = data as BaseRequest;
			if (var_base != null)
			{
				ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref var_base, json);
			}
			if(json.ContainsKey("CharacterSrl") && json["CharacterSrl"] != null)
			{
				// Convert.ToInt64 keeps values beyond the int range, such as 5000000000, which the
				// Int32 conversions used elsewhere would reject with OverflowException.
				data.CharacterSrl = Convert.ToInt64(json["CharacterSrl"]);
			}
			if(json.ContainsKey("Exp") && json["Exp"] != null)
			{
				data.Exp = Convert.ToInt32(json["Exp"]);
			}
		}
		public static void Serialize_CharacterExpTempNotify(CharacterExpTempNotify data, ref Dictionary<string, System.Object> json)
		{
			if(data == null) return;
			BaseNotify var_base = data as BaseNotify;
			if (var_base != null)
			{
				ZenvoNia.Common.MiniJsonConvert.Serialize_BaseNotify(var_base, ref json);
			}
			if(data.RefreshCharacterInfo != null)
			{
				Dictionary<string, System.Object> v_RefreshCharacterInfo = new Dictionary<string, System.Object>();
				Serialize_CharacterInfo(data.RefreshCharacterInfo, ref v_RefreshCharacterInfo);
				json["RefreshCharacterInfo"] = v_RefreshCharacterInfo;
			}
		}
		/// <summary>
		/// Follows the same steps as Deserialize_CharacterCreateTempNotify: base fields first, then
		/// a new CharacterInfo filled from the nested dictionary only when that key is present.
		/// </summary>
		public static void Deserialize_CharacterExpTempNotify(ref CharacterExpTempNotify data, Dictionary<string, System.Object> json)
		{
			BaseNotify var_base = data as BaseNotify;
			if (var_base != null)
			{
				ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref var_base, json);
			}
			if(json.ContainsKey("RefreshCharacterInfo") && json["RefreshCharacterInfo"] != null)
			{
				Dictionary<string, System.Object> v_val = (Dictionary<string, System.Object>)json["RefreshCharacterInfo"];
				data.RefreshCharacterInfo = new CharacterInfo();
				Deserialize_CharacterInfo(ref data.RefreshCharacterInfo, v_val);
			}
		}
		/// <summary>
		/// GiftType and RewardType are written as ints, the three strings only when non-null, and
		/// RewardValue, RewardCount and DelTime always.
		/// </summary>
		public static void Serialize_GiftSendTempRequest(GiftSendTempRequest data, ref Dictionary<string, System.Object> json)
		{
			if(data == null) return;
			BaseRequest var_base = data as BaseRequest;
			if (var_base != null)
			{
				ZenvoNia.Common.MiniJsonConvert.Serialize_BaseRequest(var_base, ref json);
			}
			json["GiftType"] = (int)data.GiftType;
			if(data.Sender != null) json["Sender"] = data.Sender;
			if(data.Subject != null) json["Subject"] = data.Subject;
			if(data.Content != null) json["Content"] = data.Content;
			json["RewardType"] = (int)data.RewardType;
			json["RewardValue"] = data.RewardValue;
			json["RewardCount"] = data.RewardCount;
			json["DelTime"] = data.DelTime;
		}
		public static void Deserialize_GiftSendTempRequest(ref GiftSendTempRequest data, Dictionary<string, System.Object> json)
		{
			BaseRequest var_base = data as BaseRequest;
			if (var_base != null)
			{
				ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref var_base, json);
			}
			if(json.ContainsKey("GiftType") && json["GiftType"] != null)
			{
				data.GiftType = (eGiftCategoryType)(Convert.ToInt32(json["GiftType"]));
			}
			if(json.ContainsKey("Sender") && json["Sender"] != null) data.Sender = (string)json["Sender"];
			if(json.ContainsKey("Subject") && json["Subject"] != null) data.Subject = (string)json["Subject"];
			if(json.ContainsKey("Content") && json["Content"] != null) data.Content = (string)json["Content"];
			if(json.ContainsKey("RewardType") && json["RewardType"] != null)
			{
				data.RewardType = (eGiftRewardType)(Convert.ToInt32(json["RewardType"]));
			}
			if(json.ContainsKey("RewardValue") && json["RewardValue"] != null)
			{
				data.RewardValue = Convert.ToInt32(json["RewardValue"]);
			}
			if(json.ContainsKey("RewardCount") && json["RewardCount"] != null)
			{
				data.RewardCount = Convert.ToInt32(json["RewardCount"]);
			}
			// DelTime is read with Convert.ToInt32, so a value beyond the int range throws
			// OverflowException instead of being truncated.
			if(json.ContainsKey("DelTime") && json["DelTime"] != null)
			{
				data.DelTime = Convert.ToInt32(json["DelTime"]);
			}
		}
		/// <summary>
		/// GiftSendTempNotify carries only base fields, so serializing and deserializing it amounts
		/// to the base step alone.
		/// </summary>
		public static void Serialize_GiftSendTempNotify(GiftSendTempNotify data, ref Dictionary<string, System.Object> json)
		{
			if(data == null) return;
			BaseNotify var_base = data as BaseNotify;
			if (var_base != null)
			{
				ZenvoNia.Common.MiniJsonConvert.Serialize_BaseNotify(var_base, ref json);
			}
		}
		public static void Deserialize_GiftSendTempNotify(ref GiftSendTempNotify data, Dictionary<string, System.Object> json)
		{
			BaseNotify var_base = data as BaseNotify;
			if (var_base != null)
			{
				ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref var_base, json);
			}
		}
		/// <summary>
		/// Writes the base fields, then ItemKey and Count unconditionally. The reader converts both
		/// back with Convert.ToInt32.
		/// </summary>
		public static void Serialize_ItemCreateTempRequest(ItemCreateTempRequest data, ref Dictionary<string, System.Object> json)
		{
			if(data == null) return;
			BaseRequest var_base = data as BaseRequest;
			if (var_base != null)
			{
				ZenvoNia.Common.MiniJsonConvert.Serialize_BaseRequest(var_base, ref json);
			}
			json["ItemKey"] = data.ItemKey;
			json["Count"] = data.Count;
		}
		/// <summary>
		/// Fills an existing ItemCreateTempRequest. Absent ItemKey or Count keys leave those fields
		/// unchanged, and a null value counts as absent.
		/// </summary>
		public static void Deserialize_ItemCreateTempRequest(ref ItemCreateTempRequest data, Dictionary<string, System.Object> json)
		{
			BaseRequest var_base = data as BaseRequest;
			if (var_base != null)
			{
				ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref var_base, json);
			}
			if(json.ContainsKey("ItemKey") && json["ItemKey"] != null)
			{
				data.ItemKey = Convert.ToInt32(json["ItemKey"]);
			}
			if(json.ContainsKey("Count") && json["Count"] != null)
			{
				data.Count = Convert.ToInt32(json["Count"]);
			}
		}
	}
}
