/*
 * Converts campaign, preset-equipment and character-upgrade messages to and from the loose
 * Dictionary<string, object> and List<object> trees a JSON parser works with, storing every field
 * under a short string key. The request and notify serializers first let the ZenvoNia.Common
 * converter write the inherited base fields into the same dictionary. They then write their own
 * scalar fields unconditionally, and add nested objects or lists only when those are non-null,
 * handing each nested type to its own Serialize_ method. The deserializers mirror that order and
 * fill an already constructed object in place, assigning only fields whose key is present with a
 * non-null value. Keys are scoped to each message, so a key such as RC stands for different fields
 * in different messages.
 */
using System;
using System.Collections.Generic;
using ZenvoNia.Common;

namespace RCommon
{
    public partial class MiniJsonConvert
    {
        // -------------------------------------------------------------------------------------------
        // CampaignBonusNotify
        // -------------------------------------------------------------------------------------------
        public static void Deserialize_CampaignBonusNotify(ref CampaignBonusNotify data, Dictionary<string, object> json)
        {
            // Precondition: data must already be constructed. The is-check is false for null,
            // which skips the base step, and the assignments below then dereference data, so a
            // null instance fails on the first key that is present. For a non-null instance the
            // base converter fills the inherited fields on this same object. Only the local _data
            // is passed by ref, so if the base method replaced that reference, data would not see
            // the new object.
            if (data is CampaignBonusNotify)
            {
                BaseNotify _data = (BaseNotify)data;
                ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref _data, json);
            }
            // Nested objects are freshly allocated before being filled, so a Reward from an
            // earlier fill of a reused instance is replaced, not merged. The cast throws
            // InvalidCastException if RE holds anything other than a JSON object.
            if (json.ContainsKey("RE") && json["RE"] != null)
            {
                Dictionary<string, object> _RE = (Dictionary<string, object>)json["RE"];
                data.Reward = new CampaignReward();
                Deserialize_CampaignReward(ref data.Reward, _RE);
            }
            // All scalar fields follow this pattern: an absent or null key leaves the current
            // value untouched, so a reused instance keeps stale values. Convert.ToInt32 accepts a
            // boxed integer, double or numeric string. It rounds doubles to the nearest integer
            // with ties to even (2.5 gives 2, 3.5 gives 4) and throws OverflowException outside
            // the Int32 range.
            if (json.ContainsKey("RG") && json["RG"] != null) { data.RefreshGold = Convert.ToInt32(json["RG"]); }
            if (json.ContainsKey("RC") && json["RC"] != null) { data.RefreshCash = Convert.ToInt32(json["RC"]); }
            if (json.ContainsKey("RH") && json["RH"] != null) { data.RefreshHonor = Convert.ToInt32(json["RH"]); }
            if (json.ContainsKey("RSP") && json["RSP"] != null) { data.RefreshSkillPoint = Convert.ToInt32(json["RSP"]); }
            if (json.ContainsKey("RSPR") && json["RSPR"] != null) { data.RefreshSkillPointRemainSecond = Convert.ToInt32(json["RSPR"]); }
            // RCN carries the campaign object here, while RC in this message is the cash amount;
            // in CampaignEnterNotify the RC key holds the campaign object instead.
            if (json.ContainsKey("RCN") && json["RCN"] != null)
            {
                Dictionary<string, object> _RCN = (Dictionary<string, object>)json["RCN"];
                data.RefreshCampaign = new CampaignInfo();
                Deserialize_CampaignInfo(ref data.RefreshCampaign, _RCN);
            }
            // RCR is a single character object in this message but a list of characters in
            // CampaignLeaveNotify, so the two payload shapes are not interchangeable under the
            // same key.
            if (json.ContainsKey("RCR") && json["RCR"] != null)
            {
                Dictionary<string, object> _RCR = (Dictionary<string, object>)json["RCR"];
                data.RefreshCharacter = new CharacterInfo();
                Deserialize_CharacterInfo(ref data.RefreshCharacter, _RCR);
            }
            // RI is likewise one item here but a list of items in CampaignLeaveNotify.
            if (json.ContainsKey("RI") && json["RI"] != null)
            {
                Dictionary<string, object> _RI = (Dictionary<string, object>)json["RI"];
                data.RefreshItem = new ItemInfo();
                Deserialize_ItemInfo(ref data.RefreshItem, _RI);
            }
        }

        // -------------------------------------------------------------------------------------------
        // CampaignEnterRequest
        // -------------------------------------------------------------------------------------------
        public static void Serialize_CampaignEnterRequest(CampaignEnterRequest data, ref Dictionary<string, object> json)
        {
            // A null request writes nothing and leaves json exactly as the caller passed it.
            if (data == null) { return; }

            // Base request fields go into the same dictionary first. The three keys below are
            // written afterwards, so they would overwrite any same-named key from the base step.
            if (data is CampaignEnterRequest)
            {
                BaseRequest _data = (BaseRequest)data;
                ZenvoNia.Common.MiniJsonConvert.Serialize_BaseRequest(_data, ref json);
            }
            // Scalars are written even when they hold their default value, so the receiver cannot
            // tell an unset StageKey from one set to 0.
            json["SK"] = data.StageKey;
            json["MK"] = data.MusicKey;
            json["PS"] = data.PlaySlot;
        }
        public static void Deserialize_CampaignEnterRequest(ref CampaignEnterRequest data, Dictionary<string, object> json)
        {
            // Reads in the serializer's order: base fields first, then SK, MK and PS. As with the
            // other deserializers, data must be non-null.
            if (data is CampaignEnterRequest)
            {
                BaseRequest _data = (BaseRequest)data;
                ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref _data, json);
            }
            if (json.ContainsKey("SK") && json["SK"] != null) { data.StageKey = Convert.ToInt32(json["SK"]); }
            if (json.ContainsKey("MK") && json["MK"] != null) { data.MusicKey = Convert.ToInt32(json["MK"]); }
            // PlaySlot is read with Convert.ToByte, which throws OverflowException for any value
            // outside 0 to 255, for example a PS of 256 or -1.
            if (json.ContainsKey("PS") && json["PS"] != null) { data.PlaySlot = Convert.ToByte(json["PS"]); }
        }

        // -------------------------------------------------------------------------------------------
        // CampaignEnterNotify
        // -------------------------------------------------------------------------------------------
        public static void Serialize_CampaignEnterNotify(CampaignEnterNotify data, ref Dictionary<string, object> json)
        {
            if (data == null) { return; }

            if (data is CampaignEnterNotify)
            {
                BaseNotify _data = (BaseNotify)data;
                ZenvoNia.Common.MiniJsonConvert.Serialize_BaseNotify(_data, ref json);
            }
            // The campaign is written as its own dictionary only when present. A null
            // RefreshCampaign omits RC entirely, and the deserializer then leaves that field as it
            // was instead of clearing it.
            if (data.RefreshCampaign != null)
            {
                Dictionary<string, object> _RC = new Dictionary<string, object>();
                Serialize_CampaignInfo(data.RefreshCampaign, ref _RC);
                json["RC"] = _RC;
            }
            // RCS and RCSR are written unconditionally and always appear in the output, unlike the
            // two optional nested objects around them.
            json["RCS"] = data.RefreshCampaignSta;
            json["RCSR"] = data.RefreshCampaignStaRemainSecond;
            // ROI follows the same optional nested pattern: a fresh dictionary is filled by
            // Serialize_OnceItemInfo and stored only when RefreshOnceItemInfo is non-null.
            if (data.RefreshOnceItemInfo != null)
            {
                Dictionary<string, object> _ROI = new Dictionary<string, object>();
                Serialize_OnceItemInfo(data.RefreshOnceItemInfo, ref _ROI);
                json["ROI"] = _ROI;
            }
            // RG comes last, but dictionary order does not matter to the deserializer, which looks
            // up every key by name.
            json["RG"] = data.RefreshGold;
        }
        public static void Deserialize_CampaignEnterNotify(ref CampaignEnterNotify data, Dictionary<string, object> json)
        {
            if (data is CampaignEnterNotify)
            {
                BaseNotify _data = (BaseNotify)data;
                ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref _data, json);
            }
            // In this message RC must be a JSON object, as the cast requires; in the bonus, music
            // and leave notifies the same key is a number.
            if (json.ContainsKey("RC") && json["RC"] != null)
            {
                Dictionary<string, object> _RC = (Dictionary<string, object>)json["RC"];
                data.RefreshCampaign = new CampaignInfo();
                Deserialize_CampaignInfo(ref data.RefreshCampaign, _RC);
            }
            if (json.ContainsKey("RCS") && json["RCS"] != null) { data.RefreshCampaignSta = Convert.ToInt32(json["RCS"]); }
            if (json.ContainsKey("RCSR") && json["RCSR"] != null) { data.RefreshCampaignStaRemainSecond = Convert.ToInt32(json["RCSR"]); }
            // ROI is read into a new OnceItemInfo through Deserialize_OnceItemInfo, the
            // counterpart of the nested serializer call.
            if (json.ContainsKey("ROI") && json["ROI"] != null)
            {
                Dictionary<string, object> _ROI = (Dictionary<string, object>)json["ROI"];
                data.RefreshOnceItemInfo = new OnceItemInfo();
                Deserialize_OnceItemInfo(ref data.RefreshOnceItemInfo, _ROI);
            }
            if (json.ContainsKey("RG") && json["RG"] != null) { data.RefreshGold = Convert.ToInt32(json["RG"]); }
        }

        // -------------------------------------------------------------------------------------------
        // CampaignReward
        // -------------------------------------------------------------------------------------------
        public static void Serialize_CampaignReward(CampaignReward data, ref Dictionary<string, object> json)
        {
            // There is no null check or base step here: CampaignReward is a plain nested record,
            // so data must be non-null. The list serializer in CampaignLeaveNotify calls this only
            // for non-null entries.
            json["NU"] = data.Number;
            // The enum is stored as its int value; an eRewardType whose underlying value is 3
            // becomes 3, and the deserializer casts that int straight back.
            json["TY"] = (int)data.Type;
            json["VA"] = data.Value;
            json["CO"] = data.Count;
        }
        public static void Deserialize_CampaignReward(ref CampaignReward data, Dictionary<string, object> json)
        {
            if (json.ContainsKey("NU") && json["NU"] != null) { data.Number = Convert.ToInt32(json["NU"]); }
            // The int-to-enum cast does no range check, so a number with no matching eRewardType
            // member still gives an enum holding that raw number.
            if (json.ContainsKey("TY") && json["TY"] != null) { data.Type = (eRewardType)Convert.ToInt32(json["TY"]); }
            if (json.ContainsKey("VA") && json["VA"] != null) { data.Value = Convert.ToInt32(json["VA"]); }
            if (json.ContainsKey("CO") && json["CO"] != null) { data.Count = Convert.ToInt32(json["CO"]); }
        }

        // -------------------------------------------------------------------------------------------
        // CampaignLeaveRequest
        // -------------------------------------------------------------------------------------------
        public static void Serialize_CampaignLeaveRequest(CampaignLeaveRequest data, ref Dictionary<string, object> json)
        {
            if (data == null) { return; }

            if (data is CampaignLeaveRequest)
            {
                BaseRequest _data = (BaseRequest)data;
                ZenvoNia.Common.MiniJsonConvert.Serialize_BaseRequest(_data, ref json);
            }
            // Four ints and four booleans. CO means Combo here but Count inside a CampaignReward,
            // because each message and record has its own key set.
            json["SC"] = data.Score;
            json["CO"] = data.Combo;
            json["MI"] = data.Miss;
            json["TS"] = data.TeamStarPoint;
            json["IAC"] = data.IsAllCombo;
            json["IACD"] = data.IsAllCharacterDie;
            json["IMC"] = data.IsMissionComplete;
            json["IS"] = data.IsStop;
        }
        public static void Deserialize_CampaignLeaveRequest(ref CampaignLeaveRequest data, Dictionary<string, object> json)
        {
            if (data is CampaignLeaveRequest)
            {
                BaseRequest _data = (BaseRequest)data;
                ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref _data, json);
            }
            // Same presence rule as elsewhere: an absent or null key leaves the field unchanged.
            if (json.ContainsKey("SC") && json["SC"] != null) { data.Score = Convert.ToInt32(json["SC"]); }
            if (json.ContainsKey("CO") && json["CO"] != null) { data.Combo = Convert.ToInt32(json["CO"]); }
            if (json.ContainsKey("MI") && json["MI"] != null) { data.Miss = Convert.ToInt32(json["MI"]); }
            if (json.ContainsKey("TS") && json["TS"] != null) { data.TeamStarPoint = Convert.ToInt32(json["TS"]); }
            // Convert.ToBoolean accepts a boxed bool, a number (0 is false and any other value is
            // true), or the strings true and false in any letter case; any other string throws
            // FormatException.
            if (json.ContainsKey("IAC") && json["IAC"] != null) { data.IsAllCombo = Convert.ToBoolean(json["IAC"]); }
            if (json.ContainsKey("IACD") && json["IACD"] != null) { data.IsAllCharacterDie = Convert.ToBoolean(json["IACD"]); }
            if (json.ContainsKey("IMC") && json["IMC"] != null) { data.IsMissionComplete = Convert.ToBoolean(json["IMC"]); }
            if (json.ContainsKey("IS") && json["IS"] != null) { data.IsStop = Convert.ToBoolean(json["IS"]); }
        }

        // -------------------------------------------------------------------------------------------
        // CampaignLeaveNotify
        // -------------------------------------------------------------------------------------------
        public static void Serialize_CampaignLeaveNotify(CampaignLeaveNotify data, ref Dictionary<string, object> json)
        {
            if (data == null) { return; }

            if (data is CampaignLeaveNotify)
            {
                BaseNotify _data = (BaseNotify)data;
                ZenvoNia.Common.MiniJsonConvert.Serialize_BaseNotify(_data, ref json);
            }
            // A null list omits RE entirely, and null entries are skipped, so the output can be
            // shorter than Rewards. For example, three rewards with the middle one null serialize
            // as a two-element list, which deserializes back as two rewards in the same order.
            if (data.Rewards != null)
            {
                List<object> _RE = new List<object>();
                foreach (CampaignReward iter in data.Rewards)
                {
                    if (iter == null) { continue; }
                    Dictionary<string, object> jsonItem = new Dictionary<string, object>();
                    Serialize_CampaignReward(iter, ref jsonItem);
                    _RE.Add(jsonItem);
                }
                json["RE"] = _RE;
            }
            // FailedReward is a GiftInfo, written through Serialize_GiftInfo under FR only when
            // present.
            if (data.FailedReward != null)
            {
                Dictionary<string, object> _FR = new Dictionary<string, object>();
                Serialize_GiftInfo(data.FailedReward, ref _FR);
                json["FR"] = _FR;
            }
            // This scalar block is always written. Note the key pairs: RE is the rewards list
            // while RE2 is the exp value, and RC is cash while the campaign object goes under RCN.
            json["SC"] = data.StarCount;
            json["IC"] = data.IsClear;
            json["IAC"] = data.IsAllCharacterDie;
            json["IMC"] = data.IsMissionComplete;
            json["IS"] = data.IsStop;
            json["RL"] = data.RefreshLevel;
            json["RE2"] = data.RefreshExp;
            json["RG"] = data.RefreshGold;
            json["RC"] = data.RefreshCash;
            json["RH"] = data.RefreshHonor;
            json["RSP"] = data.RefreshSkillPoint;
            json["RSPR"] = data.RefreshSkillPointRemainSecond;
            json["RCS"] = data.RefreshCampaignSta;
            json["RCSR"] = data.RefreshCampaignStaRemainSecond;
            json["RSRS"] = data.RefreshSingleRankingSta;
            json["RSRSR"] = data.RefreshSingleRankingStaRemainSecond;
            // RCN and RS are optional nested objects, written only when the campaign or stage is
            // non-null.
            if (data.RefreshCampaign != null)
            {
                Dictionary<string, object> _RCN = new Dictionary<string, object>();
                Serialize_CampaignInfo(data.RefreshCampaign, ref _RCN);
                json["RCN"] = _RCN;
            }
            if (data.RefreshStage != null)
            {
                Dictionary<string, object> _RS = new Dictionary<string, object>();
                Serialize_StageInfo(data.RefreshStage, ref _RS);
                json["RS"] = _RS;
            }
            // Characters and items follow the same list pattern as the rewards: the key is omitted
            // when the list is null, and null elements are dropped, so element positions can
            // shift.
            if (data.RefreshCharacters != null)
            {
                List<object> _RCR = new List<object>();
                foreach (CharacterInfo iter in data.RefreshCharacters)
                {
                    if (iter == null) { continue; }
                    Dictionary<string, object> jsonItem = new Dictionary<string, object>();
                    Serialize_CharacterInfo(iter, ref jsonItem);
                    _RCR.Add(jsonItem);
                }
                json["RCR"] = _RCR;
            }
            if (data.RefreshItems != null)
            {
                List<object> _RI = new List<object>();
                foreach (ItemInfo iter in data.RefreshItems)
                {
                    if (iter == null) { continue; }
                    Dictionary<string, object> jsonItem = new Dictionary<string, object>();
                    Serialize_ItemInfo(iter, ref jsonItem);
                    _RI.Add(jsonItem);
                }
                json["RI"] = _RI;
            }
            // RM and RA are optional nested objects like RCN and RS, each produced by its own
            // type's serializer.
            if (data.RefreshMusic != null)
            {
                Dictionary<string, object> _RM = new Dictionary<string, object>();
                Serialize_MusicInfo(data.RefreshMusic, ref _RM);
                json["RM"] = _RM;
            }
            if (data.RefreshAct != null)
            {
                Dictionary<string, object> _RA = new Dictionary<string, object>();
                Serialize_ActInfo(data.RefreshAct, ref _RA);
                json["RA"] = _RA;
            }
        }
        public static void Deserialize_CampaignLeaveNotify(ref CampaignLeaveNotify data, Dictionary<string, object> json)
        {
            // Same precondition as the other deserializers: data must be non-null for the
            // assignments below.
            if (data is CampaignLeaveNotify)
            {
                BaseNotify _data = (BaseNotify)data;
                ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref _data, json);
            }
            // A present RE replaces Rewards with a new list, discarding rewards from any earlier
            // fill of this instance. Each element is cast to a dictionary: a JSON null element
            // casts to null and is skipped, while any other non-object element throws
            // InvalidCastException.
            if (json.ContainsKey("RE") && json["RE"] != null)
            {
                List<object> _RE = (List<object>)json["RE"];
                data.Rewards = new List<CampaignReward>();
                foreach (object _RE_iter in _RE)
                {
                    Dictionary<string, object> _RE_json = (Dictionary<string, object>)_RE_iter;
                    if (_RE_json == null) { continue; }
                    CampaignReward _RE_data = new CampaignReward();
                    Deserialize_CampaignReward(ref _RE_data, _RE_json);
                    data.Rewards.Add(_RE_data);
                }
            }
            // FR is rebuilt as a new GiftInfo only when present; otherwise FailedReward keeps
            // whatever it held before.
            if (json.ContainsKey("FR") && json["FR"] != null)
            {
                Dictionary<string, object> _FR = (Dictionary<string, object>)json["FR"];
                data.FailedReward = new GiftInfo();
                Deserialize_GiftInfo(ref data.FailedReward, _FR);
            }
            // From here on, every scalar the serializer wrote is read back under the same key, and
            // each keeps its prior value when its key is missing.
            if (json.ContainsKey("SC") && json["SC"] != null) { data.StarCount = Convert.ToInt32(json["SC"]); }
            if (json.ContainsKey("IC") && json["IC"] != null) { data.IsClear = Convert.ToBoolean(json["IC"]); }
            if (json.ContainsKey("IAC") && json["IAC"] != null) { data.IsAllCharacterDie = Convert.ToBoolean(json["IAC"]); }
            if (json.ContainsKey("IMC") && json["IMC"] != null) { data.IsMissionComplete = Convert.ToBoolean(json["IMC"]); }
            if (json.ContainsKey("IS") && json["IS"] != null) { data.IsStop = Convert.ToBoolean(json["IS"]); }
            if (json.ContainsKey("RL") && json["RL"] != null) { data.RefreshLevel = Convert.ToInt32(json["RL"]); }
            if (json.ContainsKey("RE2") && json["RE2"] != null) { data.RefreshExp = Convert.ToInt32(json["RE2"]); }
            if (json.ContainsKey("RG") && json["RG"] != null) { data.RefreshGold = Convert.ToInt32(json["RG"]); }
            if (json.ContainsKey("RC") && json["RC"] != null) { data.RefreshCash = Convert.ToInt32(json["RC"]); }
            if (json.ContainsKey("RH") && json["RH"] != null) { data.RefreshHonor = Convert.ToInt32(json["RH"]); }
            if (json.ContainsKey("RSP") && json["RSP"] != null) { data.RefreshSkillPoint = Convert.ToInt32(json["RSP"]); }
            if (json.ContainsKey("RSPR") && json["RSPR"] != null) { data.RefreshSkillPointRemainSecond = Convert.ToInt32(json["RSPR"]); }
            if (json.ContainsKey("RCS") && json["RCS"] != null) { data.RefreshCampaignSta = Convert.ToInt32(json["RCS"]); }
            if (json.ContainsKey("RCSR") && json["RCSR"] != null) { data.RefreshCampaignStaRemainSecond = Convert.ToInt32(json["RCSR"]); }
            if (json.ContainsKey("RSRS") && json["RSRS"] != null) { data.RefreshSingleRankingSta = Convert.ToInt32(json["RSRS"]); }
            if (json.ContainsKey("RSRSR") && json["RSRSR"] != null) { data.RefreshSingleRankingStaRemainSecond = Convert.ToInt32(json["RSRSR"]); }
            // The campaign and stage objects are each freshly allocated before filling, replacing
            // any earlier reference.
            if (json.ContainsKey("RCN") && json["RCN"] != null)
            {
                Dictionary<string, object> _RCN = (Dictionary<string, object>)json["RCN"];
                data.RefreshCampaign = new CampaignInfo();
                Deserialize_CampaignInfo(ref data.RefreshCampaign, _RCN);
            }
            if (json.ContainsKey("RS") && json["RS"] != null)
            {
                Dictionary<string, object> _RS = (Dictionary<string, object>)json["RS"];
                data.RefreshStage = new StageInfo();
                Deserialize_StageInfo(ref data.RefreshStage, _RS);
            }
            // RCR must be a list here, unlike the single object in CampaignBonusNotify; a single
            // object under this key fails the List<object> cast with InvalidCastException.
            if (json.ContainsKey("RCR") && json["RCR"] != null)
            {
                List<object> _RCR = (List<object>)json["RCR"];
                data.RefreshCharacters = new List<CharacterInfo>();
                foreach (object _RCR_iter in _RCR)
                {
                    Dictionary<string, object> _RCR_json = (Dictionary<string, object>)_RCR_iter;
                    if (_RCR_json == null) { continue; }
                    CharacterInfo _RCR_data = new CharacterInfo();
                    Deserialize_CharacterInfo(ref _RCR_data, _RCR_json);
                    data.RefreshCharacters.Add(_RCR_data);
                }
            }
            // Items use the same list rules: a new list each time, null elements skipped, and any
            // other non-object element throws.
            if (json.ContainsKey("RI") && json["RI"] != null)
            {
                List<object> _RI = (List<object>)json["RI"];
                data.RefreshItems = new List<ItemInfo>();
                foreach (object _RI_iter in _RI)
                {
                    Dictionary<string, object> _RI_json = (Dictionary<string, object>)_RI_iter;
                    if (_RI_json == null) { continue; }
                    ItemInfo _RI_data = new ItemInfo();
                    Deserialize_ItemInfo(ref _RI_data, _RI_json);
                    data.RefreshItems.Add(_RI_data);
                }
            }
            // RM and RA are read back only when present, each into a newly created object.
            if (json.ContainsKey("RM") && json["RM"] != null)
            {
                Dictionary<string, object> _RM = (Dictionary<string, object>)json["RM"];
                data.RefreshMusic = new MusicInfo();
                Deserialize_MusicInfo(ref data.RefreshMusic, _RM);
            }
            if (json.ContainsKey("RA") && json["RA"] != null)
            {
                Dictionary<string, object> _RA = (Dictionary<string, object>)json["RA"];
                data.RefreshAct = new ActInfo();
                Deserialize_ActInfo(ref data.RefreshAct, _RA);
            }
        }

        // -------------------------------------------------------------------------------------------
        // CampaignMusicRequest
        // -------------------------------------------------------------------------------------------
        public static void Serialize_CampaignMusicRequest(CampaignMusicRequest data, ref Dictionary<string, object> json)
        {
            // A null request leaves json untouched; otherwise the base fields are written before
            // SK and IC.
            if (data == null) { return; }

            if (data is CampaignMusicRequest)
            {
                BaseRequest _data = (BaseRequest)data;
                ZenvoNia.Common.MiniJsonConvert.Serialize_BaseRequest(_data, ref json);
            }
            json["SK"] = data.StageKey;
            // IC is IsCash in this request but IsClear in CampaignLeaveNotify, so a key name alone
            // does not identify a field across messages.
            json["IC"] = data.IsCash;
        }
        public static void Deserialize_CampaignMusicRequest(ref CampaignMusicRequest data, Dictionary<string, object> json)
        {
            if (data is CampaignMusicRequest)
            {
                BaseRequest _data = (BaseRequest)data;
                ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref _data, json);
            }
            if (json.ContainsKey("SK") && json["SK"] != null) { data.StageKey = Convert.ToInt32(json["SK"]); }
            // IsCash goes through Convert.ToBoolean, so a numeric 0 or 1 from a sender is accepted
            // as well as a real boolean.
            if (json.ContainsKey("IC") && json["IC"] != null) { data.IsCash = Convert.ToBoolean(json["IC"]); }
        }

        // -------------------------------------------------------------------------------------------
        // CampaignMusicNotify
        // -------------------------------------------------------------------------------------------
        public static void Serialize_CampaignMusicNotify(CampaignMusicNotify data, ref Dictionary<string, object> json)
        {
            if (data == null) { return; }

            if (data is CampaignMusicNotify)
            {
                BaseNotify _data = (BaseNotify)data;
                ZenvoNia.Common.MiniJsonConvert.Serialize_BaseNotify(_data, ref json);
            }
            // RC is cash here, as in the bonus and leave notifies; the stage object is added under
            // RS only when non-null.
            json["RC"] = data.RefreshCash;
            json["RG"] = data.RefreshGold;
            if (data.RefreshStage != null)
            {
                Dictionary<string, object> _RS = new Dictionary<string, object>();
                Serialize_StageInfo(data.RefreshStage, ref _RS);
                json["RS"] = _RS;
            }
        }
        public static void Deserialize_CampaignMusicNotify(ref CampaignMusicNotify data, Dictionary<string, object> json)
        {
            if (data is CampaignMusicNotify)
            {
                BaseNotify _data = (BaseNotify)data;
                ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref _data, json);
            }
            if (json.ContainsKey("RC") && json["RC"] != null) { data.RefreshCash = Convert.ToInt32(json["RC"]); }
            if (json.ContainsKey("RG") && json["RG"] != null) { data.RefreshGold = Convert.ToInt32(json["RG"]); }
            // RS gets a new StageInfo only when present, so an absent RS keeps the previous stage
            // reference.
            if (json.ContainsKey("RS") && json["RS"] != null)
            {
                Dictionary<string, object> _RS = (Dictionary<string, object>)json["RS"];
                data.RefreshStage = new StageInfo();
                Deserialize_StageInfo(ref data.RefreshStage, _RS);
            }
        }

        // -------------------------------------------------------------------------------------------
        // PresetCharacterEquipRequest
        // -------------------------------------------------------------------------------------------
        public static void Serialize_PresetCharacterEquipRequest(PresetCharacterEquipRequest data, ref Dictionary<string, object> json)
        {
            // Slot plus five equipment values, all written unconditionally after the base request
            // fields.
            if (data == null) { return; }

            if (data is PresetCharacterEquipRequest)
            {
                BaseRequest _data = (BaseRequest)data;
                ZenvoNia.Common.MiniJsonConvert.Serialize_BaseRequest(_data, ref json);
            }
            json["SL"] = data.Slot;
            json["CE1"] = data.CharacterEquip1;
            json["CE2"] = data.CharacterEquip2;
            json["CE3"] = data.CharacterEquip3;
            json["CE4"] = data.CharacterEquip4;
            json["CE5"] = data.CharacterEquip5;
        }
        public static void Deserialize_PresetCharacterEquipRequest(ref PresetCharacterEquipRequest data, Dictionary<string, object> json)
        {
            if (data is PresetCharacterEquipRequest)
            {
                BaseRequest _data = (BaseRequest)data;
                ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref _data, json);
            }
            // Slot uses Convert.ToByte, which allows 0 to 255 and throws beyond that. The five
            // equip fields use Convert.ToInt64, so values beyond the Int32 range, such as
            // 5000000000, are kept intact.
            if (json.ContainsKey("SL") && json["SL"] != null) { data.Slot = Convert.ToByte(json["SL"]); }
            if (json.ContainsKey("CE1") && json["CE1"] != null) { data.CharacterEquip1 = Convert.ToInt64(json["CE1"]); }
            if (json.ContainsKey("CE2") && json["CE2"] != null) { data.CharacterEquip2 = Convert.ToInt64(json["CE2"]); }
            if (json.ContainsKey("CE3") && json["CE3"] != null) { data.CharacterEquip3 = Convert.ToInt64(json["CE3"]); }
            if (json.ContainsKey("CE4") && json["CE4"] != null) { data.CharacterEquip4 = Convert.ToInt64(json["CE4"]); }
            if (json.ContainsKey("CE5") && json["CE5"] != null) { data.CharacterEquip5 = Convert.ToInt64(json["CE5"]); }
        }

        // -------------------------------------------------------------------------------------------
        // PresetCharacterEquipNotify
        // -------------------------------------------------------------------------------------------
        public static void Serialize_PresetCharacterEquipNotify(PresetCharacterEquipNotify data, ref Dictionary<string, object> json)
        {
            if (data == null) { return; }

            if (data is PresetCharacterEquipNotify)
            {
                BaseNotify _data = (BaseNotify)data;
                ZenvoNia.Common.MiniJsonConvert.Serialize_BaseNotify(_data, ref json);
            }
            // The two gold values use separate keys, RWG for RewardGold and RFG for RefreshGold,
            // unlike the other messages, where refreshed gold is RG.
            json["RWG"] = data.RewardGold;
            if (data.RefreshPresetCharacter != null)
            {
                Dictionary<string, object> _RPC = new Dictionary<string, object>();
                Serialize_PresetCharacterInfo(data.RefreshPresetCharacter, ref _RPC);
                json["RPC"] = _RPC;
            }
            // Schedule list: omitted when null, and null elements are skipped before each entry is
            // serialized through Serialize_ScheduleInfo.
            if (data.RefreshScheduleInfos != null)
            {
                List<object> _RSI = new List<object>();
                foreach (ScheduleInfo iter in data.RefreshScheduleInfos)
                {
                    if (iter == null) { continue; }
                    Dictionary<string, object> jsonItem = new Dictionary<string, object>();
                    Serialize_ScheduleInfo(iter, ref jsonItem);
                    _RSI.Add(jsonItem);
                }
                json["RSI"] = _RSI;
            }
            json["RFG"] = data.RefreshGold;
        }
        public static void Deserialize_PresetCharacterEquipNotify(ref PresetCharacterEquipNotify data, Dictionary<string, object> json)
        {
            if (data is PresetCharacterEquipNotify)
            {
                BaseNotify _data = (BaseNotify)data;
                ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref _data, json);
            }
            if (json.ContainsKey("RWG") && json["RWG"] != null) { data.RewardGold = Convert.ToInt32(json["RWG"]); }
            if (json.ContainsKey("RPC") && json["RPC"] != null)
            {
                Dictionary<string, object> _RPC = (Dictionary<string, object>)json["RPC"];
                data.RefreshPresetCharacter = new PresetCharacterInfo();
                Deserialize_PresetCharacterInfo(ref data.RefreshPresetCharacter, _RPC);
            }
            // A present RSI replaces RefreshScheduleInfos with a new list. JSON null elements are
            // skipped, and non-object elements throw on the cast.
            if (json.ContainsKey("RSI") && json["RSI"] != null)
            {
                List<object> _RSI = (List<object>)json["RSI"];
                data.RefreshScheduleInfos = new List<ScheduleInfo>();
                foreach (object _RSI_iter in _RSI)
                {
                    Dictionary<string, object> _RSI_json = (Dictionary<string, object>)_RSI_iter;
                    if (_RSI_json == null) { continue; }
                    ScheduleInfo _RSI_data = new ScheduleInfo();
                    Deserialize_ScheduleInfo(ref _RSI_data, _RSI_json);
                    data.RefreshScheduleInfos.Add(_RSI_data);
                }
            }
            // Refreshed gold is read from RFG here, matching the serializer; an RG key in this
            // message would be ignored.
            if (json.ContainsKey("RFG") && json["RFG"] != null) { data.RefreshGold = Convert.ToInt32(json["RFG"]); }
        }

        // -------------------------------------------------------------------------------------------
        // CharacterRandomLevelUpRequest
        // -------------------------------------------------------------------------------------------
        public static void Serialize_CharacterRandomLevelUpRequest(CharacterRandomLevelUpRequest data, ref Dictionary<string, object> json)
        {
            if (data == null) { return; }

            if (data is CharacterRandomLevelUpRequest)
            {
                BaseRequest _data = (BaseRequest)data;
                ZenvoNia.Common.MiniJsonConvert.Serialize_BaseRequest(_data, ref json);
            }
            // CS carries the character serial as a 64-bit value.
            json["CS"] = data.CharacterSrl;
        }
        public static void Deserialize_CharacterRandomLevelUpRequest(ref CharacterRandomLevelUpRequest data, Dictionary<string, object> json)
        {
            if (data is CharacterRandomLevelUpRequest)
            {
                BaseRequest _data = (BaseRequest)data;
                ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref _data, json);
            }
            // Read with Convert.ToInt64, so the full 64-bit serial survives; a double in the input
            // would be rounded to the nearest integer.
            if (json.ContainsKey("CS") && json["CS"] != null) { data.CharacterSrl = Convert.ToInt64(json["CS"]); }
        }

        // -------------------------------------------------------------------------------------------
        // CharacterRandomLevelUpNotify
        // -------------------------------------------------------------------------------------------
        public static void Serialize_CharacterRandomLevelUpNotify(CharacterRandomLevelUpNotify data, ref Dictionary<string, object> json)
        {
            if (data == null) { return; }

            if (data is CharacterRandomLevelUpNotify)
            {
                BaseNotify _data = (BaseNotify)data;
                ZenvoNia.Common.MiniJsonConvert.Serialize_BaseNotify(_data, ref json);
            }
            // The character is written under RCI only when present, while RC (cash) is always
            // written.
            if (data.RefreshCharacterInfo != null)
            {
                Dictionary<string, object> _RCI = new Dictionary<string, object>();
                Serialize_CharacterInfo(data.RefreshCharacterInfo, ref _RCI);
                json["RCI"] = _RCI;
            }
            json["RC"] = data.RefreshCash;
        }
        public static void Deserialize_CharacterRandomLevelUpNotify(ref CharacterRandomLevelUpNotify data, Dictionary<string, object> json)
        {
            if (data is CharacterRandomLevelUpNotify)
            {
                BaseNotify _data = (BaseNotify)data;
                ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref _data, json);
            }
            // RCI is rebuilt into a new CharacterInfo only when present, replacing any earlier
            // reference.
            if (json.ContainsKey("RCI") && json["RCI"] != null)
            {
                Dictionary<string, object> _RCI = (Dictionary<string, object>)json["RCI"];
                data.RefreshCharacterInfo = new CharacterInfo();
                Deserialize_CharacterInfo(ref data.RefreshCharacterInfo, _RCI);
            }
            // RC is read as an int cash value in this message, so an object under RC would fail in
            // Convert.ToInt32.
            if (json.ContainsKey("RC") && json["RC"] != null) { data.RefreshCash = Convert.ToInt32(json["RC"]); }
        }

        // -------------------------------------------------------------------------------------------
        // CharacterSkillUpgradeRequest
        // -------------------------------------------------------------------------------------------
        public static void Serialize_CharacterSkillUpgradeRequest(CharacterSkillUpgradeRequest data, ref Dictionary<string, object> json)
        {
            if (data == null) { return; }

            if (data is CharacterSkillUpgradeRequest)
            {
                BaseRequest _data = (BaseRequest)data;
                ZenvoNia.Common.MiniJsonConvert.Serialize_BaseRequest(_data, ref json);
            }
            // Same one-field layout and CS key as the random level-up request, although the two
            // are separate message types.
            json["CS"] = data.CharacterSrl;
        }
        public static void Deserialize_CharacterSkillUpgradeRequest(ref CharacterSkillUpgradeRequest data, Dictionary<string, object> json)
        {
            if (data is CharacterSkillUpgradeRequest)
            {
                BaseRequest _data = (BaseRequest)data;
                ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref _data, json);
            }
            // As with the level-up request, CS is read as Int64, and an absent key leaves
            // CharacterSrl unchanged.
            if (json.ContainsKey("CS") && json["CS"] != null) { data.CharacterSrl = Convert.ToInt64(json["CS"]); }
        }
    }
}
