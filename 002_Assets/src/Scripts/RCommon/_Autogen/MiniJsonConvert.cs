/*
 * Converts character and single-play request and notify messages between their object form and
 * nested string-keyed dictionaries and object lists. Each Serialize_ method first has the base
 * converter write the inherited request or notify fields into the same dictionary. It then adds
 * its own fields under short keys, storing sub-objects as fresh dictionaries and collections as
 * lists of dictionaries. Each Deserialize_ method reverses this: base fields first, then every key
 * that is present and non-null overwrites its field, while absent keys leave the target's current
 * values alone. Writer and reader agree only through the key strings, and those keys are chosen
 * separately for each message type.
 */
namespace RCommon
{
    public partial class MiniJsonConvert
    {
        /// <summary>
        /// Writes into the caller's dictionary instead of returning a new one. json must already
        /// exist, because it is indexed directly and never assigned. A null message adds nothing,
        /// so the dictionary keeps what it already held. Scalar fields are written every time, even
        /// when zero, while nested objects are written only when non-null.
        /// </summary>
        public static void Serialize_CharacterSkillUpgradeNotify(CharacterSkillUpgradeNotify data, ref System.Collections.Generic.Dictionary<string, object> json)
        {
            if (data == null)
                return;

            // data is known to be non-null here, so the cast gives the same object and the null
            // check always passes. Base keys go in first, so a later indexer assignment below
            // would replace any base key with the same name.
            ZenvoNia.Common.BaseNotify parent = (ZenvoNia.Common.BaseNotify)data;
            if (parent != null)
                ZenvoNia.Common.MiniJsonConvert.Serialize_BaseNotify(parent, ref json);

            if (data.RefreshCharacterInfo != null)
            {
                // The nested character is written to its own fresh dictionary and stored as one
                // value under "RCI". This gives a two-level tree instead of mixing its keys into
                // this message's keys.
                System.Collections.Generic.Dictionary<string, object> json_CharacterInfo = new System.Collections.Generic.Dictionary<string, object>();
                Serialize_CharacterInfo(data.RefreshCharacterInfo, ref json_CharacterInfo);
                json["RCI"] = json_CharacterInfo;
            }
            // The ints are boxed as they are. The reader converts them back with Convert.ToInt32,
            // so a value that a parser boxed as another numeric type still reads correctly; for
            // example, a boxed long 1500 becomes the int 1500.
            json["RC"] = data.RefreshCash;
            json["RG"] = data.RefreshGold;
            json["RSP"] = data.RefreshSkillPoint;
            json["RSPR"] = data.RefreshSkillPointRemainSecond;
        }

        /// <summary>
        /// Fills an existing message in place. data is not checked for null: with a null data the
        /// base step is skipped, and the first present key below throws a NullReferenceException.
        /// Keys that are missing or hold null leave the current field value unchanged, so a partial
        /// dictionary acts as a partial update.
        /// </summary>
        public static void Deserialize_CharacterSkillUpgradeNotify(ref CharacterSkillUpgradeNotify data, System.Collections.Generic.Dictionary<string, object> json)
        {
            // parent is a local copy of the reference. The base converter changes the shared
            // object, but a new instance assigned to parent through ref would not reach data.
            ZenvoNia.Common.BaseNotify parent = (ZenvoNia.Common.BaseNotify)data;
            if (parent != null)
                ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref parent, json);

            // Both checks are needed, because ContainsKey alone would let a stored null reach the
            // cast and the nested call. The value must be a string-keyed dictionary, or the cast
            // throws InvalidCastException.
            if (json.ContainsKey("RCI") && json["RCI"] != null)
            {
                System.Collections.Generic.Dictionary<string, object> json_CharacterInfo = (System.Collections.Generic.Dictionary<string, object>)json["RCI"];
                // A new CharacterInfo replaces any existing one before it is filled, so nested
                // fields are never merged with the old object. Passing it by ref means
                // RefreshCharacterInfo must be a field, not a property.
                data.RefreshCharacterInfo = new RCommon.CharacterInfo();
                Deserialize_CharacterInfo(ref data.RefreshCharacterInfo, json_CharacterInfo);
            }
            if (json.ContainsKey("RC") && json["RC"] != null)
                data.RefreshCash = System.Convert.ToInt32(json["RC"]);
            if (json.ContainsKey("RG") && json["RG"] != null)
                data.RefreshGold = System.Convert.ToInt32(json["RG"]);
            if (json.ContainsKey("RSP") && json["RSP"] != null)
                data.RefreshSkillPoint = System.Convert.ToInt32(json["RSP"]);
            if (json.ContainsKey("RSPR") && json["RSPR"] != null)
                data.RefreshSkillPointRemainSecond = System.Convert.ToInt32(json["RSPR"]);
        }

        /// <summary>
        /// Request side of the soul sale: the base request fields plus the character serial and a
        /// count.
        /// </summary>
        public static void Serialize_CharacterSoulSaleRequest(CharacterSoulSaleRequest data, ref System.Collections.Generic.Dictionary<string, object> json)
        {
            if (data == null)
                return;

            ZenvoNia.Common.BaseRequest parent = (ZenvoNia.Common.BaseRequest)data;
            if (parent != null)
                ZenvoNia.Common.MiniJsonConvert.Serialize_BaseRequest(parent, ref json);

            // CharacterSrl is a long and is read back with ToInt64. Reading it with ToInt32 would
            // throw for serials above int.MaxValue.
            json["CS"] = data.CharacterSrl;
            json["CO"] = data.Count;
        }

        /// <summary>
        /// Mirrors Serialize_CharacterSoulSaleRequest key for key. A dictionary without "CS" or
        /// "CO" leaves the message's existing serial or count in place.
        /// </summary>
        public static void Deserialize_CharacterSoulSaleRequest(ref CharacterSoulSaleRequest data, System.Collections.Generic.Dictionary<string, object> json)
        {
            ZenvoNia.Common.BaseRequest parent = (ZenvoNia.Common.BaseRequest)data;
            if (parent != null)
                ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref parent, json);

            // Read as Int64 to match the long field; a boxed int 7 from another writer still
            // converts to 7L.
            if (json.ContainsKey("CS") && json["CS"] != null)
                data.CharacterSrl = System.Convert.ToInt64(json["CS"]);
            if (json.ContainsKey("CO") && json["CO"] != null)
                data.Count = System.Convert.ToInt32(json["CO"]);
        }

        /// <summary>
        /// Notify for a soul sale: after the base notify fields, only the refreshed character and
        /// gold are added. "RCI" and "RG" carry the same fields, in the same shapes, as in the
        /// skill upgrade notify above.
        /// </summary>
        public static void Serialize_CharacterSoulSaleNotify(CharacterSoulSaleNotify data, ref System.Collections.Generic.Dictionary<string, object> json)
        {
            if (data == null)
                return;

            ZenvoNia.Common.BaseNotify parent = (ZenvoNia.Common.BaseNotify)data;
            if (parent != null)
                ZenvoNia.Common.MiniJsonConvert.Serialize_BaseNotify(parent, ref json);

            // When RefreshCharacterInfo is null, the "RCI" key is left out instead of stored as
            // null. The reader treats a missing key as no change.
            if (data.RefreshCharacterInfo != null)
            {
                System.Collections.Generic.Dictionary<string, object> json_CharacterInfo = new System.Collections.Generic.Dictionary<string, object>();
                Serialize_CharacterInfo(data.RefreshCharacterInfo, ref json_CharacterInfo);
                json["RCI"] = json_CharacterInfo;
            }
            // Gold is always written, so a reader always overwrites its gold value, even when the
            // notify carries 0.
            json["RG"] = data.RefreshGold;
        }

        /// <summary>
        /// Reads back the two fields written by Serialize_CharacterSoulSaleNotify after the base
        /// notify fields. As with the others, data must be non-null whenever any listed key is
        /// present.
        /// </summary>
        public static void Deserialize_CharacterSoulSaleNotify(ref CharacterSoulSaleNotify data, System.Collections.Generic.Dictionary<string, object> json)
        {
            ZenvoNia.Common.BaseNotify parent = (ZenvoNia.Common.BaseNotify)data;
            if (parent != null)
                ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref parent, json);

            if (json.ContainsKey("RCI") && json["RCI"] != null)
            {
                System.Collections.Generic.Dictionary<string, object> json_CharacterInfo = (System.Collections.Generic.Dictionary<string, object>)json["RCI"];
                data.RefreshCharacterInfo = new RCommon.CharacterInfo();
                Deserialize_CharacterInfo(ref data.RefreshCharacterInfo, json_CharacterInfo);
            }
            if (json.ContainsKey("RG") && json["RG"] != null)
                data.RefreshGold = System.Convert.ToInt32(json["RG"]);
        }

        /// <summary>
        /// Only the character serial is added to the base request fields, under "CS" as in the soul
        /// sale request.
        /// </summary>
        public static void Serialize_CharacterUpgradeRequest(CharacterUpgradeRequest data, ref System.Collections.Generic.Dictionary<string, object> json)
        {
            if (data == null)
                return;

            ZenvoNia.Common.BaseRequest parent = (ZenvoNia.Common.BaseRequest)data;
            if (parent != null)
                ZenvoNia.Common.MiniJsonConvert.Serialize_BaseRequest(parent, ref json);

            json["CS"] = data.CharacterSrl;
        }

        /// <summary>
        /// A dictionary without a "CS" key leaves CharacterSrl as the caller's instance already had
        /// it.
        /// </summary>
        public static void Deserialize_CharacterUpgradeRequest(ref CharacterUpgradeRequest data, System.Collections.Generic.Dictionary<string, object> json)
        {
            ZenvoNia.Common.BaseRequest parent = (ZenvoNia.Common.BaseRequest)data;
            if (parent != null)
                ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref parent, json);

            if (json.ContainsKey("CS") && json["CS"] != null)
                data.CharacterSrl = System.Convert.ToInt64(json["CS"]);
        }

        /// <summary>
        /// Carries up to two nested objects, character and schedule, each written only when
        /// present. Gold and honor point are always written.
        /// </summary>
        public static void Serialize_CharacterUpgradeNotify(CharacterUpgradeNotify data, ref System.Collections.Generic.Dictionary<string, object> json)
        {
            if (data == null)
                return;

            ZenvoNia.Common.BaseNotify parent = (ZenvoNia.Common.BaseNotify)data;
            if (parent != null)
                ZenvoNia.Common.MiniJsonConvert.Serialize_BaseNotify(parent, ref json);

            if (data.RefreshCharacterInfo != null)
            {
                System.Collections.Generic.Dictionary<string, object> json_CharacterInfo = new System.Collections.Generic.Dictionary<string, object>();
                Serialize_CharacterInfo(data.RefreshCharacterInfo, ref json_CharacterInfo);
                json["RCI"] = json_CharacterInfo;
            }
            // The schedule goes under its own key "RSI" in a separate dictionary. Its position
            // relative to "RCI" does not matter, because readers look values up by key.
            if (data.RefreshScheduleInfo != null)
            {
                System.Collections.Generic.Dictionary<string, object> json_ScheduleInfo = new System.Collections.Generic.Dictionary<string, object>();
                Serialize_ScheduleInfo(data.RefreshScheduleInfo, ref json_ScheduleInfo);
                json["RSI"] = json_ScheduleInfo;
            }
            json["RG"] = data.RefreshGold;
            json["RH"] = data.RefreshHonorPoint;
        }

        /// <summary>
        /// Each nested object found is rebuilt from scratch. A notify with "RCI" but no "RSI"
        /// replaces the character and keeps the old schedule reference.
        /// </summary>
        public static void Deserialize_CharacterUpgradeNotify(ref CharacterUpgradeNotify data, System.Collections.Generic.Dictionary<string, object> json)
        {
            ZenvoNia.Common.BaseNotify parent = (ZenvoNia.Common.BaseNotify)data;
            if (parent != null)
                ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref parent, json);

            if (json.ContainsKey("RCI") && json["RCI"] != null)
            {
                System.Collections.Generic.Dictionary<string, object> json_CharacterInfo = (System.Collections.Generic.Dictionary<string, object>)json["RCI"];
                data.RefreshCharacterInfo = new RCommon.CharacterInfo();
                Deserialize_CharacterInfo(ref data.RefreshCharacterInfo, json_CharacterInfo);
            }
            if (json.ContainsKey("RSI") && json["RSI"] != null)
            {
                System.Collections.Generic.Dictionary<string, object> json_ScheduleInfo = (System.Collections.Generic.Dictionary<string, object>)json["RSI"];
                data.RefreshScheduleInfo = new RCommon.ScheduleInfo();
                Deserialize_ScheduleInfo(ref data.RefreshScheduleInfo, json_ScheduleInfo);
            }
            // Gold and honor point are plain ints and follow the same present-and-non-null rule as
            // the other scalars.
            if (json.ContainsKey("RG") && json["RG"] != null)
                data.RefreshGold = System.Convert.ToInt32(json["RG"]);
            if (json.ContainsKey("RH") && json["RH"] != null)
                data.RefreshHonorPoint = System.Convert.ToInt32(json["RH"]);
        }

        /// <summary>
        /// This request stores CharacterSrl under "RS", not the "CS" used by the other requests
        /// here. A reader must use the key of this specific message type.
        /// </summary>
        public static void Serialize_CharacterCostumeEquipRequest(CharacterCostumeEquipRequest data, ref System.Collections.Generic.Dictionary<string, object> json)
        {
            if (data == null)
                return;

            ZenvoNia.Common.BaseRequest parent = (ZenvoNia.Common.BaseRequest)data;
            if (parent != null)
                ZenvoNia.Common.MiniJsonConvert.Serialize_BaseRequest(parent, ref json);

            // CostumeKey is an int and the serial is a long; both are stored boxed, without
            // conversion.
            json["RS"] = data.CharacterSrl;
            json["RK"] = data.CostumeKey;
        }

        /// <summary>
        /// Reads "RS" as Int64 and "RK" as Int32, matching the writer above.
        /// </summary>
        public static void Deserialize_CharacterCostumeEquipRequest(ref CharacterCostumeEquipRequest data, System.Collections.Generic.Dictionary<string, object> json)
        {
            ZenvoNia.Common.BaseRequest parent = (ZenvoNia.Common.BaseRequest)data;
            if (parent != null)
                ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref parent, json);

            if (json.ContainsKey("RS") && json["RS"] != null)
                data.CharacterSrl = System.Convert.ToInt64(json["RS"]);
            if (json.ContainsKey("RK") && json["RK"] != null)
                data.CostumeKey = System.Convert.ToInt32(json["RK"]);
        }

        /// <summary>
        /// Adds only the refreshed character. With a null RefreshCharacterInfo, the output holds
        /// just the base notify keys.
        /// </summary>
        public static void Serialize_CharacterCostumeEquipNotify(CharacterCostumeEquipNotify data, ref System.Collections.Generic.Dictionary<string, object> json)
        {
            if (data == null)
                return;

            ZenvoNia.Common.BaseNotify parent = (ZenvoNia.Common.BaseNotify)data;
            if (parent != null)
                ZenvoNia.Common.MiniJsonConvert.Serialize_BaseNotify(parent, ref json);

            if (data.RefreshCharacterInfo != null)
            {
                System.Collections.Generic.Dictionary<string, object> json_CharacterInfo = new System.Collections.Generic.Dictionary<string, object>();
                Serialize_CharacterInfo(data.RefreshCharacterInfo, ref json_CharacterInfo);
                json["RCI"] = json_CharacterInfo;
            }
        }

        /// <summary>
        /// With no "RCI" key, the message keeps its previous RefreshCharacterInfo, so only base
        /// notify fields change.
        /// </summary>
        public static void Deserialize_CharacterCostumeEquipNotify(ref CharacterCostumeEquipNotify data, System.Collections.Generic.Dictionary<string, object> json)
        {
            ZenvoNia.Common.BaseNotify parent = (ZenvoNia.Common.BaseNotify)data;
            if (parent != null)
                ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref parent, json);

            if (json.ContainsKey("RCI") && json["RCI"] != null)
            {
                System.Collections.Generic.Dictionary<string, object> json_CharacterInfo = (System.Collections.Generic.Dictionary<string, object>)json["RCI"];
                data.RefreshCharacterInfo = new RCommon.CharacterInfo();
                Deserialize_CharacterInfo(ref data.RefreshCharacterInfo, json_CharacterInfo);
            }
        }

        /// <summary>
        /// Request sent on leaving single play: score, combo, miss, grade and point counters, three
        /// flags, and an optional profile image string. Here "IAC" holds IsAllCombo and "IAC2"
        /// holds IsAllCharacterDie, while the single leave notify uses "IAC" for IsAllCharacterDie.
        /// Keys are scoped to one message type.
        /// </summary>
        public static void Serialize_SingleLeaveRequest(SingleLeaveRequest data, ref System.Collections.Generic.Dictionary<string, object> json)
        {
            if (data == null)
                return;

            ZenvoNia.Common.BaseRequest parent = (ZenvoNia.Common.BaseRequest)data;
            if (parent != null)
                ZenvoNia.Common.MiniJsonConvert.Serialize_BaseRequest(parent, ref json);

            // Scalar and bool fields are always written. Zero and false are sent explicitly and
            // will overwrite the reader's values.
            json["SC"] = data.Score;
            json["CO"] = data.Combo;
            json["MI"] = data.Miss;
            json["IAC"] = data.IsAllCombo;
            json["GR"] = data.Grade;
            json["CPP"] = data.CharacterPlusPoint;
            json["IAC2"] = data.IsAllCharacterDie;
            json["IS"] = data.IsStop;
            // ProfileImg is the only optional scalar. A null string is left out instead of stored,
            // so the reader keeps its existing ProfileImg.
            if (data.ProfileImg != null)
                json["PIM"] = data.ProfileImg;
        }

        /// <summary>
        /// Restores the request from the keys written above. Bools go through Convert.ToBoolean: a
        /// stored bool passes through, a number reads true when non-zero (1 gives true, 0 gives
        /// false), and a string must be "true" or "false" in any case.
        /// </summary>
        public static void Deserialize_SingleLeaveRequest(ref SingleLeaveRequest data, System.Collections.Generic.Dictionary<string, object> json)
        {
            ZenvoNia.Common.BaseRequest parent = (ZenvoNia.Common.BaseRequest)data;
            if (parent != null)
                ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref parent, json);

            if (json.ContainsKey("SC") && json["SC"] != null)
                data.Score = System.Convert.ToInt32(json["SC"]);
            if (json.ContainsKey("CO") && json["CO"] != null)
                data.Combo = System.Convert.ToInt32(json["CO"]);
            if (json.ContainsKey("MI") && json["MI"] != null)
                data.Miss = System.Convert.ToInt32(json["MI"]);
            if (json.ContainsKey("IAC") && json["IAC"] != null)
                data.IsAllCombo = System.Convert.ToBoolean(json["IAC"]);
            if (json.ContainsKey("GR") && json["GR"] != null)
                data.Grade = System.Convert.ToInt32(json["GR"]);
            if (json.ContainsKey("CPP") && json["CPP"] != null)
                data.CharacterPlusPoint = System.Convert.ToInt32(json["CPP"]);
            if (json.ContainsKey("IAC2") && json["IAC2"] != null)
                data.IsAllCharacterDie = System.Convert.ToBoolean(json["IAC2"]);
            if (json.ContainsKey("IS") && json["IS"] != null)
                data.IsStop = System.Convert.ToBoolean(json["IS"]);
            // The direct string cast requires the stored value to be a string. Any other type
            // throws InvalidCastException instead of being converted.
            if (json.ContainsKey("PIM") && json["PIM"] != null)
                data.ProfileImg = (string)json["PIM"];
        }

        /// <summary>
        /// The largest message here. After the base notify fields it writes a season index, a
        /// reward list, counters, flags and refresh values, then refreshed characters and items, a
        /// music history object, and three ranking groups. Each ranking group holds a Pre and a
        /// Recent single RankInfo plus an overall and a friend leaderboard list. Any object or list
        /// that is null is left out.
        /// </summary>
        public static void Serialize_SingleLeaveNotify(SingleLeaveNotify data, ref System.Collections.Generic.Dictionary<string, object> json)
        {
            if (data == null)
                return;

            ZenvoNia.Common.BaseNotify parent = (ZenvoNia.Common.BaseNotify)data;
            if (parent != null)
                ZenvoNia.Common.MiniJsonConvert.Serialize_BaseNotify(parent, ref json);

            // In this message "SC" is StarCount, while in the leave request "SC" is Score. The
            // same key string can mean different fields in different message types.
            json["S"] = data.SeasonIndex;
            // Null entries are dropped instead of stored as nulls, so the list can shrink. Three
            // rewards with one null become a two-element list, and the reader rebuilds two
            // rewards, with later entries shifted down one position.
            if (data.Rewards != null)
            {
                System.Collections.Generic.List<object> json_CampaignReward = new System.Collections.Generic.List<object>();
                foreach (RCommon.CampaignReward cr in data.Rewards)
                {
                    if (cr != null)
                    {
                        System.Collections.Generic.Dictionary<string, object> jcr = new System.Collections.Generic.Dictionary<string, object>();
                        Serialize_CampaignReward(cr, ref jcr);
                        json_CampaignReward.Add(jcr);
                    }
                }
                // An empty Rewards list still produces an empty list under "RE", which the reader
                // turns into an empty list. A null list leaves "RE" out entirely.
                json["RE"] = json_CampaignReward;
            }
            // From here to "RSRR" every scalar is written unconditionally, zero and false
            // included.
            json["SC"] = data.StarCount;
            json["IC"] = data.IsClear;
            json["CPP"] = data.CharacterPlusPoint;
            json["IAC"] = data.IsAllCharacterDie;
            json["IS"] = data.IsStop;
            json["RL"] = data.RefreshLevel;
            // The suffixed keys "RE2" and "RC2" keep RefreshExp and RefreshCharacters apart from
            // "RE" (Rewards) and "RC" (RefreshCash) in the same dictionary. Reusing a key would
            // make the later assignment replace the earlier value.
            json["RE2"] = data.RefreshExp;
            json["RG"] = data.RefreshGold;
            json["RC"] = data.RefreshCash;
            json["RH"] = data.RefreshHonor;
            json["RSP"] = data.RefreshSkillPoint;
            json["RSPR"] = data.RefreshSkillPointRemainSecond;
            json["RCS"] = data.RefreshCampaignSta;
            json["RCSR"] = data.RefreshCampaignStaRemainSecond;
            json["RSR"] = data.RefreshSingleRankingSta;
            json["RSRR"] = data.RefreshSingleRankingStaRemainSecond;
            // Refreshed characters and items use the same list-of-dictionaries shape as the
            // rewards, and they skip null entries the same way.
            if (data.RefreshCharacters != null)
            {
                System.Collections.Generic.List<object> json_CharacterInfo = new System.Collections.Generic.List<object>();
                foreach (RCommon.CharacterInfo cr in data.RefreshCharacters)
                {
                    if (cr != null)
                    {
                        System.Collections.Generic.Dictionary<string, object> jcr = new System.Collections.Generic.Dictionary<string, object>();
                        Serialize_CharacterInfo(cr, ref jcr);
                        json_CharacterInfo.Add(jcr);
                    }
                }
                json["RC2"] = json_CharacterInfo;
            }
            if (data.RefreshItems != null)
            {
                System.Collections.Generic.List<object> json_ItemInfo = new System.Collections.Generic.List<object>();
                foreach (RCommon.ItemInfo cr in data.RefreshItems)
                {
                    if (cr != null)
                    {
                        System.Collections.Generic.Dictionary<string, object> jcr = new System.Collections.Generic.Dictionary<string, object>();
                        Serialize_ItemInfo(cr, ref jcr);
                        json_ItemInfo.Add(jcr);
                    }
                }
                json["RI"] = json_ItemInfo;
            }
            // The music history is one nested object, so it is stored as a single dictionary, not
            // a list.
            if (data.MusicHist != null)
            {
                System.Collections.Generic.Dictionary<string, object> json_SingleMusicHistInfo = new System.Collections.Generic.Dictionary<string, object>();
                Serialize_SingleMusicHistInfo(data.MusicHist, ref json_SingleMusicHistInfo);
                json["MH"] = json_SingleMusicHistInfo;
            }
            // Music ranking group. The Pre and Recent ranks each go in their own dictionary,
            // followed by the overall and friend leaderboards as lists of RankInfo dictionaries.
            // Its Pre key is "PMM", while the other Pre and Recent keys end in R.
            if (data.PreMyMusicRank != null)
            {
                System.Collections.Generic.Dictionary<string, object> json_RankInfo = new System.Collections.Generic.Dictionary<string, object>();
                Serialize_RankInfo(data.PreMyMusicRank, ref json_RankInfo);
                json["PMM"] = json_RankInfo;
            }
            if (data.RecentMyMusicRank != null)
            {
                System.Collections.Generic.Dictionary<string, object> json_RankInfo = new System.Collections.Generic.Dictionary<string, object>();
                Serialize_RankInfo(data.RecentMyMusicRank, ref json_RankInfo);
                json["RMMR"] = json_RankInfo;
            }
            // Leaderboard order is kept because entries are appended in enumeration order; only
            // null entries change positions.
            if (data.MusicLeaderboard != null)
            {
                System.Collections.Generic.List<object> json_RankInfo = new System.Collections.Generic.List<object>();
                foreach (RCommon.RankInfo cr in data.MusicLeaderboard)
                {
                    if (cr != null)
                    {
                        System.Collections.Generic.Dictionary<string, object> jcr = new System.Collections.Generic.Dictionary<string, object>();
                        Serialize_RankInfo(cr, ref jcr);
                        json_RankInfo.Add(jcr);
                    }
                }
                json["ML"] = json_RankInfo;
            }
            if (data.MusicLeaderboardFriend != null)
            {
                System.Collections.Generic.List<object> json_RankInfo = new System.Collections.Generic.List<object>();
                foreach (RCommon.RankInfo cr in data.MusicLeaderboardFriend)
                {
                    if (cr != null)
                    {
                        System.Collections.Generic.Dictionary<string, object> jcr = new System.Collections.Generic.Dictionary<string, object>();
                        Serialize_RankInfo(cr, ref jcr);
                        json_RankInfo.Add(jcr);
                    }
                }
                json["MLF"] = json_RankInfo;
            }
            // Score ranking group, with the same layout as the music group: "PMSR", "RMSR", "SL",
            // "SLF".
            if (data.PreMyScoreRank != null)
            {
                System.Collections.Generic.Dictionary<string, object> json_RankInfo = new System.Collections.Generic.Dictionary<string, object>();
                Serialize_RankInfo(data.PreMyScoreRank, ref json_RankInfo);
                json["PMSR"] = json_RankInfo;
            }
            if (data.RecentMyScoreRank != null)
            {
                System.Collections.Generic.Dictionary<string, object> json_RankInfo = new System.Collections.Generic.Dictionary<string, object>();
                Serialize_RankInfo(data.RecentMyScoreRank, ref json_RankInfo);
                json["RMSR"] = json_RankInfo;
            }
            if (data.ScoreLeaderboard != null)
            {
                System.Collections.Generic.List<object> json_RankInfo = new System.Collections.Generic.List<object>();
                foreach (RCommon.RankInfo cr in data.ScoreLeaderboard)
                {
                    if (cr != null)
                    {
                        System.Collections.Generic.Dictionary<string, object> jcr = new System.Collections.Generic.Dictionary<string, object>();
                        Serialize_RankInfo(cr, ref jcr);
                        json_RankInfo.Add(jcr);
                    }
                }
                json["SL"] = json_RankInfo;
            }
            if (data.ScoreLeaderboardFriend != null)
            {
                System.Collections.Generic.List<object> json_RankInfo = new System.Collections.Generic.List<object>();
                foreach (RCommon.RankInfo cr in data.ScoreLeaderboardFriend)
                {
                    if (cr != null)
                    {
                        System.Collections.Generic.Dictionary<string, object> jcr = new System.Collections.Generic.Dictionary<string, object>();
                        Serialize_RankInfo(cr, ref jcr);
                        json_RankInfo.Add(jcr);
                    }
                }
                json["SLF"] = json_RankInfo;
            }
            // Point ranking group, with the same layout: "PMPR", "RMPR", "PL", "PLF".
            if (data.PreMyPointRank != null)
            {
                System.Collections.Generic.Dictionary<string, object> json_RankInfo = new System.Collections.Generic.Dictionary<string, object>();
                Serialize_RankInfo(data.PreMyPointRank, ref json_RankInfo);
                json["PMPR"] = json_RankInfo;
            }
            if (data.RecentMyPointRank != null)
            {
                System.Collections.Generic.Dictionary<string, object> json_RankInfo = new System.Collections.Generic.Dictionary<string, object>();
                Serialize_RankInfo(data.RecentMyPointRank, ref json_RankInfo);
                json["RMPR"] = json_RankInfo;
            }
            if (data.PointLeaderboard != null)
            {
                System.Collections.Generic.List<object> json_RankInfo = new System.Collections.Generic.List<object>();
                foreach (RCommon.RankInfo cr in data.PointLeaderboard)
                {
                    if (cr != null)
                    {
                        System.Collections.Generic.Dictionary<string, object> jcr = new System.Collections.Generic.Dictionary<string, object>();
                        Serialize_RankInfo(cr, ref jcr);
                        json_RankInfo.Add(jcr);
                    }
                }
                json["PL"] = json_RankInfo;
            }
            if (data.PointLeaderboardFriend != null)
            {
                System.Collections.Generic.List<object> json_RankInfo = new System.Collections.Generic.List<object>();
                foreach (RCommon.RankInfo cr in data.PointLeaderboardFriend)
                {
                    if (cr != null)
                    {
                        System.Collections.Generic.Dictionary<string, object> jcr = new System.Collections.Generic.Dictionary<string, object>();
                        Serialize_RankInfo(cr, ref jcr);
                        json_RankInfo.Add(jcr);
                    }
                }
                json["PLF"] = json_RankInfo;
            }
        }

        /// <summary>
        /// Reads every key written by Serialize_SingleLeaveNotify. Lists are rebuilt as new List
        /// instances, so an existing list on data is replaced, not appended to, and a key holding
        /// an empty list gives an empty list. Any element that is not a string-keyed dictionary
        /// throws InvalidCastException, while null elements are skipped.
        /// </summary>
        public static void Deserialize_SingleLeaveNotify(ref SingleLeaveNotify data, System.Collections.Generic.Dictionary<string, object> json)
        {
            ZenvoNia.Common.BaseNotify parent = (ZenvoNia.Common.BaseNotify)data;
            if (parent != null)
                ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref parent, json);

            if (json.ContainsKey("S") && json["S"] != null)
                data.SeasonIndex = System.Convert.ToInt32(json["S"]);
            // The stored value must be a List<object>. An array held as any other collection type
            // fails this cast with InvalidCastException.
            if (json.ContainsKey("RE") && json["RE"] != null)
            {
                System.Collections.Generic.List<object> json_CampaignReward = (System.Collections.Generic.List<object>)json["RE"];
                data.Rewards = new System.Collections.Generic.List<RCommon.CampaignReward>();
                foreach (object c2 in json_CampaignReward)
                {
                    // Casting a null element succeeds and gives null, which the check below then
                    // skips, so a null entry in the array drops out of Rewards.
                    System.Collections.Generic.Dictionary<string, object> jcr = (System.Collections.Generic.Dictionary<string, object>)c2;
                    if (jcr != null)
                    {
                        RCommon.CampaignReward cr = new RCommon.CampaignReward();
                        Deserialize_CampaignReward(ref cr, jcr);
                        data.Rewards.Add(cr);
                    }
                }
            }
            // Scalar keys are independent: each missing key keeps its own previous value, so a
            // dictionary carrying only "RG" updates gold alone.
            if (json.ContainsKey("SC") && json["SC"] != null)
                data.StarCount = System.Convert.ToInt32(json["SC"]);
            if (json.ContainsKey("IC") && json["IC"] != null)
                data.IsClear = System.Convert.ToBoolean(json["IC"]);
            if (json.ContainsKey("CPP") && json["CPP"] != null)
                data.CharacterPlusPoint = System.Convert.ToInt32(json["CPP"]);
            if (json.ContainsKey("IAC") && json["IAC"] != null)
                data.IsAllCharacterDie = System.Convert.ToBoolean(json["IAC"]);
            if (json.ContainsKey("IS") && json["IS"] != null)
                data.IsStop = System.Convert.ToBoolean(json["IS"]);
            if (json.ContainsKey("RL") && json["RL"] != null)
                data.RefreshLevel = System.Convert.ToInt32(json["RL"]);
            // "RE2" is RefreshExp. The key "RE" in this same message is the reward list, which is
            // read as a list above.
            if (json.ContainsKey("RE2") && json["RE2"] != null)
                data.RefreshExp = System.Convert.ToInt32(json["RE2"]);
            if (json.ContainsKey("RG") && json["RG"] != null)
                data.RefreshGold = System.Convert.ToInt32(json["RG"]);
            if (json.ContainsKey("RC") && json["RC"] != null)
                data.RefreshCash = System.Convert.ToInt32(json["RC"]);
            if (json.ContainsKey("RH") && json["RH"] != null)
                data.RefreshHonor = System.Convert.ToInt32(json["RH"]);
            if (json.ContainsKey("RSP") && json["RSP"] != null)
                data.RefreshSkillPoint = System.Convert.ToInt32(json["RSP"]);
            if (json.ContainsKey("RSPR") && json["RSPR"] != null)
                data.RefreshSkillPointRemainSecond = System.Convert.ToInt32(json["RSPR"]);
            if (json.ContainsKey("RCS") && json["RCS"] != null)
                data.RefreshCampaignSta = System.Convert.ToInt32(json["RCS"]);
            if (json.ContainsKey("RCSR") && json["RCSR"] != null)
                data.RefreshCampaignStaRemainSecond = System.Convert.ToInt32(json["RCSR"]);
            if (json.ContainsKey("RSR") && json["RSR"] != null)
                data.RefreshSingleRankingSta = System.Convert.ToInt32(json["RSR"]);
            if (json.ContainsKey("RSRR") && json["RSRR"] != null)
                data.RefreshSingleRankingStaRemainSecond = System.Convert.ToInt32(json["RSRR"]);
            // RefreshCharacters reads "RC2", not "RC", which in this message is RefreshCash.
            if (json.ContainsKey("RC2") && json["RC2"] != null)
            {
                System.Collections.Generic.List<object> json_CharacterInfo = (System.Collections.Generic.List<object>)json["RC2"];
                data.RefreshCharacters = new System.Collections.Generic.List<RCommon.CharacterInfo>();
                foreach (object c2 in json_CharacterInfo)
                {
                    System.Collections.Generic.Dictionary<string, object> jcr = (System.Collections.Generic.Dictionary<string, object>)c2;
                    if (jcr != null)
                    {
                        RCommon.CharacterInfo cr = new RCommon.CharacterInfo();
                        Deserialize_CharacterInfo(ref cr, jcr);
                        data.RefreshCharacters.Add(cr);
                    }
                }
            }
            // Items follow the same rebuild pattern as characters; the new list replaces any list
            // already on data.
            if (json.ContainsKey("RI") && json["RI"] != null)
            {
                System.Collections.Generic.List<object> json_ItemInfo = (System.Collections.Generic.List<object>)json["RI"];
                data.RefreshItems = new System.Collections.Generic.List<RCommon.ItemInfo>();
                foreach (object c2 in json_ItemInfo)
                {
                    System.Collections.Generic.Dictionary<string, object> jcr = (System.Collections.Generic.Dictionary<string, object>)c2;
                    if (jcr != null)
                    {
                        RCommon.ItemInfo cr = new RCommon.ItemInfo();
                        Deserialize_ItemInfo(ref cr, jcr);
                        data.RefreshItems.Add(cr);
                    }
                }
            }
            // MusicHist is replaced with a new SingleMusicHistInfo and then passed by ref, so the
            // nested reader fills the new instance.
            if (json.ContainsKey("MH") && json["MH"] != null)
            {
                System.Collections.Generic.Dictionary<string, object> json_SingleMusicHistInfo = (System.Collections.Generic.Dictionary<string, object>)json["MH"];
                data.MusicHist = new RCommon.SingleMusicHistInfo();
                Deserialize_SingleMusicHistInfo(ref data.MusicHist, json_SingleMusicHistInfo);
            }
            // The six single RankInfo fields follow this pattern. Each is replaced with a fresh
            // RankInfo only when its key is present, so missing ranks keep their previous objects.
            if (json.ContainsKey("PMM") && json["PMM"] != null)
            {
                System.Collections.Generic.Dictionary<string, object> json_RankInfo = (System.Collections.Generic.Dictionary<string, object>)json["PMM"];
                data.PreMyMusicRank = new RCommon.RankInfo();
                Deserialize_RankInfo(ref data.PreMyMusicRank, json_RankInfo);
            }
            if (json.ContainsKey("RMMR") && json["RMMR"] != null)
            {
                System.Collections.Generic.Dictionary<string, object> json_RankInfo = (System.Collections.Generic.Dictionary<string, object>)json["RMMR"];
                data.RecentMyMusicRank = new RCommon.RankInfo();
                Deserialize_RankInfo(ref data.RecentMyMusicRank, json_RankInfo);
            }
            // Leaderboards are rebuilt in array order. With the entries [a, null, b], the result
            // holds two RankInfo objects, a then b.
            if (json.ContainsKey("ML") && json["ML"] != null)
            {
                System.Collections.Generic.List<object> json_RankInfo = (System.Collections.Generic.List<object>)json["ML"];
                data.MusicLeaderboard = new System.Collections.Generic.List<RCommon.RankInfo>();
                foreach (object c2 in json_RankInfo)
                {
                    System.Collections.Generic.Dictionary<string, object> jcr = (System.Collections.Generic.Dictionary<string, object>)c2;
                    if (jcr != null)
                    {
                        RCommon.RankInfo cr = new RCommon.RankInfo();
                        Deserialize_RankInfo(ref cr, jcr);
                        data.MusicLeaderboard.Add(cr);
                    }
                }
            }
            // The friend leaderboard is read independently of "ML"; either list can be present
            // without the other.
            if (json.ContainsKey("MLF") && json["MLF"] != null)
            {
                System.Collections.Generic.List<object> json_RankInfo = (System.Collections.Generic.List<object>)json["MLF"];
                data.MusicLeaderboardFriend = new System.Collections.Generic.List<RCommon.RankInfo>();
                foreach (object c2 in json_RankInfo)
                {
                    System.Collections.Generic.Dictionary<string, object> jcr = (System.Collections.Generic.Dictionary<string, object>)c2;
                    if (jcr != null)
                    {
                        RCommon.RankInfo cr = new RCommon.RankInfo();
                        Deserialize_RankInfo(ref cr, jcr);
                        data.MusicLeaderboardFriend.Add(cr);
                    }
                }
            }
            // Score ranking group, read with the same keys its writer used.
            if (json.ContainsKey("PMSR") && json["PMSR"] != null)
            {
                System.Collections.Generic.Dictionary<string, object> json_RankInfo = (System.Collections.Generic.Dictionary<string, object>)json["PMSR"];
                data.PreMyScoreRank = new RCommon.RankInfo();
                Deserialize_RankInfo(ref data.PreMyScoreRank, json_RankInfo);
            }
            if (json.ContainsKey("RMSR") && json["RMSR"] != null)
            {
                System.Collections.Generic.Dictionary<string, object> json_RankInfo = (System.Collections.Generic.Dictionary<string, object>)json["RMSR"];
                data.RecentMyScoreRank = new RCommon.RankInfo();
                Deserialize_RankInfo(ref data.RecentMyScoreRank, json_RankInfo);
            }
            // Same rebuild rule as the music leaderboards: new list, nulls skipped, order kept.
            if (json.ContainsKey("SL") && json["SL"] != null)
            {
                System.Collections.Generic.List<object> json_RankInfo = (System.Collections.Generic.List<object>)json["SL"];
                data.ScoreLeaderboard = new System.Collections.Generic.List<RCommon.RankInfo>();
                foreach (object c2 in json_RankInfo)
                {
                    System.Collections.Generic.Dictionary<string, object> jcr = (System.Collections.Generic.Dictionary<string, object>)c2;
                    if (jcr != null)
                    {
                        RCommon.RankInfo cr = new RCommon.RankInfo();
                        Deserialize_RankInfo(ref cr, jcr);
                        data.ScoreLeaderboard.Add(cr);
                    }
                }
            }
            if (json.ContainsKey("SLF") && json["SLF"] != null)
            {
                System.Collections.Generic.List<object> json_RankInfo = (System.Collections.Generic.List<object>)json["SLF"];
                data.ScoreLeaderboardFriend = new System.Collections.Generic.List<RCommon.RankInfo>();
                foreach (object c2 in json_RankInfo)
                {
                    System.Collections.Generic.Dictionary<string, object> jcr = (System.Collections.Generic.Dictionary<string, object>)c2;
                    if (jcr != null)
                    {
                        RCommon.RankInfo cr = new RCommon.RankInfo();
                        Deserialize_RankInfo(ref cr, jcr);
                        data.ScoreLeaderboardFriend.Add(cr);
                    }
                }
            }
            // Point ranking group: single ranks first, then the two leaderboards.
            if (json.ContainsKey("PMPR") && json["PMPR"] != null)
            {
                System.Collections.Generic.Dictionary<string, object> json_RankInfo = (System.Collections.Generic.Dictionary<string, object>)json["PMPR"];
                data.PreMyPointRank = new RCommon.RankInfo();
                Deserialize_RankInfo(ref data.PreMyPointRank, json_RankInfo);
            }
            if (json.ContainsKey("RMPR") && json["RMPR"] != null)
            {
                System.Collections.Generic.Dictionary<string, object> json_RankInfo = (System.Collections.Generic.Dictionary<string, object>)json["RMPR"];
                data.RecentMyPointRank = new RCommon.RankInfo();
                Deserialize_RankInfo(ref data.RecentMyPointRank, json_RankInfo);
            }
            if (json.ContainsKey("PL") && json["PL"] != null)
            {
                System.Collections.Generic.List<object> json_RankInfo = (System.Collections.Generic.List<object>)json["PL"];
                data.PointLeaderboard = new System.Collections.Generic.List<RCommon.RankInfo>();
                foreach (object c2 in json_RankInfo)
                {
                    System.Collections.Generic.Dictionary<string, object> jcr = (System.Collections.Generic.Dictionary<string, object>)c2;
                    if (jcr != null)
                    {
                        RCommon.RankInfo cr = new RCommon.RankInfo();
                        Deserialize_RankInfo(ref cr, jcr);
                        data.PointLeaderboard.Add(cr);
                    }
                }
            }
            // Last key read. Keys in the dictionary that no branch here asks for are ignored,
            // apart from whatever the base notify reader uses.
            if (json.ContainsKey("PLF") && json["PLF"] != null)
            {
                System.Collections.Generic.List<object> json_RankInfo = (System.Collections.Generic.List<object>)json["PLF"];
                data.PointLeaderboardFriend = new System.Collections.Generic.List<RCommon.RankInfo>();
                foreach (object c2 in json_RankInfo)
                {
                    System.Collections.Generic.Dictionary<string, object> jcr = (System.Collections.Generic.Dictionary<string, object>)c2;
                    if (jcr != null)
                    {
                        RCommon.RankInfo cr = new RCommon.RankInfo();
                        Deserialize_RankInfo(ref cr, jcr);
                        data.PointLeaderboardFriend.Add(cr);
                    }
                }
            }
        }
    }
}
