/*
 * Converts protocol message objects to and from nested Dictionary<string, object> trees whose keys
 * are short codes. Each message type has a Serialize_ method that adds its fields into a
 * dictionary the caller supplies, and a Deserialize_ method that reads them back into an existing
 * instance, so each pair must use the same key for the same field. Request and notify messages
 * first pass the same dictionary to the base-type handlers in ZenvoNia.Common.MiniJsonConvert,
 * then add their own keys. Nested objects become sub-dictionaries and lists become List<object> of
 * dictionaries, built by the matching methods of this partial class.
 */
using System;
using System.Collections.Generic;

namespace RCommon
{
    public partial class MiniJsonConvert
    {
        /// <summary>
        /// Writes Content under key A only when it is not null, so a null Content leaves A absent
        /// instead of storing a null value. Unlike the request and notify methods below, this
        /// method has no null check on data, so the caller must pass an instance.
        /// </summary>
        public static void Serialize_AdminNoticeMessage(RCommon.AdminNoticeMessage data, ref System.Collections.Generic.Dictionary<string, object> json)
        {
            if (data.Content != null)
            {
                json["A"] = data.Content;
            }
        }
        /// <summary>
        /// Reads A back only when it is present and non-null, so a missing key leaves the existing
        /// Content unchanged. The direct string cast throws InvalidCastException if the parser
        /// stored something other than a string under A, such as a number.
        /// </summary>
        public static void Deserialize_AdminNoticeMessage(ref RCommon.AdminNoticeMessage data, System.Collections.Generic.Dictionary<string, object> json)
        {
            if (json.ContainsKey("A") && json["A"] != null)
            {
                data.Content = (System.String)json["A"];
            }
        }
        /// <summary>
        /// Serialize_EventInfo writes the nested EventInfo into a fresh dictionary, which is stored
        /// as a single value under A. Its keys therefore sit in their own dictionary and cannot
        /// clash with this message's keys.
        /// </summary>
        public static void Serialize_RefreshEventCountMessage(RCommon.RefreshEventCountMessage data, ref System.Collections.Generic.Dictionary<string, object> json)
        {
            if (data.RefreshInfo != null)
            {
                Dictionary<string, object> subDic = new Dictionary<string, object>();
                Serialize_EventInfo(data.RefreshInfo, ref subDic);
                json["A"] = subDic;
            }
        }
        public static void Deserialize_RefreshEventCountMessage(ref RCommon.RefreshEventCountMessage data, System.Collections.Generic.Dictionary<string, object> json)
        {
            if (json.ContainsKey("A") && json["A"] != null)
            {
                // The value under A must be exactly a Dictionary<string, object>. Any other object
                // type makes this cast throw.
                Dictionary<string, object> subDic = (Dictionary<string, object>)json["A"];
                // A new EventInfo replaces whatever RefreshInfo held before, so no field of an
                // earlier value survives unless A supplies it again.
                data.RefreshInfo = new RCommon.EventInfo();
                Deserialize_EventInfo(ref data.RefreshInfo, subDic);
            }
        }
        /// <summary>
        /// Returns without touching json when data is null, so the caller gets back its dictionary
        /// unchanged.
        /// </summary>
        public static void Serialize_BuyCharacterCostumeRequest(RCommon.BuyCharacterCostumeRequest data, ref System.Collections.Generic.Dictionary<string, object> json)
        {
            if (data == null) return;
            // The as-cast yields null only when data is not a BaseRequest. In that case the
            // inherited fields are skipped and only CS and CK are written.
            ZenvoNia.Common.BaseRequest baseRequest = data as ZenvoNia.Common.BaseRequest;
            if (baseRequest != null)
            {
                // Base fields go in first. The indexer assignments below overwrite existing
                // entries, so a base key equal to CS or CK would be replaced by this message's
                // value.
                ZenvoNia.Common.MiniJsonConvert.Serialize_BaseRequest(baseRequest, ref json);
            }
            // Value-typed fields are written unconditionally, so zero values are still sent. For
            // example, a CharacterSrl of 0 produces CS = 0L rather than an absent key.
            json["CS"] = (System.Int64)data.CharacterSrl;
            json["CK"] = (System.Int32)data.CostumeKey;
        }
        /// <summary>
        /// Fills the instance the caller passes in. data must not be null: the base step would be
        /// skipped, but the field assignments below still dereference it.
        /// </summary>
        public static void Deserialize_BuyCharacterCostumeRequest(ref RCommon.BuyCharacterCostumeRequest data, System.Collections.Generic.Dictionary<string, object> json)
        {
            ZenvoNia.Common.BaseRequest baseRequest = data as ZenvoNia.Common.BaseRequest;
            if (baseRequest != null)
            {
                // baseRequest is a local copy of the reference. Only in-place changes made by
                // Deserialize_BaseRequest reach data; a reassignment inside the callee would not.
                ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref baseRequest, json);
            }
            if (json.ContainsKey("CS") && json["CS"] != null)
            {
                // Convert.ToInt64 accepts whatever boxed numeric type the parser produced, such as
                // long or double. A double 12.0 becomes 12, and a string that is not a number
                // throws FormatException.
                data.CharacterSrl = Convert.ToInt64(json["CS"]);
            }
            if (json.ContainsKey("CK") && json["CK"] != null)
            {
                // Convert.ToInt32 throws OverflowException outside the int range, for example on a
                // stored long of 3000000000. A double is rounded to the nearest integer with
                // halves going to the even one, so 2.5 becomes 2.
                data.CostumeKey = Convert.ToInt32(json["CK"]);
            }
        }
        /// <summary>
        /// Same layout as the requests, for a notify: base notify fields first, then an optional
        /// nested CharacterInfo under RCI and the cash value under RC.
        /// </summary>
        public static void Serialize_BuyCharacterCostumeNotify(RCommon.BuyCharacterCostumeNotify data, ref System.Collections.Generic.Dictionary<string, object> json)
        {
            if (data == null) return;
            ZenvoNia.Common.BaseNotify baseNotify = data as ZenvoNia.Common.BaseNotify;
            if (baseNotify != null)
            {
                ZenvoNia.Common.MiniJsonConvert.Serialize_BaseNotify(baseNotify, ref json);
            }
            if (data.RefreshCharacterInfo != null)
            {
                Dictionary<string, object> subDic = new Dictionary<string, object>();
                Serialize_CharacterInfo(data.RefreshCharacterInfo, ref subDic);
                // The character sub-dictionary is stored as one value, so its own keys never mix
                // with RC or the base notify keys.
                json["RCI"] = subDic;
            }
            // RC is written even when RefreshCash is 0, so a reader always finds it in
            // dictionaries produced here.
            json["RC"] = (System.Int32)data.RefreshCash;
        }
        public static void Deserialize_BuyCharacterCostumeNotify(ref RCommon.BuyCharacterCostumeNotify data, System.Collections.Generic.Dictionary<string, object> json)
        {
            ZenvoNia.Common.BaseNotify baseNotify = data as ZenvoNia.Common.BaseNotify;
            if (baseNotify != null)
            {
                // Base notify fields are read from the same flat dictionary the message keys
                // share, matching how Serialize_BaseNotify wrote them.
                ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref baseNotify, json);
            }
            // RCI is optional. When it is absent, RefreshCharacterInfo keeps whatever value the
            // instance already had.
            if (json.ContainsKey("RCI") && json["RCI"] != null)
            {
                Dictionary<string, object> subDic = (Dictionary<string, object>)json["RCI"];
                data.RefreshCharacterInfo = new RCommon.CharacterInfo();
                Deserialize_CharacterInfo(ref data.RefreshCharacterInfo, subDic);
            }
            if (json.ContainsKey("RC") && json["RC"] != null)
            {
                // A value that overflowed Int32 on the sending side cannot appear here, because
                // the serializer already narrowed RefreshCash to Int32.
                data.RefreshCash = Convert.ToInt32(json["RC"]);
            }
        }
        /// <summary>
        /// This request has no fields of its own. The output holds only what Serialize_BaseRequest
        /// writes, or nothing when data is not a BaseRequest.
        /// </summary>
        public static void Serialize_BuyItemSlotRequest(RCommon.BuyItemSlotRequest data, ref System.Collections.Generic.Dictionary<string, object> json)
        {
            if (data == null) return;
            ZenvoNia.Common.BaseRequest baseRequest = data as ZenvoNia.Common.BaseRequest;
            if (baseRequest != null)
            {
                ZenvoNia.Common.MiniJsonConvert.Serialize_BaseRequest(baseRequest, ref json);
            }
        }
        /// <summary>
        /// Reads only the inherited request fields. An empty dictionary leaves data as it was,
        /// apart from whatever Deserialize_BaseRequest changes.
        /// </summary>
        public static void Deserialize_BuyItemSlotRequest(ref RCommon.BuyItemSlotRequest data, System.Collections.Generic.Dictionary<string, object> json)
        {
            ZenvoNia.Common.BaseRequest baseRequest = data as ZenvoNia.Common.BaseRequest;
            if (baseRequest != null)
            {
                ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref baseRequest, json);
            }
        }
        public static void Serialize_BuyItemSlotNotify(RCommon.BuyItemSlotNotify data, ref System.Collections.Generic.Dictionary<string, object> json)
        {
            if (data == null) return;
            ZenvoNia.Common.BaseNotify baseNotify = data as ZenvoNia.Common.BaseNotify;
            if (baseNotify != null)
            {
                ZenvoNia.Common.MiniJsonConvert.Serialize_BaseNotify(baseNotify, ref json);
            }
            // RefreshItemSlotGrade is stored as a boxed Byte rather than an int, so the value
            // placed in the dictionary is always within 0 to 255.
            json["RIS"] = (System.Byte)data.RefreshItemSlotGrade;
            json["RC"] = (System.Int32)data.RefreshCash;
        }
        public static void Deserialize_BuyItemSlotNotify(ref RCommon.BuyItemSlotNotify data, System.Collections.Generic.Dictionary<string, object> json)
        {
            ZenvoNia.Common.BaseNotify baseNotify = data as ZenvoNia.Common.BaseNotify;
            if (baseNotify != null)
            {
                ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref baseNotify, json);
            }
            if (json.ContainsKey("RIS") && json["RIS"] != null)
            {
                // Convert.ToByte limits the value to 0 through 255. A stored 256 throws
                // OverflowException instead of wrapping to 0, and a negative number also throws.
                data.RefreshItemSlotGrade = Convert.ToByte(json["RIS"]);
            }
            if (json.ContainsKey("RC") && json["RC"] != null)
            {
                data.RefreshCash = Convert.ToInt32(json["RC"]);
            }
        }
        public static void Serialize_BuySuperOnceItemRequest(RCommon.BuySuperOnceItemRequest data, ref System.Collections.Generic.Dictionary<string, object> json)
        {
            if (data == null) return;
            ZenvoNia.Common.BaseRequest baseRequest = data as ZenvoNia.Common.BaseRequest;
            if (baseRequest != null)
            {
                ZenvoNia.Common.MiniJsonConvert.Serialize_BaseRequest(baseRequest, ref json);
            }
            // The mode is written as its Int32 value, not its name, so the reader must cast it
            // back from an int.
            json["MO"] = (System.Int32)data.Mode;
        }
        public static void Deserialize_BuySuperOnceItemRequest(ref RCommon.BuySuperOnceItemRequest data, System.Collections.Generic.Dictionary<string, object> json)
        {
            ZenvoNia.Common.BaseRequest baseRequest = data as ZenvoNia.Common.BaseRequest;
            if (baseRequest != null)
            {
                ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref baseRequest, json);
            }
            if (json.ContainsKey("MO") && json["MO"] != null)
            {
                // The cast to eGameMode accepts any int. A number with no matching member, say 99,
                // is stored as it is without error.
                data.Mode = (RCommon.eGameMode)Convert.ToInt32(json["MO"]);
            }
        }
        public static void Serialize_BuySuperOnceItemNotify(RCommon.BuySuperOnceItemNotify data, ref System.Collections.Generic.Dictionary<string, object> json)
        {
            if (data == null) return;
            ZenvoNia.Common.BaseNotify baseNotify = data as ZenvoNia.Common.BaseNotify;
            if (baseNotify != null)
            {
                ZenvoNia.Common.MiniJsonConvert.Serialize_BaseNotify(baseNotify, ref json);
            }
            // Both counters are written as Int32 every time, including zero.
            json["RSO"] = (System.Int32)data.RefreshSuperOnceItem;
            json["RG"] = (System.Int32)data.RefreshGold;
        }
        public static void Deserialize_BuySuperOnceItemNotify(ref RCommon.BuySuperOnceItemNotify data, System.Collections.Generic.Dictionary<string, object> json)
        {
            ZenvoNia.Common.BaseNotify baseNotify = data as ZenvoNia.Common.BaseNotify;
            if (baseNotify != null)
            {
                ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref baseNotify, json);
            }
            if (json.ContainsKey("RSO") && json["RSO"] != null)
            {
                data.RefreshSuperOnceItem = Convert.ToInt32(json["RSO"]);
            }
            if (json.ContainsKey("RG") && json["RG"] != null)
            {
                data.RefreshGold = Convert.ToInt32(json["RG"]);
            }
        }
        /// <summary>
        /// Carries the act key and star count as two always-present Int32 values after the base
        /// request fields.
        /// </summary>
        public static void Serialize_CampaignActRewardRequest(RCommon.CampaignActRewardRequest data, ref System.Collections.Generic.Dictionary<string, object> json)
        {
            if (data == null) return;
            ZenvoNia.Common.BaseRequest baseRequest = data as ZenvoNia.Common.BaseRequest;
            if (baseRequest != null)
            {
                ZenvoNia.Common.MiniJsonConvert.Serialize_BaseRequest(baseRequest, ref json);
            }
            json["AK"] = (System.Int32)data.ActKey;
            json["RSC"] = (System.Int32)data.RewardStarCount;
        }
        public static void Deserialize_CampaignActRewardRequest(ref RCommon.CampaignActRewardRequest data, System.Collections.Generic.Dictionary<string, object> json)
        {
            ZenvoNia.Common.BaseRequest baseRequest = data as ZenvoNia.Common.BaseRequest;
            if (baseRequest != null)
            {
                ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref baseRequest, json);
            }
            if (json.ContainsKey("AK") && json["AK"] != null)
            {
                data.ActKey = Convert.ToInt32(json["AK"]);
            }
            if (json.ContainsKey("RSC") && json["RSC"] != null)
            {
                data.RewardStarCount = Convert.ToInt32(json["RSC"]);
            }
        }
        /// <summary>
        /// The largest notify here: up to three nested objects under RA, RCR and RI, each omitted
        /// when null, plus five ints that are written every time.
        /// </summary>
        public static void Serialize_CampaignActRewardNotify(RCommon.CampaignActRewardNotify data, ref System.Collections.Generic.Dictionary<string, object> json)
        {
            if (data == null) return;
            ZenvoNia.Common.BaseNotify baseNotify = data as ZenvoNia.Common.BaseNotify;
            if (baseNotify != null)
            {
                ZenvoNia.Common.MiniJsonConvert.Serialize_BaseNotify(baseNotify, ref json);
            }
            if (data.RefreshAct != null)
            {
                Dictionary<string, object> subDic = new Dictionary<string, object>();
                Serialize_ActInfo(data.RefreshAct, ref subDic);
                json["RA"] = subDic;
            }
            json["RG"] = (System.Int32)data.RefreshGold;
            json["RC"] = (System.Int32)data.RefreshCash;
            json["RH"] = (System.Int32)data.RefreshHonor;
            json["RSP"] = (System.Int32)data.RefreshSkillPoint;
            json["RSPR"] = (System.Int32)data.RefreshSkillPointRemainSecond;
            // Each nested block declares its own subDic, so the three sub-dictionaries are
            // separate objects that share no entries.
            if (data.RefreshCharacter != null)
            {
                Dictionary<string, object> subDic = new Dictionary<string, object>();
                Serialize_CharacterInfo(data.RefreshCharacter, ref subDic);
                json["RCR"] = subDic;
            }
            if (data.RefreshItem != null)
            {
                Dictionary<string, object> subDic = new Dictionary<string, object>();
                Serialize_ItemInfo(data.RefreshItem, ref subDic);
                json["RI"] = subDic;
            }
        }
        /// <summary>
        /// Keys are read independently, so their order here does not have to match the write order.
        /// Each missing key leaves the matching field untouched.
        /// </summary>
        public static void Deserialize_CampaignActRewardNotify(ref RCommon.CampaignActRewardNotify data, System.Collections.Generic.Dictionary<string, object> json)
        {
            ZenvoNia.Common.BaseNotify baseNotify = data as ZenvoNia.Common.BaseNotify;
            if (baseNotify != null)
            {
                ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref baseNotify, json);
            }
            if (json.ContainsKey("RA") && json["RA"] != null)
            {
                Dictionary<string, object> subDic = (Dictionary<string, object>)json["RA"];
                data.RefreshAct = new RCommon.ActInfo();
                // Deserialize_ActInfo fills the fresh ActInfo in place through the ref argument,
                // using only the keys inside the RA sub-dictionary.
                Deserialize_ActInfo(ref data.RefreshAct, subDic);
            }
            if (json.ContainsKey("RG") && json["RG"] != null)
            {
                data.RefreshGold = Convert.ToInt32(json["RG"]);
            }
            if (json.ContainsKey("RC") && json["RC"] != null)
            {
                data.RefreshCash = Convert.ToInt32(json["RC"]);
            }
            if (json.ContainsKey("RH") && json["RH"] != null)
            {
                data.RefreshHonor = Convert.ToInt32(json["RH"]);
            }
            if (json.ContainsKey("RSP") && json["RSP"] != null)
            {
                data.RefreshSkillPoint = Convert.ToInt32(json["RSP"]);
            }
            if (json.ContainsKey("RSPR") && json["RSPR"] != null)
            {
                // RSPR is read like the other ints. A dictionary that has RSP but no RSPR updates
                // only RefreshSkillPoint.
                data.RefreshSkillPointRemainSecond = Convert.ToInt32(json["RSPR"]);
            }
            if (json.ContainsKey("RCR") && json["RCR"] != null)
            {
                Dictionary<string, object> subDic = (Dictionary<string, object>)json["RCR"];
                data.RefreshCharacter = new RCommon.CharacterInfo();
                Deserialize_CharacterInfo(ref data.RefreshCharacter, subDic);
            }
            if (json.ContainsKey("RI") && json["RI"] != null)
            {
                Dictionary<string, object> subDic = (Dictionary<string, object>)json["RI"];
                // ItemInfo is rebuilt from scratch like the other nested objects. Fields of a
                // previous RefreshItem that RI does not supply fall back to what a new ItemInfo
                // holds.
                data.RefreshItem = new RCommon.ItemInfo();
                Deserialize_ItemInfo(ref data.RefreshItem, subDic);
            }
        }
        public static void Serialize_CharacterSoulGachaRequest(RCommon.CharacterSoulGachaRequest data, ref System.Collections.Generic.Dictionary<string, object> json)
        {
            if (data == null) return;
            ZenvoNia.Common.BaseRequest baseRequest = data as ZenvoNia.Common.BaseRequest;
            if (baseRequest != null)
            {
                ZenvoNia.Common.MiniJsonConvert.Serialize_BaseRequest(baseRequest, ref json);
            }
            // CharacterSrl goes under A here, while BuyCharacterCostumeRequest uses CS for the
            // same field, and AdminNoticeMessage uses A for a string. Keys are fixed only per
            // message type, so each Deserialize must be paired with its own Serialize.
            json["A"] = (System.Int64)data.CharacterSrl;
        }
        public static void Deserialize_CharacterSoulGachaRequest(ref RCommon.CharacterSoulGachaRequest data, System.Collections.Generic.Dictionary<string, object> json)
        {
            ZenvoNia.Common.BaseRequest baseRequest = data as ZenvoNia.Common.BaseRequest;
            if (baseRequest != null)
            {
                ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref baseRequest, json);
            }
            if (json.ContainsKey("A") && json["A"] != null)
            {
                // A stored Int64 beyond the long range cannot occur from this serializer. A double
                // from a parser is rounded by Convert.ToInt64.
                data.CharacterSrl = Convert.ToInt64(json["A"]);
            }
        }
        public static void Serialize_CharacterSoulGachaNotify(RCommon.CharacterSoulGachaNotify data, ref System.Collections.Generic.Dictionary<string, object> json)
        {
            if (data == null) return;
            ZenvoNia.Common.BaseNotify baseNotify = data as ZenvoNia.Common.BaseNotify;
            if (baseNotify != null)
            {
                ZenvoNia.Common.MiniJsonConvert.Serialize_BaseNotify(baseNotify, ref json);
            }
            // In this notify, A is an int count, B a nested CharacterInfo dictionary and C the
            // cash value. Only B can be absent, and only when RefreshCharacterInfo is null.
            json["A"] = (System.Int32)data.RewardGachaCount;
            if (data.RefreshCharacterInfo != null)
            {
                Dictionary<string, object> subDic = new Dictionary<string, object>();
                Serialize_CharacterInfo(data.RefreshCharacterInfo, ref subDic);
                json["B"] = subDic;
            }
            json["C"] = (System.Int32)data.RefreshCash;
        }
        public static void Deserialize_CharacterSoulGachaNotify(ref RCommon.CharacterSoulGachaNotify data, System.Collections.Generic.Dictionary<string, object> json)
        {
            ZenvoNia.Common.BaseNotify baseNotify = data as ZenvoNia.Common.BaseNotify;
            if (baseNotify != null)
            {
                ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref baseNotify, json);
            }
            if (json.ContainsKey("A") && json["A"] != null)
            {
                data.RewardGachaCount = Convert.ToInt32(json["A"]);
            }
            if (json.ContainsKey("B") && json["B"] != null)
            {
                // B must hold a Dictionary<string, object>. A number or string stored under B
                // makes the cast throw.
                Dictionary<string, object> subDic = (Dictionary<string, object>)json["B"];
                data.RefreshCharacterInfo = new RCommon.CharacterInfo();
                Deserialize_CharacterInfo(ref data.RefreshCharacterInfo, subDic);
            }
            if (json.ContainsKey("C") && json["C"] != null)
            {
                data.RefreshCash = Convert.ToInt32(json["C"]);
            }
        }
        /// <summary>
        /// Carries no fields beyond those written by Serialize_BaseRequest.
        /// </summary>
        public static void Serialize_LevelRewardRequest(RCommon.LevelRewardRequest data, ref System.Collections.Generic.Dictionary<string, object> json)
        {
            if (data == null) return;
            ZenvoNia.Common.BaseRequest baseRequest = data as ZenvoNia.Common.BaseRequest;
            if (baseRequest != null)
            {
                ZenvoNia.Common.MiniJsonConvert.Serialize_BaseRequest(baseRequest, ref json);
            }
        }
        public static void Deserialize_LevelRewardRequest(ref RCommon.LevelRewardRequest data, System.Collections.Generic.Dictionary<string, object> json)
        {
            ZenvoNia.Common.BaseRequest baseRequest = data as ZenvoNia.Common.BaseRequest;
            if (baseRequest != null)
            {
                ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref baseRequest, json);
            }
        }
        public static void Serialize_LevelRewardNotify(RCommon.LevelRewardNotify data, ref System.Collections.Generic.Dictionary<string, object> json)
        {
            if (data == null) return;
            ZenvoNia.Common.BaseNotify baseNotify = data as ZenvoNia.Common.BaseNotify;
            if (baseNotify != null)
            {
                ZenvoNia.Common.MiniJsonConvert.Serialize_BaseNotify(baseNotify, ref json);
            }
            // The only field of its own is the reward step, always written as an Int32 under A.
            json["A"] = (System.Int32)data.RefreshLevelRewardStep;
        }
        public static void Deserialize_LevelRewardNotify(ref RCommon.LevelRewardNotify data, System.Collections.Generic.Dictionary<string, object> json)
        {
            ZenvoNia.Common.BaseNotify baseNotify = data as ZenvoNia.Common.BaseNotify;
            if (baseNotify != null)
            {
                ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref baseNotify, json);
            }
            if (json.ContainsKey("A") && json["A"] != null)
            {
                data.RefreshLevelRewardStep = Convert.ToInt32(json["A"]);
            }
        }
        /// <summary>
        /// Like the level reward request, this writes nothing but the base request fields.
        /// </summary>
        public static void Serialize_VipRewardRequest(RCommon.VipRewardRequest data, ref System.Collections.Generic.Dictionary<string, object> json)
        {
            if (data == null) return;
            ZenvoNia.Common.BaseRequest baseRequest = data as ZenvoNia.Common.BaseRequest;
            if (baseRequest != null)
            {
                ZenvoNia.Common.MiniJsonConvert.Serialize_BaseRequest(baseRequest, ref json);
            }
        }
        public static void Deserialize_VipRewardRequest(ref RCommon.VipRewardRequest data, System.Collections.Generic.Dictionary<string, object> json)
        {
            ZenvoNia.Common.BaseRequest baseRequest = data as ZenvoNia.Common.BaseRequest;
            if (baseRequest != null)
            {
                ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref baseRequest, json);
            }
        }
        /// <summary>
        /// Writes ten ints under keys A through J in field order. Every one is written even when
        /// zero, so a dictionary produced here always holds all ten.
        /// </summary>
        public static void Serialize_VipRewardNotify(RCommon.VipRewardNotify data, ref System.Collections.Generic.Dictionary<string, object> json)
        {
            if (data == null) return;
            ZenvoNia.Common.BaseNotify baseNotify = data as ZenvoNia.Common.BaseNotify;
            if (baseNotify != null)
            {
                ZenvoNia.Common.MiniJsonConvert.Serialize_BaseNotify(baseNotify, ref json);
            }
            json["A"] = (System.Int32)data.RefreshVipGrade;
            json["B"] = (System.Int32)data.RefreshCampaignSta;
            json["C"] = (System.Int32)data.RefreshCampaignStaRemainSecond;
            json["D"] = (System.Int32)data.RefreshSingleRankingSta;
            json["E"] = (System.Int32)data.RefreshSingleRankingStaRemainSecond;
            json["F"] = (System.Int32)data.RefreshFreeGachaCount;
            json["G"] = (System.Int32)data.RefreshFreeGachaRemain;
            json["H"] = (System.Int32)data.RefreshFreeGachaSpecialCount;
            json["I"] = (System.Int32)data.RefreshShowcaseSta;
            json["J"] = (System.Int32)data.RefreshShowcaseStaRemainSecond;
        }
        public static void Deserialize_VipRewardNotify(ref RCommon.VipRewardNotify data, System.Collections.Generic.Dictionary<string, object> json)
        {
            ZenvoNia.Common.BaseNotify baseNotify = data as ZenvoNia.Common.BaseNotify;
            if (baseNotify != null)
            {
                ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref baseNotify, json);
            }
            // Each key is read on its own, so a dictionary holding only some of A through J
            // updates just those fields and leaves the rest as they were.
            if (json.ContainsKey("A") && json["A"] != null)
            {
                data.RefreshVipGrade = Convert.ToInt32(json["A"]);
            }
            if (json.ContainsKey("B") && json["B"] != null)
            {
                data.RefreshCampaignSta = Convert.ToInt32(json["B"]);
            }
            if (json.ContainsKey("C") && json["C"] != null)
            {
                data.RefreshCampaignStaRemainSecond = Convert.ToInt32(json["C"]);
            }
            if (json.ContainsKey("D") && json["D"] != null)
            {
                data.RefreshSingleRankingSta = Convert.ToInt32(json["D"]);
            }
            if (json.ContainsKey("E") && json["E"] != null)
            {
                data.RefreshSingleRankingStaRemainSecond = Convert.ToInt32(json["E"]);
            }
            if (json.ContainsKey("F") && json["F"] != null)
            {
                data.RefreshFreeGachaCount = Convert.ToInt32(json["F"]);
            }
            if (json.ContainsKey("G") && json["G"] != null)
            {
                data.RefreshFreeGachaRemain = Convert.ToInt32(json["G"]);
            }
            if (json.ContainsKey("H") && json["H"] != null)
            {
                data.RefreshFreeGachaSpecialCount = Convert.ToInt32(json["H"]);
            }
            if (json.ContainsKey("I") && json["I"] != null)
            {
                data.RefreshShowcaseSta = Convert.ToInt32(json["I"]);
            }
            if (json.ContainsKey("J") && json["J"] != null)
            {
                data.RefreshShowcaseStaRemainSecond = Convert.ToInt32(json["J"]);
            }
        }
        public static void Serialize_CouponRegisterRequest(RCommon.CouponRegisterRequest data, ref System.Collections.Generic.Dictionary<string, object> json)
        {
            if (data == null) return;
            ZenvoNia.Common.BaseRequest baseRequest = data as ZenvoNia.Common.BaseRequest;
            if (baseRequest != null)
            {
                ZenvoNia.Common.MiniJsonConvert.Serialize_BaseRequest(baseRequest, ref json);
            }
            // A null CouponNumber is left out. On the read side, a missing CN then leaves
            // CouponNumber unchanged rather than setting it to null.
            if (data.CouponNumber != null)
            {
                json["CN"] = data.CouponNumber;
            }
        }
        public static void Deserialize_CouponRegisterRequest(ref RCommon.CouponRegisterRequest data, System.Collections.Generic.Dictionary<string, object> json)
        {
            ZenvoNia.Common.BaseRequest baseRequest = data as ZenvoNia.Common.BaseRequest;
            if (baseRequest != null)
            {
                ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref baseRequest, json);
            }
            if (json.ContainsKey("CN") && json["CN"] != null)
            {
                // CN must hold a string. A coupon number that was stored as a number fails this
                // cast.
                data.CouponNumber = (System.String)json["CN"];
            }
        }
        /// <summary>
        /// A result with no fields of its own beyond the base notify ones.
        /// </summary>
        public static void Serialize_CouponRegisterNotify(RCommon.CouponRegisterNotify data, ref System.Collections.Generic.Dictionary<string, object> json)
        {
            if (data == null) return;
            ZenvoNia.Common.BaseNotify baseNotify = data as ZenvoNia.Common.BaseNotify;
            if (baseNotify != null)
            {
                ZenvoNia.Common.MiniJsonConvert.Serialize_BaseNotify(baseNotify, ref json);
            }
        }
        public static void Deserialize_CouponRegisterNotify(ref RCommon.CouponRegisterNotify data, System.Collections.Generic.Dictionary<string, object> json)
        {
            ZenvoNia.Common.BaseNotify baseNotify = data as ZenvoNia.Common.BaseNotify;
            if (baseNotify != null)
            {
                ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref baseNotify, json);
            }
        }
        /// <summary>
        /// Writes a preset with no null check and no base fields. The list writer below skips null
        /// elements before calling it, and all three values are always written.
        /// </summary>
        public static void Serialize_CharacterPresetInfo(RCommon.CharacterPresetInfo data, ref System.Collections.Generic.Dictionary<string, object> json)
        {
            json["CK"] = (System.Int32)data.CharacterKey;
            json["LE"] = (System.Int32)data.Level;
            json["GR"] = (System.Int32)data.Grade;
        }
        public static void Deserialize_CharacterPresetInfo(ref RCommon.CharacterPresetInfo data, System.Collections.Generic.Dictionary<string, object> json)
        {
            // Each of CK, LE and GR is optional on read. A preset dictionary missing LE keeps the
            // Level of the new instance.
            if (json.ContainsKey("CK") && json["CK"] != null)
            {
                data.CharacterKey = Convert.ToInt32(json["CK"]);
            }
            if (json.ContainsKey("LE") && json["LE"] != null)
            {
                data.Level = Convert.ToInt32(json["LE"]);
            }
            if (json.ContainsKey("GR") && json["GR"] != null)
            {
                data.Grade = Convert.ToInt32(json["GR"]);
            }
        }
        public static void Serialize_FindPresetCharacterInfoRequest(RCommon.FindPresetCharacterInfoRequest data, ref System.Collections.Generic.Dictionary<string, object> json)
        {
            if (data == null) return;
            ZenvoNia.Common.BaseRequest baseRequest = data as ZenvoNia.Common.BaseRequest;
            if (baseRequest != null)
            {
                ZenvoNia.Common.MiniJsonConvert.Serialize_BaseRequest(baseRequest, ref json);
            }
            // A null ProfileID omits PID, so the request then carries only the base request
            // fields.
            if (data.ProfileID != null)
            {
                json["PID"] = data.ProfileID;
            }
        }
        public static void Deserialize_FindPresetCharacterInfoRequest(ref RCommon.FindPresetCharacterInfoRequest data, System.Collections.Generic.Dictionary<string, object> json)
        {
            ZenvoNia.Common.BaseRequest baseRequest = data as ZenvoNia.Common.BaseRequest;
            if (baseRequest != null)
            {
                ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref baseRequest, json);
            }
            if (json.ContainsKey("PID") && json["PID"] != null)
            {
                data.ProfileID = (System.String)json["PID"];
            }
        }
        public static void Serialize_FindPresetCharacterInfoNotify(RCommon.FindPresetCharacterInfoNotify data, ref System.Collections.Generic.Dictionary<string, object> json)
        {
            if (data == null) return;
            ZenvoNia.Common.BaseNotify baseNotify = data as ZenvoNia.Common.BaseNotify;
            if (baseNotify != null)
            {
                ZenvoNia.Common.MiniJsonConvert.Serialize_BaseNotify(baseNotify, ref json);
            }
            if (data.ProfileID != null)
            {
                json["PID"] = data.ProfileID;
            }
            // A null CharacterPresets leaves CP absent. An empty list still writes CP as an empty
            // List<object>, which the reader turns into an empty list rather than leaving the
            // field alone.
            if (data.CharacterPresets != null)
            {
                List<object> subList = new List<object>();
                foreach (var subData in data.CharacterPresets)
                {
                    // Null elements are dropped rather than kept as placeholders, so the list can
                    // shrink: presets [a, null, b] serialize to two dictionaries, with a and b in
                    // their original order.
                    if (subData != null)
                    {
                        Dictionary<string, object> subDic = new Dictionary<string, object>();
                        Serialize_CharacterPresetInfo(subData, ref subDic);
                        subList.Add(subDic);
                    }
                }
                json["CP"] = subList;
            }
        }
        public static void Deserialize_FindPresetCharacterInfoNotify(ref RCommon.FindPresetCharacterInfoNotify data, System.Collections.Generic.Dictionary<string, object> json)
        {
            ZenvoNia.Common.BaseNotify baseNotify = data as ZenvoNia.Common.BaseNotify;
            if (baseNotify != null)
            {
                ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref baseNotify, json);
            }
            if (json.ContainsKey("PID") && json["PID"] != null)
            {
                data.ProfileID = (System.String)json["PID"];
            }
            if (json.ContainsKey("CP") && json["CP"] != null)
            {
                // CP must be exactly a List<object>. An array or another list type makes this cast
                // throw.
                List<object> subList = (List<object>)json["CP"];
                // A new list replaces any existing CharacterPresets, so entries are never appended
                // to old ones.
                data.CharacterPresets = new List<RCommon.CharacterPresetInfo>();
                foreach (var subObj in subList)
                {
                    // A null element casts to null and is skipped. An element that is not a
                    // Dictionary<string, object>, such as a bare number, throws
                    // InvalidCastException.
                    Dictionary<string, object> subDic = (Dictionary<string, object>)subObj;
                    if (subDic != null)
                    {
                        var subData = new RCommon.CharacterPresetInfo();
                        Deserialize_CharacterPresetInfo(ref subData, subDic);
                        data.CharacterPresets.Add(subData);
                    }
                }
            }
        }
        public static void Serialize_AttendanceCheckRequest(RCommon.AttendanceCheckRequest data, ref System.Collections.Generic.Dictionary<string, object> json)
        {
            if (data == null) return;
            ZenvoNia.Common.BaseRequest baseRequest = data as ZenvoNia.Common.BaseRequest;
            if (baseRequest != null)
            {
                ZenvoNia.Common.MiniJsonConvert.Serialize_BaseRequest(baseRequest, ref json);
            }
        }
        public static void Deserialize_AttendanceCheckRequest(ref RCommon.AttendanceCheckRequest data, System.Collections.Generic.Dictionary<string, object> json)
        {
            ZenvoNia.Common.BaseRequest baseRequest = data as ZenvoNia.Common.BaseRequest;
            if (baseRequest != null)
            {
                ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref baseRequest, json);
            }
        }
        public static void Serialize_AttendanceCheckNotify(RCommon.AttendanceCheckNotify data, ref System.Collections.Generic.Dictionary<string, object> json)
        {
            if (data == null) return;
            ZenvoNia.Common.BaseNotify baseNotify = data as ZenvoNia.Common.BaseNotify;
            if (baseNotify != null)
            {
                ZenvoNia.Common.MiniJsonConvert.Serialize_BaseNotify(baseNotify, ref json);
            }
            // Attendance is sent as one nested dictionary under AT, built by
            // Serialize_AttendanceInfo, and is omitted entirely when null.
            if (data.Attendance != null)
            {
                Dictionary<string, object> subDic = new Dictionary<string, object>();
                Serialize_AttendanceInfo(data.Attendance, ref subDic);
                json["AT"] = subDic;
            }
        }
        public static void Deserialize_AttendanceCheckNotify(ref RCommon.AttendanceCheckNotify data, System.Collections.Generic.Dictionary<string, object> json)
        {
            ZenvoNia.Common.BaseNotify baseNotify = data as ZenvoNia.Common.BaseNotify;
            if (baseNotify != null)
            {
                ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref baseNotify, json);
            }
            if (json.ContainsKey("AT") && json["AT"] != null)
            {
                Dictionary<string, object> subDic = (Dictionary<string, object>)json["AT"];
                // A fresh AttendanceInfo is created before filling, so any previous Attendance
                // object is replaced rather than updated.
                data.Attendance = new RCommon.AttendanceInfo();
                Deserialize_AttendanceInfo(ref data.Attendance, subDic);
            }
        }
        public static void Serialize_GuestToProfileCheckRequest(RCommon.GuestToProfileCheckRequest data, ref System.Collections.Generic.Dictionary<string, object> json)
        {
            if (data == null) return;
            ZenvoNia.Common.BaseRequest baseRequest = data as ZenvoNia.Common.BaseRequest;
            if (baseRequest != null)
            {
                ZenvoNia.Common.MiniJsonConvert.Serialize_BaseRequest(baseRequest, ref json);
            }
            // PID is optional in the same way as in the preset lookup request; it is omitted when
            // ProfileID is null.
            if (data.ProfileID != null)
            {
                json["PID"] = data.ProfileID;
            }
        }
        public static void Deserialize_GuestToProfileCheckRequest(ref RCommon.GuestToProfileCheckRequest data, System.Collections.Generic.Dictionary<string, object> json)
        {
            ZenvoNia.Common.BaseRequest baseRequest = data as ZenvoNia.Common.BaseRequest;
            if (baseRequest != null)
            {
                ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref baseRequest, json);
            }
            if (json.ContainsKey("PID") && json["PID"] != null)
            {
                data.ProfileID = (System.String)json["PID"];
            }
        }
        public static void Serialize_GuestToProfileCheckNotify(RCommon.GuestToProfileCheckNotify data, ref System.Collections.Generic.Dictionary<string, object> json)
        {
            if (data == null) return;
            ZenvoNia.Common.BaseNotify baseNotify = data as ZenvoNia.Common.BaseNotify;
            if (baseNotify != null)
            {
                ZenvoNia.Common.MiniJsonConvert.Serialize_BaseNotify(baseNotify, ref json);
            }
            // IsReserved is stored as a boxed bool and is always written, so false is sent
            // explicitly rather than omitted.
            json["IR"] = (System.Boolean)data.IsReserved;
        }
        public static void Deserialize_GuestToProfileCheckNotify(ref RCommon.GuestToProfileCheckNotify data, System.Collections.Generic.Dictionary<string, object> json)
        {
            ZenvoNia.Common.BaseNotify baseNotify = data as ZenvoNia.Common.BaseNotify;
            if (baseNotify != null)
            {
                ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref baseNotify, json);
            }
            if (json.ContainsKey("IR") && json["IR"] != null)
            {
                // Convert.ToBoolean also accepts numbers and the strings "True" and "False", so a
                // stored 1 reads as true and 0 as false. A string such as "1" throws
                // FormatException.
                data.IsReserved = Convert.ToBoolean(json["IR"]);
            }
        }
        /// <summary>
        /// Sends up to four fields after the base request ones: DeviceID, ProfileID and Nick only
        /// when non-null, and TransferMode every time.
        /// </summary>
        public static void Serialize_GuestToProfileExcuteRequest(RCommon.GuestToProfileExcuteRequest data, ref System.Collections.Generic.Dictionary<string, object> json)
        {
            if (data == null) return;
            ZenvoNia.Common.BaseRequest baseRequest = data as ZenvoNia.Common.BaseRequest;
            if (baseRequest != null)
            {
                ZenvoNia.Common.MiniJsonConvert.Serialize_BaseRequest(baseRequest, ref json);
            }
            if (data.DeviceID != null)
            {
                json["DID"] = data.DeviceID;
            }
            // TransferMode is always written as an Int32, even when zero, unlike the three string
            // fields around it, which are dropped when null.
            json["TM"] = (System.Int32)data.TransferMode;
            if (data.ProfileID != null)
            {
                json["PID"] = data.ProfileID;
            }
            if (data.Nick != null)
            {
                json["NI"] = data.Nick;
            }
        }
    }
}
