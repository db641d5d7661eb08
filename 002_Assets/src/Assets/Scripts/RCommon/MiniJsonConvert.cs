/*
 * Converts game request and notify messages to and from the string-keyed dictionaries of a JSON
 * object graph, storing each field under a short key. Each Serialize method first has the
 * ZenvoNia.Common converter write the shared base-message fields into the caller's dictionary,
 * then adds its own keys. Each Deserialize method reads the base fields first the same way, then
 * copies each key that is present into the matching field. Nested objects and lists go through
 * per-type helpers of this class that take their own dictionaries. A Serialize and Deserialize
 * pair stay compatible only while both use the same key strings and value types.
 */
using System;
using System.Collections.Generic;
using ZenvoNia.Common;

namespace RCommon
{
    public partial class MiniJsonConvert
    {

        /// <summary>
        /// Fills an existing notify in place from a decoded dictionary. data must be non-null,
        /// because its fields are assigned directly. A key that is absent or holds null leaves that
        /// field's current value untouched, so a reused instance keeps earlier values for keys the
        /// message omits.
        /// </summary>
        public static void Deserialize_BuySkillPointNotify(ref BuySkillPointNotify data, Dictionary<string, object> json)
        {
            // The `as` conversion gives the same object seen as its base type, so field changes
            // made by the base converter land on data. The reference is copied into a local, so if
            // the callee reassigned it, data would not be replaced.
            BaseNotify baseNotify = data as BaseNotify;
            if (baseNotify != null)
            {
                // Fully qualified because the unqualified name MiniJsonConvert inside namespace
                // RCommon resolves to this class, not the ZenvoNia.Common one that handles base
                // fields.
                ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref baseNotify, json);
            }

            // ContainsKey avoids a KeyNotFoundException from the indexer, and the null test skips
            // explicit JSON nulls. Each read in this class uses this double check.
            if (json.ContainsKey("RSP") && json["RSP"] != null)
            {
                // Convert.ToInt32 accepts whatever numeric type the parser produced. A double
                // rounds to the nearest integer with ties to even, so 2.5 becomes 2 and 3.5
                // becomes 4. A value outside Int32 range throws OverflowException, and a
                // non-numeric string throws FormatException.
                data.RefreshSkillPoint = Convert.ToInt32(json["RSP"]);
            }
            if (json.ContainsKey("RSPR") && json["RSPR"] != null)
            {
                // The same conversion rules apply here; for example, a parsed long 90 becomes the
                // int 90.
                data.RefreshSkillPointRemainSecond = Convert.ToInt32(json["RSPR"]);
            }
            if (json.ContainsKey("RC") && json["RC"] != null)
            {
                data.RefreshCash = Convert.ToInt32(json["RC"]);
            }
        }


        /// <summary>
        /// Adds this request's keys to the caller's dictionary, which must be non-null. A null data
        /// returns early and leaves json unchanged. The ref on json is never used to replace the
        /// dictionary; the method only adds entries to it.
        /// </summary>
        public static void Serialize_FriendBoastSendRequest(FriendBoastSendRequest data, ref Dictionary<string, object> json)
        {
            if (data == null)
            {
                return;
            }

            BaseRequest baseRequest = data as BaseRequest;
            if (baseRequest != null)
            {
                // Base keys are written first. Because indexer assignment overwrites, any key
                // written later by this method with the same name replaces the base value.
                ZenvoNia.Common.MiniJsonConvert.Serialize_BaseRequest(baseRequest, ref json);
            }

            // A null string is left out rather than stored as a JSON null, so a reader keeps its
            // existing field value instead of receiving null.
            if (data.targetProfileID != null)
            {
                json["PID"] = data.targetProfileID;
            }
        }


        /// <summary>
        /// Reads back the single PID key written by the serializer above, after the base request
        /// fields.
        /// </summary>
        public static void Deserialize_FriendBoastSendRequest(ref FriendBoastSendRequest data, Dictionary<string, object> json)
        {
            BaseRequest baseRequest = data as BaseRequest;
            if (baseRequest != null)
            {
                ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref baseRequest, json);
            }

            if (json.ContainsKey("PID") && json["PID"] != null)
            {
                // The direct cast requires a string value. A number stored under PID throws
                // InvalidCastException instead of being converted.
                data.targetProfileID = (string)json["PID"];
            }
        }


        /// <summary>
        /// The profile ID is written only when it is non-null, but the four value fields are always
        /// written, even when they are 0. A reader therefore always overwrites those four fields.
        /// </summary>
        public static void Serialize_FriendBoastSendNotify(FriendBoastSendNotify data, ref Dictionary<string, object> json)
        {
            if (data == null)
            {
                return;
            }

            BaseNotify baseNotify = data as BaseNotify;
            if (baseNotify != null)
            {
                ZenvoNia.Common.MiniJsonConvert.Serialize_BaseNotify(baseNotify, ref json);
            }

            if (data.targetProfileID != null)
            {
                json["PID"] = data.targetProfileID;
            }
            // The counters are stored boxed in their declared types.
            // Deserialize_FriendBoastSendNotify reads them back through Convert.ToInt32, which
            // also accepts the long or double a JSON parser may produce.
            json["DBC"] = data.DaillyBoastCount;
            json["DMC"] = data.DaillyMessageCount;
            json["BSL"] = data.BoastSendLastTime;
            // DailyRefreshDate is stored under "E", the same key that
            // Serialize_FriendGiftSendNotify uses for its refresh date.
            json["E"] = data.DailyRefreshDate;
        }


        /// <summary>
        /// Mirrors Serialize_FriendBoastSendNotify key for key. For example, DBC 3 is written as a
        /// boxed int 3 and read back as 3. A message lacking DBC leaves DaillyBoastCount at
        /// whatever the instance already held.
        /// </summary>
        public static void Deserialize_FriendBoastSendNotify(ref FriendBoastSendNotify data, Dictionary<string, object> json)
        {
            BaseNotify baseNotify = data as BaseNotify;
            if (baseNotify != null)
            {
                ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref baseNotify, json);
            }

            if (json.ContainsKey("PID") && json["PID"] != null)
            {
                data.targetProfileID = (string)json["PID"];
            }
            if (json.ContainsKey("DBC") && json["DBC"] != null)
            {
                data.DaillyBoastCount = Convert.ToInt32(json["DBC"]);
            }
            if (json.ContainsKey("DMC") && json["DMC"] != null)
            {
                data.DaillyMessageCount = Convert.ToInt32(json["DMC"]);
            }
            if (json.ContainsKey("BSL") && json["BSL"] != null)
            {
                // The last-send time is parsed as Int32, so a value above 2147483647, such as a
                // millisecond timestamp, throws OverflowException.
                data.BoastSendLastTime = Convert.ToInt32(json["BSL"]);
            }
            if (json.ContainsKey("E") && json["E"] != null)
            {
                data.DailyRefreshDate = Convert.ToInt32(json["E"]);
            }
        }


        /// <summary>
        /// Writes the profile ID under "PI", whereas the friend requests in this class use "PID".
        /// The matching reader must use the same key.
        /// </summary>
        public static void Serialize_FindCharacterInfoRequest(FindCharacterInfoRequest data, ref Dictionary<string, object> json)
        {
            if (data == null)
            {
                return;
            }

            BaseRequest baseRequest = data as BaseRequest;
            if (baseRequest != null)
            {
                ZenvoNia.Common.MiniJsonConvert.Serialize_BaseRequest(baseRequest, ref json);
            }

            if (data.ProfileID != null)
            {
                json["PI"] = data.ProfileID;
            }
            // CharacterSrl is always written, even at 0. Deserialize_FindCharacterInfoRequest
            // reads it back as Int64.
            json["CS"] = data.CharacterSrl;
        }


        /// <summary>
        /// Reverses Serialize_FindCharacterInfoRequest, reading PI as a string and CS as a 64-bit
        /// number after the base fields.
        /// </summary>
        public static void Deserialize_FindCharacterInfoRequest(ref FindCharacterInfoRequest data, Dictionary<string, object> json)
        {
            BaseRequest baseRequest = data as BaseRequest;
            if (baseRequest != null)
            {
                ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref baseRequest, json);
            }

            if (json.ContainsKey("PI") && json["PI"] != null)
            {
                data.ProfileID = (string)json["PI"];
            }
            if (json.ContainsKey("CS") && json["CS"] != null)
            {
                // ToInt64 keeps serials beyond Int32 range. For example, 3000000000 converts here,
                // where ToInt32 would throw OverflowException.
                data.CharacterSrl = Convert.ToInt64(json["CS"]);
            }
        }


        /// <summary>
        /// Writes PI and CS like the matching request, and adds the character data as a nested
        /// dictionary under RCI.
        /// </summary>
        public static void Serialize_FindCharacterInfoNotify(FindCharacterInfoNotify data, ref Dictionary<string, object> json)
        {
            if (data == null)
            {
                return;
            }

            BaseNotify baseNotify = data as BaseNotify;
            if (baseNotify != null)
            {
                ZenvoNia.Common.MiniJsonConvert.Serialize_BaseNotify(baseNotify, ref json);
            }

            if (data.ProfileID != null)
            {
                json["PI"] = data.ProfileID;
            }
            json["CS"] = data.CharacterSrl;
            // The nested object is written into its own fresh dictionary and stored as a single
            // value. When it is null the RCI key is left out entirely.
            if (data.RefreshCharacterInfo != null)
            {
                var json_RCI = new Dictionary<string, object>();
                // Called unqualified, so it resolves within this RCommon class rather than the
                // ZenvoNia.Common converter.
                Serialize_CharacterInfo(data.RefreshCharacterInfo, ref json_RCI);
                json["RCI"] = json_RCI;
            }
        }


        /// <summary>
        /// Reverses Serialize_FindCharacterInfoNotify, including rebuilding the nested character
        /// object from RCI.
        /// </summary>
        public static void Deserialize_FindCharacterInfoNotify(ref FindCharacterInfoNotify data, Dictionary<string, object> json)
        {
            BaseNotify baseNotify = data as BaseNotify;
            if (baseNotify != null)
            {
                ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref baseNotify, json);
            }

            if (json.ContainsKey("PI") && json["PI"] != null)
            {
                data.ProfileID = (string)json["PI"];
            }
            if (json.ContainsKey("CS") && json["CS"] != null)
            {
                data.CharacterSrl = Convert.ToInt64(json["CS"]);
            }
            if (json.ContainsKey("RCI") && json["RCI"] != null)
            {
                // The nested value must be a Dictionary<string, object>. Any other shape throws
                // InvalidCastException.
                var json_RCI = (Dictionary<string, object>)json["RCI"];
                // A new instance replaces any existing one before it is filled, so nothing from an
                // earlier object carries over. Passing data.RefreshCharacterInfo by ref requires
                // it to be a field, not a property; changing it to a property breaks compilation.
                data.RefreshCharacterInfo = new CharacterInfo();
                Deserialize_CharacterInfo(ref data.RefreshCharacterInfo, json_RCI);
            }
        }


        /// <summary>
        /// Has the same layout as the boast request: base keys, then PID when the target is set.
        /// </summary>
        public static void Serialize_FriendInviteRequest(FriendInviteRequest data, ref Dictionary<string, object> json)
        {
            if (data == null)
            {
                return;
            }

            BaseRequest baseRequest = data as BaseRequest;
            if (baseRequest != null)
            {
                ZenvoNia.Common.MiniJsonConvert.Serialize_BaseRequest(baseRequest, ref json);
            }

            if (data.targetProfileID != null)
            {
                json["PID"] = data.targetProfileID;
            }
        }


        /// <summary>
        /// Reads PID after the base request fields. A non-string PID throws InvalidCastException at
        /// the cast.
        /// </summary>
        public static void Deserialize_FriendInviteRequest(ref FriendInviteRequest data, Dictionary<string, object> json)
        {
            BaseRequest baseRequest = data as BaseRequest;
            if (baseRequest != null)
            {
                ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref baseRequest, json);
            }

            if (json.ContainsKey("PID") && json["PID"] != null)
            {
                data.targetProfileID = (string)json["PID"];
            }
        }


        /// <summary>
        /// Always writes IIF, IC and IL. PID is written only when the target profile is non-null.
        /// </summary>
        public static void Serialize_FriendInviteNotify(FriendInviteNotify data, ref Dictionary<string, object> json)
        {
            if (data == null)
            {
                return;
            }

            BaseNotify baseNotify = data as BaseNotify;
            if (baseNotify != null)
            {
                ZenvoNia.Common.MiniJsonConvert.Serialize_BaseNotify(baseNotify, ref json);
            }

            if (data.targetProfileID != null)
            {
                json["PID"] = data.targetProfileID;
            }
            json["IIF"] = data.IsInviteFriendReward;
            json["IC"] = data.InviteCount;
            json["IL"] = data.InviteLastTime;
        }


        /// <summary>
        /// Reverses Serialize_FriendInviteNotify. Keys that are absent leave their fields as they
        /// were.
        /// </summary>
        public static void Deserialize_FriendInviteNotify(ref FriendInviteNotify data, Dictionary<string, object> json)
        {
            BaseNotify baseNotify = data as BaseNotify;
            if (baseNotify != null)
            {
                ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref baseNotify, json);
            }

            if (json.ContainsKey("PID") && json["PID"] != null)
            {
                data.targetProfileID = (string)json["PID"];
            }
            if (json.ContainsKey("IIF") && json["IIF"] != null)
            {
                // The reward flag is read as a number, not a bool. A JSON true would convert to 1
                // and false to 0.
                data.IsInviteFriendReward = Convert.ToInt32(json["IIF"]);
            }
            if (json.ContainsKey("IC") && json["IC"] != null)
            {
                data.InviteCount = Convert.ToInt32(json["IC"]);
            }
            if (json.ContainsKey("IL") && json["IL"] != null)
            {
                // The last invite time is limited to Int32 range, like the other time fields in
                // this class.
                data.InviteLastTime = Convert.ToInt32(json["IL"]);
            }
        }


        /// <summary>
        /// Uses "PID" for the profile ID, unlike FindCharacterInfoRequest, which uses "PI" for the
        /// same pair of fields.
        /// </summary>
        public static void Serialize_FriendCharacterInfoRequest(FriendCharacterInfoRequest data, ref Dictionary<string, object> json)
        {
            if (data == null)
            {
                return;
            }

            BaseRequest baseRequest = data as BaseRequest;
            if (baseRequest != null)
            {
                ZenvoNia.Common.MiniJsonConvert.Serialize_BaseRequest(baseRequest, ref json);
            }

            if (data.ProfileID != null)
            {
                json["PID"] = data.ProfileID;
            }
            json["CS"] = data.CharacterSrl;
        }


        /// <summary>
        /// Reads PID as a string and CS as Int64, after the base request fields.
        /// </summary>
        public static void Deserialize_FriendCharacterInfoRequest(ref FriendCharacterInfoRequest data, Dictionary<string, object> json)
        {
            BaseRequest baseRequest = data as BaseRequest;
            if (baseRequest != null)
            {
                ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref baseRequest, json);
            }

            if (json.ContainsKey("PID") && json["PID"] != null)
            {
                data.ProfileID = (string)json["PID"];
            }
            if (json.ContainsKey("CS") && json["CS"] != null)
            {
                data.CharacterSrl = Convert.ToInt64(json["CS"]);
            }
        }


        /// <summary>
        /// Writes only the base fields and the nested RCI character object. The notify carries no
        /// profile ID or serial keys.
        /// </summary>
        public static void Serialize_FriendCharacterInfoNotify(FriendCharacterInfoNotify data, ref Dictionary<string, object> json)
        {
            if (data == null)
            {
                return;
            }

            BaseNotify baseNotify = data as BaseNotify;
            if (baseNotify != null)
            {
                ZenvoNia.Common.MiniJsonConvert.Serialize_BaseNotify(baseNotify, ref json);
            }

            if (data.RefreshCharacterInfo != null)
            {
                var json_RCI = new Dictionary<string, object>();
                Serialize_CharacterInfo(data.RefreshCharacterInfo, ref json_RCI);
                json["RCI"] = json_RCI;
            }
        }


        /// <summary>
        /// Rebuilds RefreshCharacterInfo only when RCI is present. Otherwise the existing
        /// reference, possibly null, is kept.
        /// </summary>
        public static void Deserialize_FriendCharacterInfoNotify(ref FriendCharacterInfoNotify data, Dictionary<string, object> json)
        {
            BaseNotify baseNotify = data as BaseNotify;
            if (baseNotify != null)
            {
                ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref baseNotify, json);
            }

            if (json.ContainsKey("RCI") && json["RCI"] != null)
            {
                var json_RCI = (Dictionary<string, object>)json["RCI"];
                data.RefreshCharacterInfo = new CharacterInfo();
                Deserialize_CharacterInfo(ref data.RefreshCharacterInfo, json_RCI);
            }
        }


        /// <summary>
        /// Writes the base fields plus PID when it is non-null.
        /// </summary>
        public static void Serialize_FindUserInfoRequest(FindUserInfoRequest data, ref Dictionary<string, object> json)
        {
            if (data == null)
            {
                return;
            }

            BaseRequest baseRequest = data as BaseRequest;
            if (baseRequest != null)
            {
                ZenvoNia.Common.MiniJsonConvert.Serialize_BaseRequest(baseRequest, ref json);
            }

            if (data.ProfileID != null)
            {
                json["PID"] = data.ProfileID;
            }
        }


        /// <summary>
        /// Reads PID into ProfileID when the key holds a non-null value.
        /// </summary>
        public static void Deserialize_FindUserInfoRequest(ref FindUserInfoRequest data, Dictionary<string, object> json)
        {
            BaseRequest baseRequest = data as BaseRequest;
            if (baseRequest != null)
            {
                ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref baseRequest, json);
            }

            if (json.ContainsKey("PID") && json["PID"] != null)
            {
                data.ProfileID = (string)json["PID"];
            }
        }


        /// <summary>
        /// Writes PID, then the friend entry as a nested dictionary under RFI, produced by
        /// Serialize_FriendListInfo.
        /// </summary>
        public static void Serialize_FindUserInfoNotify(FindUserInfoNotify data, ref Dictionary<string, object> json)
        {
            if (data == null)
            {
                return;
            }

            BaseNotify baseNotify = data as BaseNotify;
            if (baseNotify != null)
            {
                ZenvoNia.Common.MiniJsonConvert.Serialize_BaseNotify(baseNotify, ref json);
            }

            if (data.ProfileID != null)
            {
                json["PID"] = data.ProfileID;
            }
            if (data.RefreshFriendInfo != null)
            {
                var json_RFI = new Dictionary<string, object>();
                Serialize_FriendListInfo(data.RefreshFriendInfo, ref json_RFI);
                json["RFI"] = json_RFI;
            }
        }


        /// <summary>
        /// Reverses Serialize_FindUserInfoNotify, reading PID and then the nested friend entry.
        /// </summary>
        public static void Deserialize_FindUserInfoNotify(ref FindUserInfoNotify data, Dictionary<string, object> json)
        {
            BaseNotify baseNotify = data as BaseNotify;
            if (baseNotify != null)
            {
                ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref baseNotify, json);
            }

            if (json.ContainsKey("PID") && json["PID"] != null)
            {
                data.ProfileID = (string)json["PID"];
            }
            if (json.ContainsKey("RFI") && json["RFI"] != null)
            {
                var json_RFI = (Dictionary<string, object>)json["RFI"];
                // Always creates a fresh FriendListInfo, so fields the nested dictionary omits
                // keep that type's defaults rather than values from a previous object.
                data.RefreshFriendInfo = new FriendListInfo();
                Deserialize_FriendListInfo(ref data.RefreshFriendInfo, json_RFI);
            }
        }


        /// <summary>
        /// Has the same shape as Serialize_FindUserInfoRequest: base keys, then PID when it is set.
        /// </summary>
        public static void Serialize_FriendUserInfoRequest(FriendUserInfoRequest data, ref Dictionary<string, object> json)
        {
            if (data == null)
            {
                return;
            }

            BaseRequest baseRequest = data as BaseRequest;
            if (baseRequest != null)
            {
                ZenvoNia.Common.MiniJsonConvert.Serialize_BaseRequest(baseRequest, ref json);
            }

            if (data.ProfileID != null)
            {
                json["PID"] = data.ProfileID;
            }
        }


        /// <summary>
        /// Reads PID after the base request fields.
        /// </summary>
        public static void Deserialize_FriendUserInfoRequest(ref FriendUserInfoRequest data, Dictionary<string, object> json)
        {
            BaseRequest baseRequest = data as BaseRequest;
            if (baseRequest != null)
            {
                ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref baseRequest, json);
            }

            if (json.ContainsKey("PID") && json["PID"] != null)
            {
                data.ProfileID = (string)json["PID"];
            }
        }


        /// <summary>
        /// Writes only the base fields and the nested friend entry under RFI.
        /// </summary>
        public static void Serialize_FriendUserInfoNotify(FriendUserInfoNotify data, ref Dictionary<string, object> json)
        {
            if (data == null)
            {
                return;
            }

            BaseNotify baseNotify = data as BaseNotify;
            if (baseNotify != null)
            {
                ZenvoNia.Common.MiniJsonConvert.Serialize_BaseNotify(baseNotify, ref json);
            }

            if (data.RefreshFriendInfo != null)
            {
                var json_RFI = new Dictionary<string, object>();
                Serialize_FriendListInfo(data.RefreshFriendInfo, ref json_RFI);
                json["RFI"] = json_RFI;
            }
        }


        /// <summary>
        /// Rebuilds RefreshFriendInfo from RFI when it is present. Otherwise the field is left as
        /// it was.
        /// </summary>
        public static void Deserialize_FriendUserInfoNotify(ref FriendUserInfoNotify data, Dictionary<string, object> json)
        {
            BaseNotify baseNotify = data as BaseNotify;
            if (baseNotify != null)
            {
                ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref baseNotify, json);
            }

            if (json.ContainsKey("RFI") && json["RFI"] != null)
            {
                var json_RFI = (Dictionary<string, object>)json["RFI"];
                data.RefreshFriendInfo = new FriendListInfo();
                Deserialize_FriendListInfo(ref data.RefreshFriendInfo, json_RFI);
            }
        }


        /// <summary>
        /// Writes the friend list as a List&lt;object&gt; of dictionaries under FL, one dictionary
        /// per entry, in list order.
        /// </summary>
        public static void Serialize_FriendListSyncRequest(FriendListSyncRequest data, ref Dictionary<string, object> json)
        {
            if (data == null)
            {
                return;
            }

            BaseRequest baseRequest = data as BaseRequest;
            if (baseRequest != null)
            {
                ZenvoNia.Common.MiniJsonConvert.Serialize_BaseRequest(baseRequest, ref json);
            }


            if (data.FriendList != null)
            {
                var list_FriendList = new List<object>();
                foreach (var v in data.FriendList)
                {
                    // Null entries are dropped. For example, [a, null, b] produces two
                    // dictionaries, so later entries shift down and the reader cannot recover the
                    // gap.
                    if (v != null)
                    {
                        var json_fd = new Dictionary<string, object>();
                        Serialize_FriendListInfo(v, ref json_fd);
                        list_FriendList.Add(json_fd);
                    }
                }
                // An empty list is written as an empty array, while a null list leaves FL out. A
                // reader keeps its old list in the second case but gets an empty one in the first.
                json["FL"] = list_FriendList;
            }
        }


        /// <summary>
        /// Rebuilds FriendList from FL, one FriendListInfo per dictionary, in order.
        /// </summary>
        public static void Deserialize_FriendListSyncRequest(ref FriendListSyncRequest data, Dictionary<string, object> json)
        {
            BaseRequest baseRequest = data as BaseRequest;
            if (baseRequest != null)
            {
                ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref baseRequest, json);
            }

            if (json.ContainsKey("FL") && json["FL"] != null)
            {
                // The value must be exactly List<object>, which is what this class writes. Another
                // collection type throws InvalidCastException.
                var list_FriendList = (List<object>)json["FL"];
                // The existing list is replaced, not appended to. An empty FL therefore yields an
                // empty list.
                data.FriendList = new List<FriendListInfo>();
                foreach (var v in list_FriendList)
                {
                    // A null element casts to null and is skipped by the check below. A
                    // non-dictionary element such as a number throws InvalidCastException.
                    var json_fd = (Dictionary<string, object>)v;
                    if (json_fd != null)
                    {
                        var fd = new FriendListInfo();
                        Deserialize_FriendListInfo(ref fd, json_fd);
                        data.FriendList.Add(fd);
                    }
                }
            }
        }


        /// <summary>
        /// Has the same list encoding as Serialize_FriendListSyncRequest, on top of the base notify
        /// fields.
        /// </summary>
        public static void Serialize_FriendListSyncNotify(FriendListSyncNotify data, ref Dictionary<string, object> json)
        {
            if (data == null)
            {
                return;
            }

            BaseNotify baseNotify = data as BaseNotify;
            if (baseNotify != null)
            {
                ZenvoNia.Common.MiniJsonConvert.Serialize_BaseNotify(baseNotify, ref json);
            }


            // Null entries are skipped and a null list leaves FL out, exactly as in the request
            // serializer.
            if (data.FriendList != null)
            {
                var list_FriendList = new List<object>();
                foreach (var v in data.FriendList)
                {
                    if (v != null)
                    {
                        var json_fd = new Dictionary<string, object>();
                        Serialize_FriendListInfo(v, ref json_fd);
                        list_FriendList.Add(json_fd);
                    }
                }
                json["FL"] = list_FriendList;
            }
        }


        /// <summary>
        /// Has the same list decoding as Deserialize_FriendListSyncRequest, after the base notify
        /// fields.
        /// </summary>
        public static void Deserialize_FriendListSyncNotify(ref FriendListSyncNotify data, Dictionary<string, object> json)
        {
            BaseNotify baseNotify = data as BaseNotify;
            if (baseNotify != null)
            {
                ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref baseNotify, json);
            }

            if (json.ContainsKey("FL") && json["FL"] != null)
            {
                // The value must be a List<object>, and each element must be a dictionary or null.
                var list_FriendList = (List<object>)json["FL"];
                data.FriendList = new List<FriendListInfo>();
                foreach (var v in list_FriendList)
                {
                    var json_fd = (Dictionary<string, object>)v;
                    if (json_fd != null)
                    {
                        var fd = new FriendListInfo();
                        Deserialize_FriendListInfo(ref fd, json_fd);
                        data.FriendList.Add(fd);
                    }
                }
            }
        }


        /// <summary>
        /// Writes the base fields plus PID when the target is set.
        /// </summary>
        public static void Serialize_FriendGiftSendRequest(FriendGiftSendRequest data, ref Dictionary<string, object> json)
        {
            if (data == null)
            {
                return;
            }

            BaseRequest baseRequest = data as BaseRequest;
            if (baseRequest != null)
            {
                ZenvoNia.Common.MiniJsonConvert.Serialize_BaseRequest(baseRequest, ref json);
            }

            if (data.targetProfileID != null)
            {
                json["PID"] = data.targetProfileID;
            }
        }


        /// <summary>
        /// Reads the target profile ID from PID after the base request fields.
        /// </summary>
        public static void Deserialize_FriendGiftSendRequest(ref FriendGiftSendRequest data, Dictionary<string, object> json)
        {
            BaseRequest baseRequest = data as BaseRequest;
            if (baseRequest != null)
            {
                ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref baseRequest, json);
            }

            if (json.ContainsKey("PID") && json["PID"] != null)
            {
                data.targetProfileID = (string)json["PID"];
            }
        }


        /// <summary>
        /// Writes DMC, GSL and E unconditionally. PID and the nested reward under D are written
        /// only when they are non-null.
        /// </summary>
        public static void Serialize_FriendGiftSendNotify(FriendGiftSendNotify data, ref Dictionary<string, object> json)
        {
            if (data == null)
            {
                return;
            }

            BaseNotify baseNotify = data as BaseNotify;
            if (baseNotify != null)
            {
                ZenvoNia.Common.MiniJsonConvert.Serialize_BaseNotify(baseNotify, ref json);
            }

            if (data.targetProfileID != null)
            {
                json["PID"] = data.targetProfileID;
            }
            json["DMC"] = data.DaillyMessageCount;
            json["GSL"] = data.GiftSendLastTime;
            if (data.Reward != null)
            {
                var json_D = new Dictionary<string, object>();
                // The reward goes into its own dictionary through Serialize_RewardInfo. When
                // Reward is null, D is absent.
                Serialize_RewardInfo(data.Reward, ref json_D);
                json["D"] = json_D;
            }
            json["E"] = data.DailyRefreshDate;
        }


        /// <summary>
        /// Reverses Serialize_FriendGiftSendNotify, including rebuilding the nested reward from D.
        /// </summary>
        public static void Deserialize_FriendGiftSendNotify(ref FriendGiftSendNotify data, Dictionary<string, object> json)
        {
            BaseNotify baseNotify = data as BaseNotify;
            if (baseNotify != null)
            {
                ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref baseNotify, json);
            }

            if (json.ContainsKey("PID") && json["PID"] != null)
            {
                data.targetProfileID = (string)json["PID"];
            }
            if (json.ContainsKey("DMC") && json["DMC"] != null)
            {
                data.DaillyMessageCount = Convert.ToInt32(json["DMC"]);
            }
            if (json.ContainsKey("GSL") && json["GSL"] != null)
            {
                data.GiftSendLastTime = Convert.ToInt32(json["GSL"]);
            }
            if (json.ContainsKey("D") && json["D"] != null)
            {
                var json_D = (Dictionary<string, object>)json["D"];
                data.Reward = new RewardInfo();
                // A fresh RewardInfo is filled through a ref to the field, which requires Reward
                // to be a field.
                Deserialize_RewardInfo(ref data.Reward, json_D);
            }
            if (json.ContainsKey("E") && json["E"] != null)
            {
                // Reads the same "E" key that the boast notify uses for its daily refresh date.
                data.DailyRefreshDate = Convert.ToInt32(json["E"]);
            }
        }


        /// <summary>
        /// Writes only the base fields and the slot value under SL.
        /// </summary>
        public static void Serialize_ScheduleRewardRequest(ScheduleRewardRequest data, ref Dictionary<string, object> json)
        {
            if (data == null)
            {
                return;
            }

            BaseRequest baseRequest = data as BaseRequest;
            if (baseRequest != null)
            {
                ZenvoNia.Common.MiniJsonConvert.Serialize_BaseRequest(baseRequest, ref json);
            }

            json["SL"] = data.Slot;
        }


        /// <summary>
        /// Reads SL into Slot after the base request fields.
        /// </summary>
        public static void Deserialize_ScheduleRewardRequest(ref ScheduleRewardRequest data, Dictionary<string, object> json)
        {
            BaseRequest baseRequest = data as BaseRequest;
            if (baseRequest != null)
            {
                ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref baseRequest, json);
            }

            if (json.ContainsKey("SL") && json["SL"] != null)
            {
                // Convert.ToByte accepts 0 to 255. A value of 256 or -1 throws OverflowException,
                // and a double 2.6 rounds to 3.
                data.Slot = Convert.ToByte(json["SL"]);
            }
        }


        /// <summary>
        /// Writes RefreshGold under "RFG", whereas Serialize_HardcoreEnterNotify uses "RG" for its
        /// RefreshGold. Each message's reader must match its own key.
        /// </summary>
        public static void Serialize_ScheduleRewardNotify(ScheduleRewardNotify data, ref Dictionary<string, object> json)
        {
            if (data == null)
            {
                return;
            }

            BaseNotify baseNotify = data as BaseNotify;
            if (baseNotify != null)
            {
                ZenvoNia.Common.MiniJsonConvert.Serialize_BaseNotify(baseNotify, ref json);
            }

            json["RWG"] = data.RewardGold;
            // BonusBold goes under BB. Its name is used as it stands, and the reader below uses
            // the same field.
            json["BB"] = data.BonusBold;
            if (data.RefreshScheduleInfo != null)
            {
                var json_RSI = new Dictionary<string, object>();
                // The schedule state is nested as its own dictionary under RSI, and is omitted
                // when it is null.
                Serialize_ScheduleInfo(data.RefreshScheduleInfo, ref json_RSI);
                json["RSI"] = json_RSI;
            }
            json["RFG"] = data.RefreshGold;
        }


        /// <summary>
        /// Reverses Serialize_ScheduleRewardNotify. The three gold values are read as Int32 and RSI
        /// is rebuilt into a fresh ScheduleInfo.
        /// </summary>
        public static void Deserialize_ScheduleRewardNotify(ref ScheduleRewardNotify data, Dictionary<string, object> json)
        {
            BaseNotify baseNotify = data as BaseNotify;
            if (baseNotify != null)
            {
                ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref baseNotify, json);
            }

            if (json.ContainsKey("RWG") && json["RWG"] != null)
            {
                data.RewardGold = Convert.ToInt32(json["RWG"]);
            }
            if (json.ContainsKey("BB") && json["BB"] != null)
            {
                data.BonusBold = Convert.ToInt32(json["BB"]);
            }
            if (json.ContainsKey("RSI") && json["RSI"] != null)
            {
                var json_RSI = (Dictionary<string, object>)json["RSI"];
                data.RefreshScheduleInfo = new ScheduleInfo();
                Deserialize_ScheduleInfo(ref data.RefreshScheduleInfo, json_RSI);
            }
            if (json.ContainsKey("RFG") && json["RFG"] != null)
            {
                data.RefreshGold = Convert.ToInt32(json["RFG"]);
            }
        }


        /// <summary>
        /// Writes the play options unconditionally, and the one-use item keys as a list under UOI
        /// when that list is non-null.
        /// </summary>
        public static void Serialize_HardcoreEnterRequest(HardcoreEnterRequest data, ref Dictionary<string, object> json)
        {
            if (data == null)
            {
                return;
            }

            BaseRequest baseRequest = data as BaseRequest;
            if (baseRequest != null)
            {
                ZenvoNia.Common.MiniJsonConvert.Serialize_BaseRequest(baseRequest, ref json);
            }

            json["ICP"] = data.IsCashPlay;
            json["CK"] = data.CourseKey;
            json["PS"] = data.PlaySlot;


            if (data.UseOnceItemKeys != null)
            {
                var list_UOI = new List<object>();
                foreach (var v in data.UseOnceItemKeys)
                {
                    // Each key is boxed into a List<object> in order. An empty list writes an
                    // empty array, so the reader then gets an empty list.
                    list_UOI.Add(v);
                }
                json["UOI"] = list_UOI;
            }

        }


        /// <summary>
        /// Reverses Serialize_HardcoreEnterRequest, reading the flag, course and slot before the
        /// item key list.
        /// </summary>
        public static void Deserialize_HardcoreEnterRequest(ref HardcoreEnterRequest data, Dictionary<string, object> json)
        {
            BaseRequest baseRequest = data as BaseRequest;
            if (baseRequest != null)
            {
                ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref baseRequest, json);
            }

            if (json.ContainsKey("ICP") && json["ICP"] != null)
            {
                // Convert.ToBoolean passes a bool through and maps numbers by zero test, so 1
                // gives true and 0 gives false. A string must read True or False in any case, or
                // FormatException is thrown.
                data.IsCashPlay = Convert.ToBoolean(json["ICP"]);
            }
            if (json.ContainsKey("CK") && json["CK"] != null)
            {
                data.CourseKey = Convert.ToInt32(json["CK"]);
            }
            if (json.ContainsKey("PS") && json["PS"] != null)
            {
                // PlaySlot is a byte, so it must arrive in the range 0 to 255, or
                // OverflowException is thrown.
                data.PlaySlot = Convert.ToByte(json["PS"]);
            }
            if (json.ContainsKey("UOI") && json["UOI"] != null)
            {
                var list_UOI = (List<object>)json["UOI"];
                // The list is rebuilt from scratch, replacing any keys the request already held.
                data.UseOnceItemKeys = new List<int>();
                foreach (var v in list_UOI)
                {
                    // Convert.ToInt32 of a null object returns 0, so unlike the object lists a
                    // null element is kept as 0. For example, [5, null] becomes [5, 0].
                    data.UseOnceItemKeys.Add(Convert.ToInt32(v));
                }
            }
        }


        /// <summary>
        /// Always writes the season, course, remaining count, gold and ranking time. The once-item
        /// state is nested under ROI only when it is non-null.
        /// </summary>
        public static void Serialize_HardcoreEnterNotify(HardcoreEnterNotify data, ref Dictionary<string, object> json)
        {
            if (data == null)
            {
                return;
            }

            BaseNotify baseNotify = data as BaseNotify;
            if (baseNotify != null)
            {
                ZenvoNia.Common.MiniJsonConvert.Serialize_BaseNotify(baseNotify, ref json);
            }

            json["HSN"] = data.HardcoreSeasonNum;
            json["CK"] = data.CourseKey;
            json["HPRC"] = data.HardcorePlayRemainCnt;
            if (data.RefreshOnceItemInfo != null)
            {
                var json_ROI = new Dictionary<string, object>();
                // Serialize_OnceItemInfo fills a fresh dictionary that becomes the ROI value.
                Serialize_OnceItemInfo(data.RefreshOnceItemInfo, ref json_ROI);
                json["ROI"] = json_ROI;
            }
            json["RG"] = data.RefreshGold;
            json["HRRT"] = data.HardcoreRankingRemainTime;
        }


        /// <summary>
        /// Reverses Serialize_HardcoreEnterNotify. Each numeric key is read as Int32 and ROI is
        /// rebuilt into a new OnceItemInfo.
        /// </summary>
        public static void Deserialize_HardcoreEnterNotify(ref HardcoreEnterNotify data, Dictionary<string, object> json)
        {
            BaseNotify baseNotify = data as BaseNotify;
            if (baseNotify != null)
            {
                ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref baseNotify, json);
            }

            if (json.ContainsKey("HSN") && json["HSN"] != null)
            {
                data.HardcoreSeasonNum = Convert.ToInt32(json["HSN"]);
            }
            if (json.ContainsKey("CK") && json["CK"] != null)
            {
                data.CourseKey = Convert.ToInt32(json["CK"]);
            }
            if (json.ContainsKey("HPRC") && json["HPRC"] != null)
            {
                data.HardcorePlayRemainCnt = Convert.ToInt32(json["HPRC"]);
            }
            if (json.ContainsKey("ROI") && json["ROI"] != null)
            {
                var json_ROI = (Dictionary<string, object>)json["ROI"];
                data.RefreshOnceItemInfo = new OnceItemInfo();
                // A ref to the field lets the helper fill the new instance, which requires
                // RefreshOnceItemInfo to be a field.
                Deserialize_OnceItemInfo(ref data.RefreshOnceItemInfo, json_ROI);
            }
            if (json.ContainsKey("RG") && json["RG"] != null)
            {
                data.RefreshGold = Convert.ToInt32(json["RG"]);
            }
            if (json.ContainsKey("HRRT") && json["HRRT"] != null)
            {
                data.HardcoreRankingRemainTime = Convert.ToInt32(json["HRRT"]);
            }
        }


        /// <summary>
        /// Writes the play result values unconditionally, so even a 0 score or false flag appears
        /// in the dictionary. The profile image is added only when it is set.
        /// </summary>
        public static void Serialize_HardcoreLeaveRequest(HardcoreLeaveRequest data, ref Dictionary<string, object> json)
        {
            if (data == null)
            {
                return;
            }

            BaseRequest baseRequest = data as BaseRequest;
            if (baseRequest != null)
            {
                ZenvoNia.Common.MiniJsonConvert.Serialize_BaseRequest(baseRequest, ref json);
            }

            json["SC"] = data.Score;
            json["CO"] = data.Combo;
            json["MI"] = data.Miss;
            // The two flags are written as their declared values, so whatever reads them must
            // convert to the same types.
            json["IAC"] = data.IsAllCombo;
            json["GR"] = data.Grade;
            json["CP"] = data.CharacterPlusHardcore;
            json["IACD"] = data.IsAllCharacterDie;
            // When ProfileImg is null, the PIM key is left out rather than written as null.
            if(data.ProfileImg != null)
            {
                json["PIM"] = data.ProfileImg;
            }
        }


    }
} // RCommon
