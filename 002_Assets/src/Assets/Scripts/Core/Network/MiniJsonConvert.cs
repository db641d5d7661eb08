/*
 * Converts a set of daily-challenge, showcase and single-score request and notify messages to and
 * from nested string-keyed dictionaries of plain values, the shape a JSON writer or reader can
 * handle directly. Each message type has a Serialize method that fills a caller-supplied
 * dictionary and a Deserialize method that fills an existing message object from one. The base
 * part is handled first through the ZenvoNia.Common converter, into the same dictionary. Nested
 * records and lists of records are delegated to the matching Serialize_/Deserialize_ helpers of
 * this partial class, one fresh dictionary per record. Short keys are chosen per message type, so
 * the same key can mean different fields in different messages.
 */
namespace RCommon
{
    public partial class MiniJsonConvert
    {
        #region Serialize/Deserialize Functions

        /// <summary>
        /// Writes nothing when data is null, so the caller's dictionary stays as it was. Otherwise
        /// json must already exist: entries are added to it and it is never replaced, even though
        /// it is passed by ref. Base fields go in first, so any key written below that matches a
        /// base key replaces the base value in the dictionary.
        /// </summary>
        public static void Serialize_DailyChallengeEnterNotify(DailyChallengeEnterNotify data, ref System.Collections.Generic.Dictionary<string, object> json)
        {
            if (data == null) return;
            // The base converter runs only when this cast succeeds; the fields below are written
            // either way.
            ZenvoNia.Common.BaseNotify baseType = data as ZenvoNia.Common.BaseNotify;
            if (baseType != null) ZenvoNia.Common.MiniJsonConvert.Serialize_BaseNotify(baseType, ref json);
            // Keys are only unique within one message type. "R" here carries RankSta, while in
            // DailyChallengeRankNotify it carries RemainTime, so a dictionary must be read with
            // the converter of the type that wrote it.
            json["R"] = data.RankSta;
            json["RR"] = data.RankStaRefresh;
            json["C"] = data.RefreshCash;
        }

        /// <summary>
        /// Each field is set only when its key is present with a non-null value. A missing key
        /// leaves the field at whatever value data already held, so reusing an object across calls
        /// can carry old values forward. Since fields are assigned through data, the caller must
        /// pass a constructed object whenever any of these keys is present.
        /// </summary>
        public static void Deserialize_DailyChallengeEnterNotify(ref DailyChallengeEnterNotify data, System.Collections.Generic.Dictionary<string, object> json)
        {
            ZenvoNia.Common.BaseNotify baseType = data as ZenvoNia.Common.BaseNotify;
            if (baseType != null) ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref baseType, json);
            // Convert.ToInt32 accepts any boxed numeric type or numeric string. Doubles are
            // rounded to even, so 2.5 becomes 2 and 3.5 becomes 4. A value outside the int range,
            // such as 3000000000, throws OverflowException, and a string like "1.5" throws
            // FormatException.
            if (json.ContainsKey("R") && json["R"] != null) data.RankSta = (int)System.Convert.ToInt32(json["R"]);
            if (json.ContainsKey("RR") && json["RR"] != null) data.RankStaRefresh = (int)System.Convert.ToInt32(json["RR"]);
            if (json.ContainsKey("C") && json["C"] != null) data.RefreshCash = (int)System.Convert.ToInt32(json["C"]);
        }
        
        /// <summary>
        /// Same pattern as the notify converters but with the request base type. Seven result
        /// fields follow the base, each written unconditionally.
        /// </summary>
        public static void Serialize_DailyChallengeLeaveRequest(DailyChallengeLeaveRequest data, ref System.Collections.Generic.Dictionary<string, object> json)
        {
            if (data == null) return;
            ZenvoNia.Common.BaseRequest baseType = data as ZenvoNia.Common.BaseRequest;
            if (baseType != null) ZenvoNia.Common.MiniJsonConvert.Serialize_BaseRequest(baseType, ref json);
            json["S"] = data.Score;
            // "C" here holds Combo, while in DailyChallengeEnterNotify it holds RefreshCash.
            json["C"] = data.Combo;
            json["M"] = data.Miss;
            json["G"] = data.Grade;
            json["AC"] = data.IsAllCombo;
            json["ACD"] = data.IsAllCharacterDie;
            json["IS"] = data.IsStop;
        }

        /// <summary>
        /// Mirrors Serialize_DailyChallengeLeaveRequest key for key. Fields whose key is absent
        /// keep their prior values.
        /// </summary>
        public static void Deserialize_DailyChallengeLeaveRequest(ref DailyChallengeLeaveRequest data, System.Collections.Generic.Dictionary<string, object> json)
        {
            ZenvoNia.Common.BaseRequest baseType = data as ZenvoNia.Common.BaseRequest;
            if (baseType != null) ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref baseType, json);
            if (json.ContainsKey("S") && json["S"] != null) data.Score = (int)System.Convert.ToInt32(json["S"]);
            if (json.ContainsKey("C") && json["C"] != null) data.Combo = (int)System.Convert.ToInt32(json["C"]);
            if (json.ContainsKey("M") && json["M"] != null) data.Miss = (int)System.Convert.ToInt32(json["M"]);
            if (json.ContainsKey("G") && json["G"] != null) data.Grade = (int)System.Convert.ToInt32(json["G"]);
            // Convert.ToBoolean keeps a boxed bool as is and turns any nonzero number into true.
            // Strings must be "true" or "false", in any letter case; a string such as "1" throws
            // FormatException.
            if (json.ContainsKey("AC") && json["AC"] != null) data.IsAllCombo = (bool)System.Convert.ToBoolean(json["AC"]);
            if (json.ContainsKey("ACD") && json["ACD"] != null) data.IsAllCharacterDie = (bool)System.Convert.ToBoolean(json["ACD"]);
            if (json.ContainsKey("IS") && json["IS"] != null) data.IsStop = (bool)System.Convert.ToBoolean(json["IS"]);
        }

        /// <summary>
        /// Scalar fields are written unconditionally. The two league-info records, the top list and
        /// the previous result are written only when non-null, so a null one produces no key at all
        /// rather than a null entry.
        /// </summary>
        public static void Serialize_DailyChallengeLeaveNotify(DailyChallengeLeaveNotify data, ref System.Collections.Generic.Dictionary<string, object> json)
        {
            if (data == null) return;
            ZenvoNia.Common.BaseNotify baseType = data as ZenvoNia.Common.BaseNotify;
            if (baseType != null) ZenvoNia.Common.MiniJsonConvert.Serialize_BaseNotify(baseType, ref json);
            json["C"] = data.IsClear;
            // The same field, IsAllCharacterDie, uses "IC" in this notify but "ACD" in the leave
            // request and "IACD" in the showcase leave request. Keys cannot be copied between
            // types.
            json["IC"] = data.IsAllCharacterDie;
            json["IS"] = data.IsStop;
            json["D"] = data.PlayDayKey;
            json["S"] = data.Score;
            json["CD"] = data.CurDayKey;
            json["SI"] = data.SeasonIndex;
            json["G"] = data.RefreshGold;
            json["RG"] = data.RewardGold;
            json["R"] = data.RankSta;
            json["RR"] = data.RankStaRefresh;
            json["RT"] = data.RemainTime;
            // Each nested record gets its own new dictionary, filled by the record's converter and
            // stored as the value, which becomes a nested object when written as JSON.
            if (data.PreMyRank != null) {
                System.Collections.Generic.Dictionary<string, object> local_PreMyRank = new System.Collections.Generic.Dictionary<string, object>();
                Serialize_DailyChallengeLeagueInfo(data.PreMyRank, ref local_PreMyRank);
                json["PM"] = local_PreMyRank;
            }
            if (data.RecentMyRank != null) {
                System.Collections.Generic.Dictionary<string, object> local_RecentMyRank = new System.Collections.Generic.Dictionary<string, object>();
                Serialize_DailyChallengeLeagueInfo(data.RecentMyRank, ref local_RecentMyRank);
                json["RM"] = local_RecentMyRank;
            }
            // Null elements are skipped, so the written list can be shorter than the source. For
            // example, three entries with a null in the middle give two dictionaries, in the
            // original order. An empty list still writes "ML" with an empty list.
            if (data.LeagueTops != null) {
                System.Collections.Generic.List<object> local_list0 = new System.Collections.Generic.List<object>();
                foreach (RankInfo valueRec in data.LeagueTops) {
                    if (valueRec == null) continue;
                    System.Collections.Generic.Dictionary<string, object> local_rec0 = new System.Collections.Generic.Dictionary<string, object>();
                    Serialize_RankInfo(valueRec, ref local_rec0);
                    local_list0.Add(local_rec0);
                }
                // This list uses key "ML" here but "LT" in DailyChallengeRankNotify, although both
                // fill a field named LeagueTops.
                json["ML"] = local_list0;
            }
            if (data.PreLeagueResult != null) {
                System.Collections.Generic.Dictionary<string, object> local_PreLeagueResult = new System.Collections.Generic.Dictionary<string, object>();
                Serialize_DailyChallengeResultInfo(data.PreLeagueResult, ref local_PreLeagueResult);
                json["GR"] = local_PreLeagueResult;
            }
        }

        /// <summary>
        /// Mirrors Serialize_DailyChallengeLeaveNotify. Nested values are expected in exactly the
        /// shapes that method produces: Dictionary&lt;string, object&gt; for records and
        /// List&lt;object&gt; of such dictionaries for lists.
        /// </summary>
        public static void Deserialize_DailyChallengeLeaveNotify(ref DailyChallengeLeaveNotify data, System.Collections.Generic.Dictionary<string, object> json)
        {
            ZenvoNia.Common.BaseNotify baseType = data as ZenvoNia.Common.BaseNotify;
            if (baseType != null) ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref baseType, json);
            if (json.ContainsKey("C") && json["C"] != null) data.IsClear = (bool)System.Convert.ToBoolean(json["C"]);
            if (json.ContainsKey("IC") && json["IC"] != null) data.IsAllCharacterDie = (bool)System.Convert.ToBoolean(json["IC"]);
            if (json.ContainsKey("IS") && json["IS"] != null) data.IsStop = (bool)System.Convert.ToBoolean(json["IS"]);
            if (json.ContainsKey("D") && json["D"] != null) data.PlayDayKey = (int)System.Convert.ToInt32(json["D"]);
            // Score is read through ToInt64 rather than ToInt32. A value like 3000000000 is
            // therefore accepted here, where the int conversions used for other fields would throw
            // OverflowException.
            if (json.ContainsKey("S") && json["S"] != null) data.Score = (long)System.Convert.ToInt64(json["S"]);
            if (json.ContainsKey("CD") && json["CD"] != null) data.CurDayKey = (int)System.Convert.ToInt32(json["CD"]);
            if (json.ContainsKey("SI") && json["SI"] != null) data.SeasonIndex = (int)System.Convert.ToInt32(json["SI"]);
            if (json.ContainsKey("G") && json["G"] != null) data.RefreshGold = (int)System.Convert.ToInt32(json["G"]);
            if (json.ContainsKey("RG") && json["RG"] != null) data.RewardGold = (int)System.Convert.ToInt32(json["RG"]);
            if (json.ContainsKey("R") && json["R"] != null) data.RankSta = (int)System.Convert.ToInt32(json["R"]);
            if (json.ContainsKey("RR") && json["RR"] != null) data.RankStaRefresh = (int)System.Convert.ToInt32(json["RR"]);
            if (json.ContainsKey("RT") && json["RT"] != null) data.RemainTime = (int)System.Convert.ToInt32(json["RT"]);
            // The stored value must be a Dictionary<string, object>; any other non-null type makes
            // the explicit cast throw InvalidCastException. A new instance replaces any existing
            // one, so fields the nested dictionary lacks get that new instance's initial values,
            // not the old object's.
            if (json.ContainsKey("PM") && json["PM"] != null) {
                System.Collections.Generic.Dictionary<string, object> local_PreMyRank = (System.Collections.Generic.Dictionary<string, object>)(json["PM"]);
                data.PreMyRank = new DailyChallengeLeagueInfo();
                // The field itself is passed by ref so the helper fills the instance just
                // assigned. This compiles only because PreMyRank is a field rather than a
                // property.
                Deserialize_DailyChallengeLeagueInfo(ref data.PreMyRank, local_PreMyRank);
            }
            if (json.ContainsKey("RM") && json["RM"] != null) {
                System.Collections.Generic.Dictionary<string, object> local_RecentMyRank = (System.Collections.Generic.Dictionary<string, object>)(json["RM"]);
                data.RecentMyRank = new DailyChallengeLeagueInfo();
                Deserialize_DailyChallengeLeagueInfo(ref data.RecentMyRank, local_RecentMyRank);
            }
            // A new list replaces whatever LeagueTops held, so existing entries are discarded, not
            // merged with the incoming ones.
            if (json.ContainsKey("ML") && json["ML"] != null) {
                System.Collections.Generic.List<object> local_list0 = (System.Collections.Generic.List<object>)(json["ML"]);
                data.LeagueTops = new System.Collections.Generic.List<RankInfo>();
                foreach (object valueRec in local_list0) {
                    // A null element casts to null and is skipped. A non-null element that is not
                    // a Dictionary<string, object> throws InvalidCastException and stops the whole
                    // deserialization partway through.
                    System.Collections.Generic.Dictionary<string, object> local_rec0 = (System.Collections.Generic.Dictionary<string, object>)(valueRec);
                    if (local_rec0 == null) continue;
                    RankInfo local_rec0su = new RankInfo();
                    Deserialize_RankInfo(ref local_rec0su, local_rec0);
                    data.LeagueTops.Add(local_rec0su);
                }
            }
            if (json.ContainsKey("GR") && json["GR"] != null) {
                System.Collections.Generic.Dictionary<string, object> local_PreLeagueResult = (System.Collections.Generic.Dictionary<string, object>)(json["GR"]);
                data.PreLeagueResult = new DailyChallengeResultInfo();
                Deserialize_DailyChallengeResultInfo(ref data.PreLeagueResult, local_PreLeagueResult);
            }
        }
        
        /// <summary>
        /// This request has no fields of its own, so only the base part is written.
        /// </summary>
        public static void Serialize_DailyChallengeRankRequest(DailyChallengeRankRequest data, ref System.Collections.Generic.Dictionary<string, object> json)
        {
            if (data == null) return;
            ZenvoNia.Common.BaseRequest baseType = data as ZenvoNia.Common.BaseRequest;
            if (baseType != null) ZenvoNia.Common.MiniJsonConvert.Serialize_BaseRequest(baseType, ref json);
        }

        /// <summary>
        /// Only the base part is read; any other keys in json are ignored.
        /// </summary>
        public static void Deserialize_DailyChallengeRankRequest(ref DailyChallengeRankRequest data, System.Collections.Generic.Dictionary<string, object> json)
        {
            ZenvoNia.Common.BaseRequest baseType = data as ZenvoNia.Common.BaseRequest;
            if (baseType != null) ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref baseType, json);
        }

        /// <summary>
        /// The league top list and the player's own league info are optional and omitted when null.
        /// RemainTime is written unconditionally at the end.
        /// </summary>
        public static void Serialize_DailyChallengeRankNotify(DailyChallengeRankNotify data, ref System.Collections.Generic.Dictionary<string, object> json)
        {
            if (data == null) return;
            ZenvoNia.Common.BaseNotify baseType = data as ZenvoNia.Common.BaseNotify;
            if (baseType != null) ZenvoNia.Common.MiniJsonConvert.Serialize_BaseNotify(baseType, ref json);
            if (data.LeagueTops != null) {
                System.Collections.Generic.List<object> local_list0 = new System.Collections.Generic.List<object>();
                foreach (RankInfo valueRec in data.LeagueTops) {
                    if (valueRec == null) continue;
                    System.Collections.Generic.Dictionary<string, object> local_rec0 = new System.Collections.Generic.Dictionary<string, object>();
                    Serialize_RankInfo(valueRec, ref local_rec0);
                    local_list0.Add(local_rec0);
                }
                json["LT"] = local_list0;
            }
            if (data.MyLeagueInfo != null) {
                System.Collections.Generic.Dictionary<string, object> local_MyLeagueInfo = new System.Collections.Generic.Dictionary<string, object>();
                Serialize_DailyChallengeLeagueInfo(data.MyLeagueInfo, ref local_MyLeagueInfo);
                json["L"] = local_MyLeagueInfo;
            }
            // "R" is RemainTime in this message, unlike DailyChallengeEnterNotify and
            // DailyChallengeLeaveNotify, where it is RankSta.
            json["R"] = data.RemainTime;
        }

        /// <summary>
        /// Reads "LT" into a new list, with null elements skipped, and "L" into a new league-info
        /// instance. Each is read only when present.
        /// </summary>
        public static void Deserialize_DailyChallengeRankNotify(ref DailyChallengeRankNotify data, System.Collections.Generic.Dictionary<string, object> json)
        {
            ZenvoNia.Common.BaseNotify baseType = data as ZenvoNia.Common.BaseNotify;
            if (baseType != null) ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref baseType, json);
            if (json.ContainsKey("LT") && json["LT"] != null) {
                System.Collections.Generic.List<object> local_list0 = (System.Collections.Generic.List<object>)(json["LT"]);
                data.LeagueTops = new System.Collections.Generic.List<RankInfo>();
                foreach (object valueRec in local_list0) {
                    System.Collections.Generic.Dictionary<string, object> local_rec0 = (System.Collections.Generic.Dictionary<string, object>)(valueRec);
                    if (local_rec0 == null) continue;
                    RankInfo local_rec0su = new RankInfo();
                    Deserialize_RankInfo(ref local_rec0su, local_rec0);
                    data.LeagueTops.Add(local_rec0su);
                }
            }
            if (json.ContainsKey("L") && json["L"] != null) {
                System.Collections.Generic.Dictionary<string, object> local_MyLeagueInfo = (System.Collections.Generic.Dictionary<string, object>)(json["L"]);
                data.MyLeagueInfo = new DailyChallengeLeagueInfo();
                Deserialize_DailyChallengeLeagueInfo(ref data.MyLeagueInfo, local_MyLeagueInfo);
            }
            // Read after the nested parts. Because every key is checked independently, the order
            // of these steps does not affect the result.
            if (json.ContainsKey("R") && json["R"] != null) data.RemainTime = (int)System.Convert.ToInt32(json["R"]);
        }
        
        /// <summary>
        /// Showcase messages use single letters from "A" onward as keys. "C" here is PlaySlot, and
        /// it means something else in each of the other showcase messages.
        /// </summary>
        public static void Serialize_ShowcaseEnterRequest(ShowcaseEnterRequest data, ref System.Collections.Generic.Dictionary<string, object> json)
        {
            if (data == null) return;
            ZenvoNia.Common.BaseRequest baseType = data as ZenvoNia.Common.BaseRequest;
            if (baseType != null) ZenvoNia.Common.MiniJsonConvert.Serialize_BaseRequest(baseType, ref json);
            json["A"] = data.PlaySeason;
            json["B"] = data.PlayFloor;
            // PlaySlot is stored as its own value type. The reader below converts it back with
            // Convert.ToByte.
            json["C"] = data.PlaySlot;
        }

        public static void Deserialize_ShowcaseEnterRequest(ref ShowcaseEnterRequest data, System.Collections.Generic.Dictionary<string, object> json)
        {
            ZenvoNia.Common.BaseRequest baseType = data as ZenvoNia.Common.BaseRequest;
            if (baseType != null) ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref baseType, json);
            if (json.ContainsKey("A") && json["A"] != null) data.PlaySeason = (int)System.Convert.ToInt32(json["A"]);
            if (json.ContainsKey("B") && json["B"] != null) data.PlayFloor = (int)System.Convert.ToInt32(json["B"]);
            // Convert.ToByte accepts only 0 through 255. A value such as 300 or -1 in the
            // dictionary throws OverflowException instead of wrapping around.
            if (json.ContainsKey("C") && json["C"] != null) data.PlaySlot = (byte)System.Convert.ToByte(json["C"]);
        }

        /// <summary>
        /// Writes the two stamina values unconditionally and the refreshed showcase record under
        /// "C" only when it is non-null.
        /// </summary>
        public static void Serialize_ShowcaseEnterNotify(ShowcaseEnterNotify data, ref System.Collections.Generic.Dictionary<string, object> json)
        {
            if (data == null) return;
            ZenvoNia.Common.BaseNotify baseType = data as ZenvoNia.Common.BaseNotify;
            if (baseType != null) ZenvoNia.Common.MiniJsonConvert.Serialize_BaseNotify(baseType, ref json);
            json["A"] = data.ShowcaseSta;
            json["B"] = data.ShowcaseStaRemainSecond;
            // Delegates to Serialize_ShowcaseInfo with a fresh dictionary, the same way the
            // daily-challenge converters nest league info.
            if (data.RefreshShowcase != null) {
                System.Collections.Generic.Dictionary<string, object> local_RefreshShowcase = new System.Collections.Generic.Dictionary<string, object>();
                Serialize_ShowcaseInfo(data.RefreshShowcase, ref local_RefreshShowcase);
                json["C"] = local_RefreshShowcase;
            }
        }

        /// <summary>
        /// A missing "C" leaves RefreshShowcase as it was. A present "C" replaces it with a newly
        /// filled ShowcaseInfo.
        /// </summary>
        public static void Deserialize_ShowcaseEnterNotify(ref ShowcaseEnterNotify data, System.Collections.Generic.Dictionary<string, object> json)
        {
            ZenvoNia.Common.BaseNotify baseType = data as ZenvoNia.Common.BaseNotify;
            if (baseType != null) ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref baseType, json);
            if (json.ContainsKey("A") && json["A"] != null) data.ShowcaseSta = (int)System.Convert.ToInt32(json["A"]);
            if (json.ContainsKey("B") && json["B"] != null) data.ShowcaseStaRemainSecond = (int)System.Convert.ToInt32(json["B"]);
            if (json.ContainsKey("C") && json["C"] != null) {
                System.Collections.Generic.Dictionary<string, object> local_RefreshShowcase = (System.Collections.Generic.Dictionary<string, object>)(json["C"]);
                data.RefreshShowcase = new ShowcaseInfo();
                Deserialize_ShowcaseInfo(ref data.RefreshShowcase, local_RefreshShowcase);
            }
        }
        
        /// <summary>
        /// Letter keys "A" to "F" are mixed with the longer keys "IACD" and "IMC". Each key is
        /// written unconditionally, so all eight entries appear whenever data is non-null.
        /// </summary>
        public static void Serialize_ShowcaseLeaveRequest(ShowcaseLeaveRequest data, ref System.Collections.Generic.Dictionary<string, object> json)
        {
            if (data == null) return;
            ZenvoNia.Common.BaseRequest baseType = data as ZenvoNia.Common.BaseRequest;
            if (baseType != null) ZenvoNia.Common.MiniJsonConvert.Serialize_BaseRequest(baseType, ref json);
            json["A"] = data.Score;
            json["B"] = data.Combo;
            json["C"] = data.Miss;
            json["D"] = data.TeamStarPoint;
            json["E"] = data.IsAllCombo;
            // These two longer keys sit between "E" and "F". A new field added here needs a key
            // not already used in this message or by the base request.
            json["IACD"] = data.IsAllCharacterDie;
            json["IMC"] = data.IsMissionComplete;
            json["F"] = data.IsStop;
        }

        /// <summary>
        /// Mirrors Serialize_ShowcaseLeaveRequest. Score and the other counters are read as int, so
        /// a value beyond the int range throws OverflowException.
        /// </summary>
        public static void Deserialize_ShowcaseLeaveRequest(ref ShowcaseLeaveRequest data, System.Collections.Generic.Dictionary<string, object> json)
        {
            ZenvoNia.Common.BaseRequest baseType = data as ZenvoNia.Common.BaseRequest;
            if (baseType != null) ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref baseType, json);
            if (json.ContainsKey("A") && json["A"] != null) data.Score = (int)System.Convert.ToInt32(json["A"]);
            if (json.ContainsKey("B") && json["B"] != null) data.Combo = (int)System.Convert.ToInt32(json["B"]);
            if (json.ContainsKey("C") && json["C"] != null) data.Miss = (int)System.Convert.ToInt32(json["C"]);
            if (json.ContainsKey("D") && json["D"] != null) data.TeamStarPoint = (int)System.Convert.ToInt32(json["D"]);
            if (json.ContainsKey("E") && json["E"] != null) data.IsAllCombo = (bool)System.Convert.ToBoolean(json["E"]);
            if (json.ContainsKey("IACD") && json["IACD"] != null) data.IsAllCharacterDie = (bool)System.Convert.ToBoolean(json["IACD"]);
            if (json.ContainsKey("IMC") && json["IMC"] != null) data.IsMissionComplete = (bool)System.Convert.ToBoolean(json["IMC"]);
            if (json.ContainsKey("F") && json["F"] != null) data.IsStop = (bool)System.Convert.ToBoolean(json["F"]);
        }

        /// <summary>
        /// Keys run from "A" to "S" in field order. The reward list, showcase record, character
        /// list and item list are written only when non-null; all other fields are written every
        /// time.
        /// </summary>
        public static void Serialize_ShowcaseLeaveNotify(ShowcaseLeaveNotify data, ref System.Collections.Generic.Dictionary<string, object> json)
        {
            if (data == null) return;
            ZenvoNia.Common.BaseNotify baseType = data as ZenvoNia.Common.BaseNotify;
            if (baseType != null) ZenvoNia.Common.MiniJsonConvert.Serialize_BaseNotify(baseType, ref json);
            // Same list rule as elsewhere: null rewards are dropped and the rest keep their order.
            if (data.Rewards != null) {
                System.Collections.Generic.List<object> local_list0 = new System.Collections.Generic.List<object>();
                foreach (CampaignReward valueRec in data.Rewards) {
                    if (valueRec == null) continue;
                    System.Collections.Generic.Dictionary<string, object> local_rec0 = new System.Collections.Generic.Dictionary<string, object>();
                    Serialize_CampaignReward(valueRec, ref local_rec0);
                    local_list0.Add(local_rec0);
                }
                json["A"] = local_list0;
            }
            json["B"] = data.IsClear;
            json["C"] = data.IsAllCharacterDie;
            json["D"] = data.IsMissionComplete;
            json["E"] = data.IsStop;
            json["F"] = data.RefreshLevel;
            json["G"] = data.RefreshExp;
            json["H"] = data.RefreshGold;
            json["I"] = data.RefreshCash;
            json["J"] = data.RefreshHonor;
            json["K"] = data.RefreshSkillPoint;
            json["L"] = data.RefreshSkillPointRemainSecond;
            json["M"] = data.RefreshCampaignSta;
            json["N"] = data.RefreshCampaignStaRemainSecond;
            json["O"] = data.RefreshSingleRankingSta;
            json["P"] = data.RefreshSingleRankingStaRemainSecond;
            if (data.RefreshShowcase != null) {
                System.Collections.Generic.Dictionary<string, object> local_RefreshShowcase = new System.Collections.Generic.Dictionary<string, object>();
                Serialize_ShowcaseInfo(data.RefreshShowcase, ref local_RefreshShowcase);
                json["Q"] = local_RefreshShowcase;
            }
            // Each list uses its own numbered locals (list1, rec1 and so on), so the three list
            // loops in this method stay independent of one another.
            if (data.RefreshCharacters != null) {
                System.Collections.Generic.List<object> local_list1 = new System.Collections.Generic.List<object>();
                foreach (CharacterInfo valueRec in data.RefreshCharacters) {
                    if (valueRec == null) continue;
                    System.Collections.Generic.Dictionary<string, object> local_rec1 = new System.Collections.Generic.Dictionary<string, object>();
                    Serialize_CharacterInfo(valueRec, ref local_rec1);
                    local_list1.Add(local_rec1);
                }
                json["R"] = local_list1;
            }
            if (data.RefreshItems != null) {
                System.Collections.Generic.List<object> local_list2 = new System.Collections.Generic.List<object>();
                foreach (ItemInfo valueRec in data.RefreshItems) {
                    if (valueRec == null) continue;
                    System.Collections.Generic.Dictionary<string, object> local_rec2 = new System.Collections.Generic.Dictionary<string, object>();
                    Serialize_ItemInfo(valueRec, ref local_rec2);
                    local_list2.Add(local_rec2);
                }
                json["S"] = local_list2;
            }
        }

        /// <summary>
        /// Mirrors Serialize_ShowcaseLeaveNotify. Each of the three lists and the showcase record
        /// is rebuilt from scratch only when its key is present.
        /// </summary>
        public static void Deserialize_ShowcaseLeaveNotify(ref ShowcaseLeaveNotify data, System.Collections.Generic.Dictionary<string, object> json)
        {
            ZenvoNia.Common.BaseNotify baseType = data as ZenvoNia.Common.BaseNotify;
            if (baseType != null) ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref baseType, json);
            // Rewards is replaced, not appended to. Null reward entries are skipped and
            // non-dictionary entries throw InvalidCastException.
            if (json.ContainsKey("A") && json["A"] != null) {
                System.Collections.Generic.List<object> local_list0 = (System.Collections.Generic.List<object>)(json["A"]);
                data.Rewards = new System.Collections.Generic.List<CampaignReward>();
                foreach (object valueRec in local_list0) {
                    System.Collections.Generic.Dictionary<string, object> local_rec0 = (System.Collections.Generic.Dictionary<string, object>)(valueRec);
                    if (local_rec0 == null) continue;
                    CampaignReward local_rec0su = new CampaignReward();
                    Deserialize_CampaignReward(ref local_rec0su, local_rec0);
                    data.Rewards.Add(local_rec0su);
                }
            }
            if (json.ContainsKey("B") && json["B"] != null) data.IsClear = (bool)System.Convert.ToBoolean(json["B"]);
            if (json.ContainsKey("C") && json["C"] != null) data.IsAllCharacterDie = (bool)System.Convert.ToBoolean(json["C"]);
            if (json.ContainsKey("D") && json["D"] != null) data.IsMissionComplete = (bool)System.Convert.ToBoolean(json["D"]);
            if (json.ContainsKey("E") && json["E"] != null) data.IsStop = (bool)System.Convert.ToBoolean(json["E"]);
            if (json.ContainsKey("F") && json["F"] != null) data.RefreshLevel = (int)System.Convert.ToInt32(json["F"]);
            if (json.ContainsKey("G") && json["G"] != null) data.RefreshExp = (int)System.Convert.ToInt32(json["G"]);
            if (json.ContainsKey("H") && json["H"] != null) data.RefreshGold = (int)System.Convert.ToInt32(json["H"]);
            if (json.ContainsKey("I") && json["I"] != null) data.RefreshCash = (int)System.Convert.ToInt32(json["I"]);
            if (json.ContainsKey("J") && json["J"] != null) data.RefreshHonor = (int)System.Convert.ToInt32(json["J"]);
            if (json.ContainsKey("K") && json["K"] != null) data.RefreshSkillPoint = (int)System.Convert.ToInt32(json["K"]);
            if (json.ContainsKey("L") && json["L"] != null) data.RefreshSkillPointRemainSecond = (int)System.Convert.ToInt32(json["L"]);
            if (json.ContainsKey("M") && json["M"] != null) data.RefreshCampaignSta = (int)System.Convert.ToInt32(json["M"]);
            if (json.ContainsKey("N") && json["N"] != null) data.RefreshCampaignStaRemainSecond = (int)System.Convert.ToInt32(json["N"]);
            if (json.ContainsKey("O") && json["O"] != null) data.RefreshSingleRankingSta = (int)System.Convert.ToInt32(json["O"]);
            if (json.ContainsKey("P") && json["P"] != null) data.RefreshSingleRankingStaRemainSecond = (int)System.Convert.ToInt32(json["P"]);
            // "Q" holds a nested ShowcaseInfo here, while in ShowcaseEnterNotify the same record
            // sits under "C".
            if (json.ContainsKey("Q") && json["Q"] != null) {
                System.Collections.Generic.Dictionary<string, object> local_RefreshShowcase = (System.Collections.Generic.Dictionary<string, object>)(json["Q"]);
                data.RefreshShowcase = new ShowcaseInfo();
                Deserialize_ShowcaseInfo(ref data.RefreshShowcase, local_RefreshShowcase);
            }
            if (json.ContainsKey("R") && json["R"] != null) {
                System.Collections.Generic.List<object> local_list1 = (System.Collections.Generic.List<object>)(json["R"]);
                data.RefreshCharacters = new System.Collections.Generic.List<CharacterInfo>();
                foreach (object valueRec in local_list1) {
                    System.Collections.Generic.Dictionary<string, object> local_rec1 = (System.Collections.Generic.Dictionary<string, object>)(valueRec);
                    if (local_rec1 == null) continue;
                    CharacterInfo local_rec1su = new CharacterInfo();
                    Deserialize_CharacterInfo(ref local_rec1su, local_rec1);
                    data.RefreshCharacters.Add(local_rec1su);
                }
            }
            if (json.ContainsKey("S") && json["S"] != null) {
                System.Collections.Generic.List<object> local_list2 = (System.Collections.Generic.List<object>)(json["S"]);
                data.RefreshItems = new System.Collections.Generic.List<ItemInfo>();
                foreach (object valueRec in local_list2) {
                    System.Collections.Generic.Dictionary<string, object> local_rec2 = (System.Collections.Generic.Dictionary<string, object>)(valueRec);
                    if (local_rec2 == null) continue;
                    ItemInfo local_rec2su = new ItemInfo();
                    Deserialize_ItemInfo(ref local_rec2su, local_rec2);
                    data.RefreshItems.Add(local_rec2su);
                }
            }
        }
        
        /// <summary>
        /// ProfileID is written only when non-null, so a null ID produces no "PID" key. MusicKey is
        /// written every time.
        /// </summary>
        public static void Serialize_SingleScoreTopSquadRequest(SingleScoreTopSquadRequest data, ref System.Collections.Generic.Dictionary<string, object> json)
        {
            if (data == null) return;
            ZenvoNia.Common.BaseRequest baseType = data as ZenvoNia.Common.BaseRequest;
            if (baseType != null) ZenvoNia.Common.MiniJsonConvert.Serialize_BaseRequest(baseType, ref json);
            // The string goes into the dictionary as is, with no conversion.
            if (data.ProfileID != null) json["PID"] = data.ProfileID;
            json["MK"] = data.MusicKey;
        }

        public static void Deserialize_SingleScoreTopSquadRequest(ref SingleScoreTopSquadRequest data, System.Collections.Generic.Dictionary<string, object> json)
        {
            ZenvoNia.Common.BaseRequest baseType = data as ZenvoNia.Common.BaseRequest;
            if (baseType != null) ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref baseType, json);
            // A direct (string) cast rather than a Convert call is used here. A number stored
            // under "PID", such as 12345, throws InvalidCastException instead of becoming "12345".
            if (json.ContainsKey("PID") && json["PID"] != null) data.ProfileID = (string)json["PID"];
            if (json.ContainsKey("MK") && json["MK"] != null) data.MusicKey = (int)System.Convert.ToInt32(json["MK"]);
        }

        /// <summary>
        /// The only own field is the optional preset list, written under "CP" with null presets
        /// dropped.
        /// </summary>
        public static void Serialize_SingleScoreTopSquadNotify(SingleScoreTopSquadNotify data, ref System.Collections.Generic.Dictionary<string, object> json)
        {
            if (data == null) return;
            ZenvoNia.Common.BaseNotify baseType = data as ZenvoNia.Common.BaseNotify;
            if (baseType != null) ZenvoNia.Common.MiniJsonConvert.Serialize_BaseNotify(baseType, ref json);
            if (data.CharacterPresets != null) {
                System.Collections.Generic.List<object> local_list0 = new System.Collections.Generic.List<object>();
                foreach (CharacterPresetInfo valueRec in data.CharacterPresets) {
                    if (valueRec == null) continue;
                    System.Collections.Generic.Dictionary<string, object> local_rec0 = new System.Collections.Generic.Dictionary<string, object>();
                    Serialize_CharacterPresetInfo(valueRec, ref local_rec0);
                    local_list0.Add(local_rec0);
                }
                json["CP"] = local_list0;
            }
        }

        /// <summary>
        /// Rebuilds CharacterPresets as a new list when "CP" is present; otherwise the field is
        /// left untouched.
        /// </summary>
        public static void Deserialize_SingleScoreTopSquadNotify(ref SingleScoreTopSquadNotify data, System.Collections.Generic.Dictionary<string, object> json)
        {
            ZenvoNia.Common.BaseNotify baseType = data as ZenvoNia.Common.BaseNotify;
            if (baseType != null) ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref baseType, json);
            if (json.ContainsKey("CP") && json["CP"] != null) {
                System.Collections.Generic.List<object> local_list0 = (System.Collections.Generic.List<object>)(json["CP"]);
                data.CharacterPresets = new System.Collections.Generic.List<CharacterPresetInfo>();
                foreach (object valueRec in local_list0) {
                    System.Collections.Generic.Dictionary<string, object> local_rec0 = (System.Collections.Generic.Dictionary<string, object>)(valueRec);
                    if (local_rec0 == null) continue;
                    CharacterPresetInfo local_rec0su = new CharacterPresetInfo();
                    Deserialize_CharacterPresetInfo(ref local_rec0su, local_rec0);
                    data.CharacterPresets.Add(local_rec0su);
                }
            }
        }
        
        /// <summary>
        /// Besides the base request this carries only the optional ProfileID, using the same "PID"
        /// key and null rule as the top-squad request.
        /// </summary>
        public static void Serialize_SingleScoreWeeklyTopRequest(SingleScoreWeeklyTopRequest data, ref System.Collections.Generic.Dictionary<string, object> json)
        {
            if (data == null) return;
            ZenvoNia.Common.BaseRequest baseType = data as ZenvoNia.Common.BaseRequest;
            if (baseType != null) ZenvoNia.Common.MiniJsonConvert.Serialize_BaseRequest(baseType, ref json);
            if (data.ProfileID != null) json["PID"] = data.ProfileID;
        }

        public static void Deserialize_SingleScoreWeeklyTopRequest(ref SingleScoreWeeklyTopRequest data, System.Collections.Generic.Dictionary<string, object> json)
        {
            ZenvoNia.Common.BaseRequest baseType = data as ZenvoNia.Common.BaseRequest;
            if (baseType != null) ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref baseType, json);
            if (json.ContainsKey("PID") && json["PID"] != null) data.ProfileID = (string)json["PID"];
        }

        /// <summary>
        /// Level is written unconditionally; the top list goes under "SWT" only when it is
        /// non-null.
        /// </summary>
        public static void Serialize_SingleScoreWeeklyTopNotify(SingleScoreWeeklyTopNotify data, ref System.Collections.Generic.Dictionary<string, object> json)
        {
            if (data == null) return;
            ZenvoNia.Common.BaseNotify baseType = data as ZenvoNia.Common.BaseNotify;
            if (baseType != null) ZenvoNia.Common.MiniJsonConvert.Serialize_BaseNotify(baseType, ref json);
            json["LE"] = data.Level;
            // Every non-null entry is written. No length limit is applied to this list here,
            // whatever its field name suggests.
            if (data.ScoreWeeklyTop5 != null) {
                System.Collections.Generic.List<object> local_list0 = new System.Collections.Generic.List<object>();
                foreach (SingleMusicTopInfo valueRec in data.ScoreWeeklyTop5) {
                    if (valueRec == null) continue;
                    System.Collections.Generic.Dictionary<string, object> local_rec0 = new System.Collections.Generic.Dictionary<string, object>();
                    Serialize_SingleMusicTopInfo(valueRec, ref local_rec0);
                    local_list0.Add(local_rec0);
                }
                json["SWT"] = local_list0;
            }
        }

        /// <summary>
        /// Reads "LE" as int and rebuilds ScoreWeeklyTop5 from "SWT". Both are read only when
        /// present and non-null.
        /// </summary>
        public static void Deserialize_SingleScoreWeeklyTopNotify(ref SingleScoreWeeklyTopNotify data, System.Collections.Generic.Dictionary<string, object> json)
        {
            ZenvoNia.Common.BaseNotify baseType = data as ZenvoNia.Common.BaseNotify;
            if (baseType != null) ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref baseType, json);
            if (json.ContainsKey("LE") && json["LE"] != null) data.Level = (int)System.Convert.ToInt32(json["LE"]);
            // The list is replaced by a new one holding only the non-null dictionaries, in their
            // original order.
            if (json.ContainsKey("SWT") && json["SWT"] != null) {
                System.Collections.Generic.List<object> local_list0 = (System.Collections.Generic.List<object>)(json["SWT"]);
                data.ScoreWeeklyTop5 = new System.Collections.Generic.List<SingleMusicTopInfo>();
                foreach (object valueRec in local_list0) {
                    System.Collections.Generic.Dictionary<string, object> local_rec0 = (System.Collections.Generic.Dictionary<string, object>)(valueRec);
                    if (local_rec0 == null) continue;
                    SingleMusicTopInfo local_rec0su = new SingleMusicTopInfo();
                    Deserialize_SingleMusicTopInfo(ref local_rec0su, local_rec0);
                    data.ScoreWeeklyTop5.Add(local_rec0su);
                }
            }
        }

        #endregion
    }
}
