/*
 * Converts game network messages (single-play entry, music rankings, item combine, enchant and
 * equip, login and user info) to and from string-keyed dictionaries of boxed values, lists and
 * nested dictionaries, using short string keys. Most types have a Serialize_ method that fills a
 * caller-supplied dictionary and a Deserialize_ method that reads one back into an existing
 * object. Request and notify types first delegate their inherited fields to
 * ZenvoNia.Common.MiniJsonConvert, then write or read their own keys in the same dictionary.
 * Nested objects are handled by other methods of this partial class, each given its own new
 * dictionary.
 */
using System;
using System.Collections.Generic;
using ZenvoNia.Common;

namespace RCommon
{
    public partial class MiniJsonConvert
    {
        /// <summary>
        /// Writes a SingleEnterRequest into json in place. The caller's dictionary is filled rather
        /// than replaced, so it must be non-null. Keys are set through the indexer, so a reused
        /// dictionary has matching keys overwritten.
        /// </summary>
        public static void Serialize_SingleEnterRequest(SingleEnterRequest data, ref Dictionary<string, object> json)
        {
            // A null request returns at once and adds nothing, leaving json exactly as the caller
            // passed it.
            if (data == null) return;
            {
                // Inherited request fields go into the same dictionary first. The keys below are
                // written afterwards, so any base key with the same name would be overwritten by
                // this type's value.
                BaseRequest em = data;
                if (em != null)
                {
                    ZenvoNia.Common.MiniJsonConvert.Serialize_BaseRequest(em, ref json);
                }
            }
            // The value-type fields are always written, even when they hold their default values,
            // so the reader always finds these four keys.
            json["IFP"] = data.IsFreePlay;
            json["ILP"] = data.IsLockPlay;
            json["MK"] = data.MusicKey;
            json["PS"] = data.PlaySlot;
            // A null UseOnceItemKeys list leaves out the "UOI" key, and the reader then keeps
            // whatever list the target already has. An empty list writes an empty array, which
            // reads back as an empty list, so null and empty stay distinct.
            if (data.UseOnceItemKeys != null)
            {
                var array = new List<object>();
                foreach (var ei in data.UseOnceItemKeys)
                {
                    // Each int is boxed into a new List<object>, so json does not share the
                    // request's own list.
                    array.Add(ei);
                }
                json["UOI"] = array;
            }
        }

        /// <summary>
        /// Fills an existing SingleEnterRequest from json. A key is applied only when it is present
        /// and its value is non-null, so missing keys keep the values the object already holds.
        /// </summary>
        public static void Deserialize_SingleEnterRequest(ref SingleEnterRequest data, Dictionary<string, object> json)
        {
            {
                // The request is viewed through a BaseRequest local so the shared base reader can
                // set inherited fields on the same object. Only changes made to that object carry
                // over, because assigning a new object to em would not change data.
                BaseRequest em = data;
                if (em != null)
                {
                    ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref em, json);
                }
            }
            // Convert.ToBoolean accepts a boxed bool, treats any nonzero number as true, and
            // parses the strings "true" and "false" without regard to case.
            if (json.ContainsKey("IFP") && json["IFP"] != null)
            {
                data.IsFreePlay = Convert.ToBoolean(json["IFP"]);
            }
            if (json.ContainsKey("ILP") && json["ILP"] != null)
            {
                data.IsLockPlay = Convert.ToBoolean(json["ILP"]);
            }
            if (json.ContainsKey("MK") && json["MK"] != null)
            {
                data.MusicKey = Convert.ToInt32(json["MK"]);
            }
            if (json.ContainsKey("PS") && json["PS"] != null)
            {
                // Convert.ToByte throws OverflowException for values outside 0–255, such as 256. A
                // fractional double is rounded to the nearest whole number, so 3.6 becomes 4.
                data.PlaySlot = Convert.ToByte(json["PS"]);
            }
            if (json.ContainsKey("UOI") && json["UOI"] != null)
            {
                // The value must be a List<object>, otherwise the cast throws
                // InvalidCastException. A new list replaces the old one, so earlier contents are
                // dropped, not appended to.
                var array = (List<object>)json["UOI"];
                data.UseOnceItemKeys = new List<int>();
                foreach (var ei in array)
                {
                    data.UseOnceItemKeys.Add(Convert.ToInt32(ei));
                }
            }
        }

        /// <summary>
        /// Writes a SingleEnterNotify into json. Inherited notify fields come first, then the
        /// ranking counters, the optional free-music map, the optional nested item info, and the
        /// remaining ints.
        /// </summary>
        public static void Serialize_SingleEnterNotify(SingleEnterNotify data, ref Dictionary<string, object> json)
        {
            if (data == null) return;
            {
                BaseNotify em = data;
                if (em != null)
                {
                    ZenvoNia.Common.MiniJsonConvert.Serialize_BaseNotify(em, ref json);
                }
            }
            // These ints are always written, including zero values.
            json["DK"] = data.DayKey;
            json["SRS"] = data.SingleRankingSta;
            json["SRSR"] = data.SingleRankingStaRemainSecond;
            if (data.FreeMusicInfo != null)
            {
                // The map is copied into a new Dictionary<int, int>, so later changes to
                // FreeMusicInfo do not reach json. A null map leaves out "FMI".
                var dict = new Dictionary<int, int>();
                foreach (var kV in data.FreeMusicInfo)
                {
                    dict.Add(kV.Key, kV.Value);
                }
                json["FMI"] = dict;
            }
            if (data.RefreshOnceItemInfo != null)
            {
                var dict = new Dictionary<string, object>();
                // The nested OnceItemInfo is written into its own new dictionary by this class's
                // Serialize_OnceItemInfo and stored under "ROI". If RefreshOnceItemInfo is null,
                // the key is absent.
                MiniJsonConvert.Serialize_OnceItemInfo(data.RefreshOnceItemInfo, ref dict);
                json["ROI"] = dict;
            }
            json["RG"] = data.RefreshGold;
            json["SRRT"] = data.SingleRankingRemainTime;
            json["SRAB"] = data.SingleRankingAttribute;
        }

        /// <summary>
        /// Reads a SingleEnterNotify from json into an existing instance. It follows the same
        /// present-and-non-null rule, so absent keys keep the values already in the object.
        /// </summary>
        public static void Deserialize_SingleEnterNotify(ref SingleEnterNotify data, Dictionary<string, object> json)
        {
            {
                BaseNotify em = data;
                if (em != null)
                {
                    ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref em, json);
                }
            }
            if (json.ContainsKey("DK") && json["DK"] != null)
            {
                data.DayKey = Convert.ToInt32(json["DK"]);
            }
            if (json.ContainsKey("SRS") && json["SRS"] != null)
            {
                data.SingleRankingSta = Convert.ToInt32(json["SRS"]);
            }
            if (json.ContainsKey("SRSR") && json["SRSR"] != null)
            {
                data.SingleRankingStaRemainSecond = Convert.ToInt32(json["SRSR"]);
            }
            if (json.ContainsKey("FMI") && json["FMI"] != null)
            {
                // The map must come in as Dictionary<string, object>, the form a parsed JSON
                // object takes. Its string keys are converted with Convert.ToInt32, so {"15": 2}
                // gives FreeMusicInfo[15] = 2. Two keys that convert to the same int, such as "7"
                // and "07", make Add throw ArgumentException.
                var dict = (Dictionary<string, object>)json["FMI"];
                data.FreeMusicInfo = new Dictionary<int, int>();
                foreach (var kV in dict)
                {
                    data.FreeMusicInfo.Add(Convert.ToInt32(kV.Key), Convert.ToInt32(kV.Value));
                }
            }
            if (json.ContainsKey("ROI") && json["ROI"] != null)
            {
                var dict = (Dictionary<string, object>)json["ROI"];
                // A fresh OnceItemInfo replaces any previous instance before it is filled. Passing
                // data.RefreshOnceItemInfo by ref requires that member to be a field, not a
                // property.
                data.RefreshOnceItemInfo = new OnceItemInfo();
                MiniJsonConvert.Deserialize_OnceItemInfo(ref data.RefreshOnceItemInfo, dict);
            }
            if (json.ContainsKey("RG") && json["RG"] != null)
            {
                data.RefreshGold = Convert.ToInt32(json["RG"]);
            }
            if (json.ContainsKey("SRRT") && json["SRRT"] != null)
            {
                data.SingleRankingRemainTime = Convert.ToInt32(json["SRRT"]);
            }
            if (json.ContainsKey("SRAB") && json["SRAB"] != null)
            {
                data.SingleRankingAttribute = Convert.ToInt32(json["SRAB"]);
            }
        }

        /// <summary>
        /// Writes a RankInfo into json. There is no null check, so data must be non-null, and the
        /// leaderboard writer below skips null entries before calling this. Null strings leave out
        /// their keys.
        /// </summary>
        public static void Serialize_RankInfo(RankInfo data, ref Dictionary<string, object> json)
        {
            if (data.ProfileID != null)
            {
                json["PID"] = data.ProfileID;
            }
            if (data.ProfileImg != null)
            {
                json["PIM"] = data.ProfileImg;
            }
            if (data.Nick != null)
            {
                json["NI"] = data.Nick;
            }
            json["AI"] = data.AllowInfo;
            json["IF"] = data.IsFriend;
            json["RA"] = data.Ranking;
            json["SC"] = data.Score;
            json["MG"] = data.MusicGroupKey;
            json["MK"] = data.MusicKey;
            // The enum is stored as its int value, and Deserialize_RankInfo casts that int back.
            json["D"] = (int)data.DailyChallengeLeagueType;
        }

        /// <summary>
        /// Reads a RankInfo from json. This type has no base fields to delegate, so only its own
        /// keys are read.
        /// </summary>
        public static void Deserialize_RankInfo(ref RankInfo data, Dictionary<string, object> json)
        {
            if (json.ContainsKey("PID") && json["PID"] != null)
            {
                // Strings use a direct cast, not Convert, so a non-string value under "PID", such
                // as a number, throws InvalidCastException.
                data.ProfileID = (string)json["PID"];
            }
            if (json.ContainsKey("PIM") && json["PIM"] != null)
            {
                data.ProfileImg = (string)json["PIM"];
            }
            if (json.ContainsKey("NI") && json["NI"] != null)
            {
                data.Nick = (string)json["NI"];
            }
            if (json.ContainsKey("AI") && json["AI"] != null)
            {
                data.AllowInfo = Convert.ToInt32(json["AI"]);
            }
            if (json.ContainsKey("IF") && json["IF"] != null)
            {
                data.IsFriend = Convert.ToBoolean(json["IF"]);
            }
            if (json.ContainsKey("RA") && json["RA"] != null)
            {
                // Convert.ToInt32 accepts any boxed numeric type or numeric string. It throws
                // OverflowException for values outside the int range.
                data.Ranking = Convert.ToInt32(json["RA"]);
            }
            if (json.ContainsKey("SC") && json["SC"] != null)
            {
                data.Score = Convert.ToInt32(json["SC"]);
            }
            if (json.ContainsKey("MG") && json["MG"] != null)
            {
                data.MusicGroupKey = Convert.ToInt32(json["MG"]);
            }
            if (json.ContainsKey("MK") && json["MK"] != null)
            {
                data.MusicKey = Convert.ToInt32(json["MK"]);
            }
            if (json.ContainsKey("D") && json["D"] != null)
            {
                // The cast accepts any integer, whether or not it names a defined eLeagueType
                // member.
                data.DailyChallengeLeagueType = (eLeagueType)Convert.ToInt32(json["D"]);
            }
        }

        /// <summary>
        /// Writes the five trophy fields with no null check, so data must be non-null. The keys are
        /// one- or two-letter strings scoped to this dictionary.
        /// </summary>
        public static void Serialize_SingleMusicTrophyInfo(SingleMusicTrophyInfo data, ref Dictionary<string, object> json)
        {
            json["MG"] = data.MusicGroup;
            json["K"] = data.MusicKey;
            json["G"] = data.GoldCnt;
            json["S"] = data.SilverCnt;
            json["B"] = data.BronzeCnt;
        }

        /// <summary>
        /// Reads trophy counts. Each key is optional, and absent keys keep the current values.
        /// </summary>
        public static void Deserialize_SingleMusicTrophyInfo(ref SingleMusicTrophyInfo data, Dictionary<string, object> json)
        {
            if (json.ContainsKey("MG") && json["MG"] != null)
            {
                data.MusicGroup = Convert.ToInt32(json["MG"]);
            }
            if (json.ContainsKey("K") && json["K"] != null)
            {
                data.MusicKey = Convert.ToInt32(json["K"]);
            }
            if (json.ContainsKey("G") && json["G"] != null)
            {
                data.GoldCnt = Convert.ToInt32(json["G"]);
            }
            if (json.ContainsKey("S") && json["S"] != null)
            {
                data.SilverCnt = Convert.ToInt32(json["S"]);
            }
            if (json.ContainsKey("B") && json["B"] != null)
            {
                data.BronzeCnt = Convert.ToInt32(json["B"]);
            }
        }

        /// <summary>
        /// Writes a top-score record. "S" means Score here but SilverCnt in the trophy dictionary,
        /// which is harmless because each type gets its own dictionary.
        /// </summary>
        public static void Serialize_SingleMusicTopInfo(SingleMusicTopInfo data, ref Dictionary<string, object> json)
        {
            json["S"] = data.Score;
            json["G"] = data.GroupKey;
            json["K"] = data.MusicKey;
        }

        /// <summary>
        /// Reads the three top-score ints, keeping current values for any key that is missing or
        /// null.
        /// </summary>
        public static void Deserialize_SingleMusicTopInfo(ref SingleMusicTopInfo data, Dictionary<string, object> json)
        {
            if (json.ContainsKey("S") && json["S"] != null)
            {
                data.Score = Convert.ToInt32(json["S"]);
            }
            if (json.ContainsKey("G") && json["G"] != null)
            {
                data.GroupKey = Convert.ToInt32(json["G"]);
            }
            if (json.ContainsKey("K") && json["K"] != null)
            {
                data.MusicKey = Convert.ToInt32(json["K"]);
            }
        }

        /// <summary>
        /// Writes a music rank request: the base request fields, then the two int keys that
        /// identify the music.
        /// </summary>
        public static void Serialize_SingleMusicRankRequest(SingleMusicRankRequest data, ref Dictionary<string, object> json)
        {
            if (data == null) return;
            {
                BaseRequest em = data;
                if (em != null)
                {
                    ZenvoNia.Common.MiniJsonConvert.Serialize_BaseRequest(em, ref json);
                }
            }
            json["MGK"] = data.MusicGroupKey;
            json["MK"] = data.MusicKey;
        }

        /// <summary>
        /// Reads the base request fields, then the two music keys, each only when present and
        /// non-null.
        /// </summary>
        public static void Deserialize_SingleMusicRankRequest(ref SingleMusicRankRequest data, Dictionary<string, object> json)
        {
            {
                BaseRequest em = data;
                if (em != null)
                {
                    ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref em, json);
                }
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

        /// <summary>
        /// Writes a SingleMusicRankNotify. The history and the caller's own rank are nested
        /// dictionaries, and each leaderboard becomes a list of RankInfo dictionaries. Any null
        /// member leaves out its key.
        /// </summary>
        public static void Serialize_SingleMusicRankNotify(SingleMusicRankNotify data, ref Dictionary<string, object> json)
        {
            if (data == null) return;
            {
                BaseNotify em = data;
                if (em != null)
                {
                    ZenvoNia.Common.MiniJsonConvert.Serialize_BaseNotify(em, ref json);
                }
            }
            // The history goes through this class's Serialize_SingleMusicHistInfo into a new
            // dictionary under "MH".
            if (data.MusicHist != null)
            {
                var dict = new Dictionary<string, object>();
                MiniJsonConvert.Serialize_SingleMusicHistInfo(data.MusicHist, ref dict);
                json["MH"] = dict;
            }
            if (data.MyMusicRank != null)
            {
                var dict = new Dictionary<string, object>();
                MiniJsonConvert.Serialize_RankInfo(data.MyMusicRank, ref dict);
                json["MM"] = dict;
            }
            if (data.MusicLeaderboard != null)
            {
                var array = new List<object>();
                {
                    // Null entries are skipped rather than written as null. A leaderboard of three
                    // entries with a null in the middle becomes a two-element array, so positions
                    // after the gap shift down by one.
                    foreach (var ej in data.MusicLeaderboard)
                    {
                        if (ej != null)
                        {
                            var format = new Dictionary<string, object>();
                            MiniJsonConvert.Serialize_RankInfo(ej, ref format);
                            array.Add(format);
                        }
                    }
                }
                json["ML"] = array;
            }
            if (data.MusicLeaderboardFreind != null)
            {
                // The friend leaderboard follows the same rules, written under "MLF" as a separate
                // array.
                var array = new List<object>();
                {
                    foreach (var ej in data.MusicLeaderboardFreind)
                    {
                        if (ej != null)
                        {
                            var format = new Dictionary<string, object>();
                            MiniJsonConvert.Serialize_RankInfo(ej, ref format);
                            array.Add(format);
                        }
                    }
                }
                json["MLF"] = array;
            }
        }

        /// <summary>
        /// Reads a SingleMusicRankNotify. Each present nested object or leaderboard is rebuilt from
        /// new instances, replacing whatever the target held.
        /// </summary>
        public static void Deserialize_SingleMusicRankNotify(ref SingleMusicRankNotify data, Dictionary<string, object> json)
        {
            {
                BaseNotify em = data;
                if (em != null)
                {
                    ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref em, json);
                }
            }
            if (json.ContainsKey("MH") && json["MH"] != null)
            {
                var dict = (Dictionary<string, object>)json["MH"];
                data.MusicHist = new SingleMusicHistInfo();
                // The new SingleMusicHistInfo is filled in place through a ref to the MusicHist
                // field.
                MiniJsonConvert.Deserialize_SingleMusicHistInfo(ref data.MusicHist, dict);
            }
            if (json.ContainsKey("MM") && json["MM"] != null)
            {
                var dict = (Dictionary<string, object>)json["MM"];
                data.MyMusicRank = new RankInfo();
                MiniJsonConvert.Deserialize_RankInfo(ref data.MyMusicRank, dict);
            }
            if (json.ContainsKey("ML") && json["ML"] != null)
            {
                var array = (List<object>)json["ML"];
                data.MusicLeaderboard = new List<RankInfo>();
                foreach (var ej in array)
                {
                    // Each element must be a Dictionary<string, object>. A null element casts to
                    // null and is skipped, while any other type throws InvalidCastException.
                    var format = (Dictionary<string, object>)ej;
                    if (format != null)
                    {
                        var ret = new RankInfo();
                        MiniJsonConvert.Deserialize_RankInfo(ref ret, format);
                        // Entries are added in array order, so the rebuilt leaderboard keeps the
                        // order of the input.
                        data.MusicLeaderboard.Add(ret);
                    }
                }
            }
            if (json.ContainsKey("MLF") && json["MLF"] != null)
            {
                // This list is built separately from "ML", and the same element rules apply.
                var array = (List<object>)json["MLF"];
                data.MusicLeaderboardFreind = new List<RankInfo>();
                foreach (var ej in array)
                {
                    var format = (Dictionary<string, object>)ej;
                    if (format != null)
                    {
                        var ret = new RankInfo();
                        MiniJsonConvert.Deserialize_RankInfo(ref ret, format);
                        data.MusicLeaderboardFreind.Add(ret);
                    }
                }
            }
        }

        /// <summary>
        /// Writes an item combine request: the base fields, then the two item serials as longs.
        /// </summary>
        public static void Serialize_ItemCombineRequest(ItemCombineRequest data, ref Dictionary<string, object> json)
        {
            if (data == null) return;
            {
                BaseRequest em = data;
                if (em != null)
                {
                    ZenvoNia.Common.MiniJsonConvert.Serialize_BaseRequest(em, ref json);
                }
            }
            json["CIM"] = data.CombineItemMain;
            json["CIS"] = data.CombineItemSecond;
        }

        public static void Deserialize_ItemCombineRequest(ref ItemCombineRequest data, Dictionary<string, object> json)
        {
            {
                BaseRequest em = data;
                if (em != null)
                {
                    ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref em, json);
                }
            }
            if (json.ContainsKey("CIM") && json["CIM"] != null)
            {
                // Serials are read with Convert.ToInt64, so they keep the full long range. A
                // double input is rounded to the nearest whole number.
                data.CombineItemMain = Convert.ToInt64(json["CIM"]);
            }
            if (json.ContainsKey("CIS") && json["CIS"] != null)
            {
                data.CombineItemSecond = Convert.ToInt64(json["CIS"]);
            }
        }

        /// <summary>
        /// Writes the combine result: the refreshed item as a nested dictionary, then the two
        /// deleted serials and the gold value, which are always written.
        /// </summary>
        public static void Serialize_ItemCombineNotify(ItemCombineNotify data, ref Dictionary<string, object> json)
        {
            if (data == null) return;
            {
                BaseNotify em = data;
                if (em != null)
                {
                    ZenvoNia.Common.MiniJsonConvert.Serialize_BaseNotify(em, ref json);
                }
            }
            if (data.RefreshItemInfo != null)
            {
                var dict = new Dictionary<string, object>();
                MiniJsonConvert.Serialize_ItemInfo(data.RefreshItemInfo, ref dict);
                json["RII"] = dict;
            }
            // The deleted serials are written even when zero, so the reader always overwrites both
            // fields.
            json["DII"] = data.DeleteItemMain;
            json["DIS"] = data.DeleteItemSecond;
            json["RG"] = data.RefreshGold;
        }

        /// <summary>
        /// Reads the combine result into an existing notify, replacing RefreshItemInfo with a new
        /// ItemInfo when "RII" is present.
        /// </summary>
        public static void Deserialize_ItemCombineNotify(ref ItemCombineNotify data, Dictionary<string, object> json)
        {
            {
                BaseNotify em = data;
                if (em != null)
                {
                    ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref em, json);
                }
            }
            if (json.ContainsKey("RII") && json["RII"] != null)
            {
                var dict = (Dictionary<string, object>)json["RII"];
                data.RefreshItemInfo = new ItemInfo();
                MiniJsonConvert.Deserialize_ItemInfo(ref data.RefreshItemInfo, dict);
            }
            if (json.ContainsKey("DII") && json["DII"] != null)
            {
                data.DeleteItemMain = Convert.ToInt64(json["DII"]);
            }
            if (json.ContainsKey("DIS") && json["DIS"] != null)
            {
                data.DeleteItemSecond = Convert.ToInt64(json["DIS"]);
            }
            if (json.ContainsKey("RG") && json["RG"] != null)
            {
                data.RefreshGold = Convert.ToInt32(json["RG"]);
            }
        }

        /// <summary>
        /// Writes an enchant request: the target item serial, plus the material serials as an array
        /// when the list is non-null.
        /// </summary>
        public static void Serialize_ItemEnchantRequest(ItemEnchantRequest data, ref Dictionary<string, object> json)
        {
            if (data == null) return;
            {
                BaseRequest em = data;
                if (em != null)
                {
                    ZenvoNia.Common.MiniJsonConvert.Serialize_BaseRequest(em, ref json);
                }
            }
            json["IS"] = data.ItemSrl;
            if (data.Materials != null)
            {
                var array = new List<object>();
                foreach (var ei in data.Materials)
                {
                    // Each long serial is boxed into a new list, so json does not share the
                    // Materials list.
                    array.Add(ei);
                }
                json["MA"] = array;
            }
        }

        /// <summary>
        /// Reads an enchant request. "IS" and "MA" are optional, and absent ones keep the current
        /// values.
        /// </summary>
        public static void Deserialize_ItemEnchantRequest(ref ItemEnchantRequest data, Dictionary<string, object> json)
        {
            {
                BaseRequest em = data;
                if (em != null)
                {
                    ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref em, json);
                }
            }
            if (json.ContainsKey("IS") && json["IS"] != null)
            {
                data.ItemSrl = Convert.ToInt64(json["IS"]);
            }
            if (json.ContainsKey("MA") && json["MA"] != null)
            {
                var array = (List<object>)json["MA"];
                // A new List<long> replaces Materials. An empty array gives an empty list, not
                // null.
                data.Materials = new List<long>();
                foreach (var ei in array)
                {
                    data.Materials.Add(Convert.ToInt64(ei));
                }
            }
        }

        /// <summary>
        /// Writes the enchant result: an optional nested refreshed item, an optional array of
        /// deleted serials, and the gold value, which is always written.
        /// </summary>
        public static void Serialize_ItemEnchantNotify(ItemEnchantNotify data, ref Dictionary<string, object> json)
        {
            if (data == null) return;
            {
                BaseNotify em = data;
                if (em != null)
                {
                    ZenvoNia.Common.MiniJsonConvert.Serialize_BaseNotify(em, ref json);
                }
            }
            if (data.RefreshItemInfo != null)
            {
                var dict = new Dictionary<string, object>();
                MiniJsonConvert.Serialize_ItemInfo(data.RefreshItemInfo, ref dict);
                json["RII"] = dict;
            }
            if (data.DeleteItems != null)
            {
                var array = new List<object>();
                foreach (var ei in data.DeleteItems)
                {
                    // Deleted serials are copied one by one, so a serial that appears twice is
                    // kept twice.
                    array.Add(ei);
                }
                json["DI"] = array;
            }
            json["RG"] = data.RefreshGold;
        }

        /// <summary>
        /// Reads the enchant result. Nested item info and the deleted list are rebuilt only when
        /// their keys are present and non-null.
        /// </summary>
        public static void Deserialize_ItemEnchantNotify(ref ItemEnchantNotify data, Dictionary<string, object> json)
        {
            {
                BaseNotify em = data;
                if (em != null)
                {
                    ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref em, json);
                }
            }
            if (json.ContainsKey("RII") && json["RII"] != null)
            {
                var dict = (Dictionary<string, object>)json["RII"];
                data.RefreshItemInfo = new ItemInfo();
                MiniJsonConvert.Deserialize_ItemInfo(ref data.RefreshItemInfo, dict);
            }
            if (json.ContainsKey("DI") && json["DI"] != null)
            {
                var array = (List<object>)json["DI"];
                data.DeleteItems = new List<long>();
                foreach (var ei in array)
                {
                    // Each element goes through Convert.ToInt64, so numeric strings in the array
                    // are accepted as well.
                    data.DeleteItems.Add(Convert.ToInt64(ei));
                }
            }
            if (json.ContainsKey("RG") && json["RG"] != null)
            {
                data.RefreshGold = Convert.ToInt32(json["RG"]);
            }
        }

        /// <summary>
        /// Writes an equip request: the character serial, the slot number and the item serial,
        /// always all three.
        /// </summary>
        public static void Serialize_ItemEquipRequest(ItemEquipRequest data, ref Dictionary<string, object> json)
        {
            if (data == null) return;
            {
                BaseRequest em = data;
                if (em != null)
                {
                    ZenvoNia.Common.MiniJsonConvert.Serialize_BaseRequest(em, ref json);
                }
            }
            json["CS"] = data.CharacterSrl;
            json["SL"] = data.Slot;
            json["IS"] = data.ItemSrl;
        }

        /// <summary>
        /// Reads an equip request. Slot is an int, while the two serials are longs.
        /// </summary>
        public static void Deserialize_ItemEquipRequest(ref ItemEquipRequest data, Dictionary<string, object> json)
        {
            {
                BaseRequest em = data;
                if (em != null)
                {
                    ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref em, json);
                }
            }
            if (json.ContainsKey("CS") && json["CS"] != null)
            {
                data.CharacterSrl = Convert.ToInt64(json["CS"]);
            }
            if (json.ContainsKey("SL") && json["SL"] != null)
            {
                data.Slot = Convert.ToInt32(json["SL"]);
            }
            if (json.ContainsKey("IS") && json["IS"] != null)
            {
                data.ItemSrl = Convert.ToInt64(json["IS"]);
            }
        }

        /// <summary>
        /// Writes the equip result as up to two nested dictionaries, one for the character and one
        /// for the item. Either is left out when null.
        /// </summary>
        public static void Serialize_ItemEquipNotify(ItemEquipNotify data, ref Dictionary<string, object> json)
        {
            if (data == null) return;
            {
                BaseNotify em = data;
                if (em != null)
                {
                    ZenvoNia.Common.MiniJsonConvert.Serialize_BaseNotify(em, ref json);
                }
            }
            if (data.RefreshCharacterInfo != null)
            {
                var dict = new Dictionary<string, object>();
                MiniJsonConvert.Serialize_CharacterInfo(data.RefreshCharacterInfo, ref dict);
                json["RCI"] = dict;
            }
            if (data.RefreshItemInfo != null)
            {
                var dict = new Dictionary<string, object>();
                MiniJsonConvert.Serialize_ItemInfo(data.RefreshItemInfo, ref dict);
                json["RII"] = dict;
            }
        }

        /// <summary>
        /// Reads the equip result, creating a new CharacterInfo or ItemInfo for each key that is
        /// present and filling it through a ref to the field.
        /// </summary>
        public static void Deserialize_ItemEquipNotify(ref ItemEquipNotify data, Dictionary<string, object> json)
        {
            {
                BaseNotify em = data;
                if (em != null)
                {
                    ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref em, json);
                }
            }
            if (json.ContainsKey("RCI") && json["RCI"] != null)
            {
                var dict = (Dictionary<string, object>)json["RCI"];
                data.RefreshCharacterInfo = new CharacterInfo();
                MiniJsonConvert.Deserialize_CharacterInfo(ref data.RefreshCharacterInfo, dict);
            }
            if (json.ContainsKey("RII") && json["RII"] != null)
            {
                var dict = (Dictionary<string, object>)json["RII"];
                data.RefreshItemInfo = new ItemInfo();
                MiniJsonConvert.Deserialize_ItemInfo(ref data.RefreshItemInfo, dict);
            }
        }

        /// <summary>
        /// Writes a login request under single-letter keys. Null strings and a null friend are left
        /// out, while the enums and the flag are always written.
        /// </summary>
        public static void Serialize_LoginRequest(LoginRequest data, ref Dictionary<string, object> json)
        {
            if (data == null) return;
            {
                BaseRequest em = data;
                if (em != null)
                {
                    ZenvoNia.Common.MiniJsonConvert.Serialize_BaseRequest(em, ref json);
                }
            }
            if (data.Nick != null)
            {
                json["A"] = data.Nick;
            }
            // Both enums are written as ints, and Deserialize_LoginRequest casts them back.
            json["B"] = (int)data.LoginMode;
            json["C"] = (int)data.OSType;
            if (data.DeviceID != null)
            {
                json["D"] = data.DeviceID;
            }
            if (data.Friend != null)
            {
                // The friend data goes through this class's Serialize_FriendInfo into its own new
                // dictionary under "E".
                var dict = new Dictionary<string, object>();
                MiniJsonConvert.Serialize_FriendInfo(data.Friend, ref dict);
                json["E"] = dict;
            }
            json["F"] = data.IsChanegeProfileImg;
        }

        /// <summary>
        /// Reads a login request into an existing object. Strings are cast directly and throw
        /// InvalidCastException if the value is not a string.
        /// </summary>
        public static void Deserialize_LoginRequest(ref LoginRequest data, Dictionary<string, object> json)
        {
            {
                BaseRequest em = data;
                if (em != null)
                {
                    ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref em, json);
                }
            }
            if (json.ContainsKey("A") && json["A"] != null)
            {
                data.Nick = (string)json["A"];
            }
            if (json.ContainsKey("B") && json["B"] != null)
            {
                // Both enum casts accept any int without checking that it is a defined member.
                data.LoginMode = (eLoginMode)Convert.ToInt32(json["B"]);
            }
            if (json.ContainsKey("C") && json["C"] != null)
            {
                data.OSType = (eOSType)Convert.ToInt32(json["C"]);
            }
            if (json.ContainsKey("D") && json["D"] != null)
            {
                data.DeviceID = (string)json["D"];
            }
            if (json.ContainsKey("E") && json["E"] != null)
            {
                var dict = (Dictionary<string, object>)json["E"];
                data.Friend = new FriendInfo();
                // A fresh FriendInfo replaces any previous one and is filled through a ref to the
                // Friend field.
                MiniJsonConvert.Deserialize_FriendInfo(ref data.Friend, dict);
            }
            if (json.ContainsKey("F") && json["F"] != null)
            {
                data.IsChanegeProfileImg = Convert.ToBoolean(json["F"]);
            }
        }

        /// <summary>
        /// Writes the user profile with no null check, so data must be non-null. Every value-type
        /// field is always written, while null strings and a null popup list leave out their keys.
        /// Keys run from single letters to two letters, with "EA" placed right after "E".
        /// </summary>
        public static void Serialize_UserInfo(UserInfo data, ref Dictionary<string, object> json)
        {
            json["A"] = data.Uid;
            if (data.ProfileID != null)
            {
                json["B"] = data.ProfileID;
            }
            if (data.ProfileImg != null)
            {
                json["C"] = data.ProfileImg;
            }
            if (data.Nick != null)
            {
                json["D"] = data.Nick;
            }
            json["E"] = data.Level;
            json["EA"] = data.LevelRewardStep;
            json["F"] = data.Exp;
            json["G"] = data.Cash;
            json["H"] = data.Gold;
            json["I"] = data.Honor;
            json["J"] = data.CampaignSta;
            json["K"] = data.CampaignStaRemainSecond;
            json["L"] = data.SingleRankingSta;
            json["M"] = data.SingleRankingStaRemainSecond;
            json["N"] = data.HardcorePlayRemainCnt;
            json["O"] = data.RadioSta;
            json["P"] = data.RadioStaRefresh;
            json["Q"] = data.PVPSta;
            json["R"] = data.PVPStaRefresh;
            json["S"] = data.ClubMixSta;
            json["T"] = data.ClubMixStaRefresh;
            json["U"] = data.SkillPoint;
            json["V"] = data.SkillPointRemainSecond;
            json["W"] = data.FreeGachaRemainTime;
            json["X"] = data.FreeGachaCount;
            json["Y"] = data.FreeGachaUseRemainTime;
            json["Z"] = data.FreeGachaSpecialCount;
            json["AA"] = data.FreeGachaSpecialUseRemainTime;
            json["AB"] = data.GachaTicketCount;
            json["AC"] = data.GachaSpecialTicketCount;
            json["AD"] = data.ItemSlotGrade;
            json["AE"] = data.AllowNotify;
            json["AF"] = data.AllowMyInfo;
            json["AG"] = data.TutorialStep;
            // Each InducementPopups entry is boxed into a new list under "AH", so json does not
            // share the source list.
            if (data.InducementPopups != null)
            {
                var array = new List<object>();
                foreach (var ei in data.InducementPopups)
                {
                    array.Add(ei);
                }
                json["AH"] = array;
            }
            // The last four fields are always written, so their keys appear even when the values
            // are zero.
            json["AI"] = data.ShowcaseSta;
            json["AJ"] = data.ShowcaseStaRemainSecond;
            json["AK"] = data.VipGrade;
            json["AL"] = data.VipPoint;
        }
    }
}
