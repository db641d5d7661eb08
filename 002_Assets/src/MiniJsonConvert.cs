/*
 * Converts ranking, storage and store request and notify messages to and from Dictionary<string,
 * object> trees keyed by short strings, which is the shape a mini-JSON encoder or decoder works
 * with. Each Serialize_ method shown first writes its base-class fields through
 * ZenvoNia.Common.MiniJsonConvert and then adds its own fields to the caller's dictionary. Each
 * Deserialize_ method shown reads them back in the same order into an existing instance. Nested
 * objects become child dictionaries and collections become List<object>, each built by the
 * Serialize_ or Deserialize_ helper for its element type. The two sides share nothing but the key
 * strings, so a key renamed in one method must be renamed in its counterpart.
 */
using System;
using System.Collections.Generic;

namespace RCommon
{
    public partial class MiniJsonConvert
	{
        #region Battle


        #endregion
        #region Campaign


        #endregion
        #region Chat


        #endregion
        #region Collect


        #endregion
        #region Community


        #endregion
        #region Gacha


        #endregion
        #region Guild


        #endregion
        #region GuildPvp


        #endregion
        #region GuildRaid


        #endregion
        #region Login


        #endregion
        #region Maintenance


        #endregion
        #region Multi


        #endregion
        #region Party


        #endregion
        #region Pvp


        #endregion
        #region Rank
        /// <summary>
        /// If data is null the method returns and leaves json untouched, so the caller's dictionary
        /// may stay empty. json is filled in place; the ref only lets the callee replace the
        /// caller's dictionary, which no line here does.
        /// </summary>
        public static void Serialize_SingleMusicRankTopRequest(SingleMusicRankTopRequest data, ref Dictionary<string, object> json)
        {
            if (null == data) return;

            // The as-cast yields data itself when its type derives from BaseRequest and null
            // otherwise, so base fields are written only for derived types. They go in before the
            // fields below, so any key written below with the same name replaces the base value.
            ZenvoNia.Common.BaseRequest CachedData = (data as ZenvoNia.Common.BaseRequest);
            if (null != CachedData) ZenvoNia.Common.MiniJsonConvert.Serialize_BaseRequest(CachedData, ref json);
            // The enum goes out as its int value and the deserializer casts it back, so both ends
            // must agree on eRankType's numbering.
            json["RT"] = (int)data.RankType;
            // These scalars are written even when they are zero, so every serialized request
            // carries these keys.
            json["RTC"] = data.RankTopCount;
            json["MGK"] = data.MusicGroupKey;
            json["MK"] = data.MusicKey;
        }
        /// <summary>
        /// There is no null check on data. With a null instance the as-cast gives null, the base
        /// step is skipped, and the first field assignment throws NullReferenceException, so
        /// callers must pass an existing object to fill.
        /// </summary>
        public static void Deserialize_SingleMusicRankTopRequest(ref SingleMusicRankTopRequest data, Dictionary<string, object> json)
        {
            // CachedData is a second reference to the same object. Any field the base deserializer
            // sets through it lands on data, but reassigning the ref parameter would change only
            // this local.
            ZenvoNia.Common.BaseRequest CachedData = (data as ZenvoNia.Common.BaseRequest);
            if (null != CachedData) ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref CachedData, json);
            // A key that is missing or maps to null keeps the field's current value, so a partial
            // dictionary updates only what it carries. Convert.ToInt32 accepts whatever numeric
            // type the parser produced: a double is rounded to even (2.5 becomes 2), and a value
            // outside int range throws OverflowException. The enum cast does not check that the
            // number is a defined eRankType member.
            if (json.ContainsKey("RT") && null != json["RT"]) data.RankType = (eRankType)(System.Convert.ToInt32(json["RT"]));
            if (json.ContainsKey("RTC") && null != json["RTC"]) data.RankTopCount = System.Convert.ToInt32(json["RTC"]);
            if (json.ContainsKey("MGK") && null != json["MGK"]) data.MusicGroupKey = System.Convert.ToInt32(json["MGK"]);
            if (json.ContainsKey("MK") && null != json["MK"]) data.MusicKey = System.Convert.ToInt32(json["MK"]);
        }

        /// <summary>
        /// Writes the rank type, and writes the leaderboard entries under LB only when Leaderboard
        /// is non-null.
        /// </summary>
        public static void Serialize_SingleMusicRankTopNotify(SingleMusicRankTopNotify data, ref Dictionary<string, object> json)
        {
            if (null == data) return;

            ZenvoNia.Common.BaseNotify CachedData = (data as ZenvoNia.Common.BaseNotify);
            if (null != CachedData) ZenvoNia.Common.MiniJsonConvert.Serialize_BaseNotify(CachedData, ref json);
            json["RT"] = (int)data.RankType;
            // A null Leaderboard leaves LB out entirely, which the deserializer treats as "keep
            // the current list"; an empty list still writes LB as an empty list.
            if (null != data.Leaderboard) {
                List<object> Cached_Leaderboard = new List<object>();
                foreach (var item in data.Leaderboard) {
                    // Null entries are dropped rather than written as null, so the output can be
                    // shorter than the source: [a, null, b] becomes two dictionaries, and later
                    // indexes shift down.
                    if (null != item) {
                        // Each entry gets a fresh dictionary for Serialize_RankInfo to fill, so no
                        // two entries share a dictionary.
                        Dictionary<string, object> Cached_item = new Dictionary<string, object>();
                        Serialize_RankInfo(item, ref Cached_item);
                        Cached_Leaderboard.Add(Cached_item);
                    }
                }
                json["LB"] = Cached_Leaderboard;
            }
        }
        public static void Deserialize_SingleMusicRankTopNotify(ref SingleMusicRankTopNotify data, Dictionary<string, object> json)
        {
            ZenvoNia.Common.BaseNotify CachedData = (data as ZenvoNia.Common.BaseNotify);
            if (null != CachedData) ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref CachedData, json);
            if (json.ContainsKey("RT") && null != json["RT"]) data.RankType = (eRankType)(System.Convert.ToInt32(json["RT"]));
            if (json.ContainsKey("LB") && null != json["LB"]) {
                // The value under LB must be a List<object>; any other type throws
                // InvalidCastException here.
                List<object> Cached_Leaderboard = (List<object>)json["LB"];
                // A new list replaces whatever Leaderboard held, so entries are never appended to
                // an old list.
                data.Leaderboard = new List<RankInfo>();
                foreach (var item in Cached_Leaderboard) {
                    // A null element casts to null and is skipped by the check below, while a
                    // non-dictionary element throws InvalidCastException.
                    Dictionary<string, object> Cached_item = (Dictionary<string, object>)item;
                    if (null != Cached_item) {
                        // A fresh RankInfo for each element, filled in place by
                        // Deserialize_RankInfo, keeps the entries independent of one another.
                        RankInfo Cached_item2 = new RankInfo();
                        Deserialize_RankInfo(ref Cached_item2, Cached_item);
                        data.Leaderboard.Add(Cached_item2);
                    }
                }
            }
        }

        /// <summary>
        /// This request adds no fields to its base, so the output holds only what
        /// Serialize_BaseRequest writes, or nothing when data does not derive from BaseRequest.
        /// </summary>
        public static void Serialize_SinglePointRankRequest(SinglePointRankRequest data, ref Dictionary<string, object> json)
        {
            if (null == data) return;

            ZenvoNia.Common.BaseRequest CachedData = (data as ZenvoNia.Common.BaseRequest);
            if (null != CachedData) ZenvoNia.Common.MiniJsonConvert.Serialize_BaseRequest(CachedData, ref json);
        }
        /// <summary>
        /// Mirrors the serializer: only base fields are read, and this method ignores any other
        /// keys in json.
        /// </summary>
        public static void Deserialize_SinglePointRankRequest(ref SinglePointRankRequest data, Dictionary<string, object> json)
        {
            ZenvoNia.Common.BaseRequest CachedData = (data as ZenvoNia.Common.BaseRequest);
            if (null != CachedData) ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref CachedData, json);
        }

        /// <summary>
        /// Writes up to three optional parts, each only when it is non-null: the player's own rank
        /// under MPR, and two leaderboards under PL and PLF.
        /// </summary>
        public static void Serialize_SinglePointRankNotify(SinglePointRankNotify data, ref Dictionary<string, object> json)
        {
            if (null == data) return;

            ZenvoNia.Common.BaseNotify CachedData = (data as ZenvoNia.Common.BaseNotify);
            if (null != CachedData) ZenvoNia.Common.MiniJsonConvert.Serialize_BaseNotify(CachedData, ref json);
            // MPR holds a single nested dictionary, not a list. Leaving it out when MyPointRank is
            // null lets the reader keep its current value.
            if (null != data.MyPointRank) {
                Dictionary<string, object> Cached_MyPointRank = new Dictionary<string, object>();
                Serialize_RankInfo(data.MyPointRank, ref Cached_MyPointRank);
                json["MPR"] = Cached_MyPointRank;
            }
            if (null != data.PointLeaderboard) {
                List<object> Cached_PointLeaderboard = new List<object>();
                // PL and PLF are built by separate loops into separate lists, with null entries
                // dropped the same way in each.
                foreach (var item in data.PointLeaderboard) {
                    if (null != item) {
                        Dictionary<string, object> Cached_item = new Dictionary<string, object>();
                        Serialize_RankInfo(item, ref Cached_item);
                        Cached_PointLeaderboard.Add(Cached_item);
                    }
                }
                json["PL"] = Cached_PointLeaderboard;
            }
            if (null != data.PointLeaderboardFriend) {
                List<object> Cached_PointLeaderboardFriend = new List<object>();
                foreach (var item in data.PointLeaderboardFriend) {
                    if (null != item) {
                        Dictionary<string, object> Cached_item = new Dictionary<string, object>();
                        Serialize_RankInfo(item, ref Cached_item);
                        Cached_PointLeaderboardFriend.Add(Cached_item);
                    }
                }
                json["PLF"] = Cached_PointLeaderboardFriend;
            }
        }
        public static void Deserialize_SinglePointRankNotify(ref SinglePointRankNotify data, Dictionary<string, object> json)
        {
            ZenvoNia.Common.BaseNotify CachedData = (data as ZenvoNia.Common.BaseNotify);
            if (null != CachedData) ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref CachedData, json);
            if (json.ContainsKey("MPR") && null != json["MPR"]) {
                // MPR must hold a dictionary; a list or a scalar there throws
                // InvalidCastException.
                Dictionary<string, object> Cached_MyPointRank = (Dictionary<string, object>)json["MPR"];
                // A fresh RankInfo is assigned before the call because Deserialize_RankInfo fills
                // an existing instance through the ref rather than building one. Passing
                // data.MyPointRank by ref also means MyPointRank is a field, since a property
                // cannot be passed by ref.
                data.MyPointRank = new RankInfo();
                Deserialize_RankInfo(ref data.MyPointRank, Cached_MyPointRank);
            }
            // PL and PLF are read independently, so a dictionary carrying only one of them
            // replaces that list and leaves the other as it was.
            if (json.ContainsKey("PL") && null != json["PL"]) {
                List<object> Cached_PointLeaderboard = (List<object>)json["PL"];
                data.PointLeaderboard = new List<RankInfo>();
                foreach (var item in Cached_PointLeaderboard) {
                    Dictionary<string, object> Cached_item = (Dictionary<string, object>)item;
                    if (null != Cached_item) {
                        RankInfo Cached_item2 = new RankInfo();
                        Deserialize_RankInfo(ref Cached_item2, Cached_item);
                        data.PointLeaderboard.Add(Cached_item2);
                    }
                }
            }
            if (json.ContainsKey("PLF") && null != json["PLF"]) {
                List<object> Cached_PointLeaderboardFriend = (List<object>)json["PLF"];
                data.PointLeaderboardFriend = new List<RankInfo>();
                foreach (var item in Cached_PointLeaderboardFriend) {
                    Dictionary<string, object> Cached_item = (Dictionary<string, object>)item;
                    if (null != Cached_item) {
                        RankInfo Cached_item2 = new RankInfo();
                        Deserialize_RankInfo(ref Cached_item2, Cached_item);
                        data.PointLeaderboardFriend.Add(Cached_item2);
                    }
                }
            }
        }

        /// <summary>
        /// Like the point-rank request, this request adds nothing to the base fields.
        /// </summary>
        public static void Serialize_SingleScoreRankRequest(SingleScoreRankRequest data, ref Dictionary<string, object> json)
        {
            if (null == data) return;

            ZenvoNia.Common.BaseRequest CachedData = (data as ZenvoNia.Common.BaseRequest);
            if (null != CachedData) ZenvoNia.Common.MiniJsonConvert.Serialize_BaseRequest(CachedData, ref json);
        }
        public static void Deserialize_SingleScoreRankRequest(ref SingleScoreRankRequest data, Dictionary<string, object> json)
        {
            ZenvoNia.Common.BaseRequest CachedData = (data as ZenvoNia.Common.BaseRequest);
            // Only the base deserializer runs, so any non-base keys in json are ignored.
            if (null != CachedData) ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref CachedData, json);        
        }

        /// <summary>
        /// Writes the player's own score history under MSH and own rank under MSR as single nested
        /// dictionaries, and two leaderboards under SL and SLF as lists. Each part is written only
        /// when it is non-null.
        /// </summary>
        public static void Serialize_SingleScoreRankNotify(SingleScoreRankNotify data, ref Dictionary<string, object> json)
        {
            if (null == data) return;

            ZenvoNia.Common.BaseNotify CachedData = (data as ZenvoNia.Common.BaseNotify);
            if (null != CachedData) ZenvoNia.Common.MiniJsonConvert.Serialize_BaseNotify(CachedData, ref json);
            if (null != data.MyScoreHistory) {
                Dictionary<string, object> Cached_MyScoreHistory = new Dictionary<string, object>();
                // MyScoreHistory goes through Serialize_SingleHistInfo, not Serialize_RankInfo, so
                // the reader must pair MSH with Deserialize_SingleHistInfo.
                Serialize_SingleHistInfo(data.MyScoreHistory, ref Cached_MyScoreHistory);
                json["MSH"] = Cached_MyScoreHistory;
            }
            if (null != data.MyScoreRank) {
                Dictionary<string, object> Cached_MyScoreRank = new Dictionary<string, object>();
                Serialize_RankInfo(data.MyScoreRank, ref Cached_MyScoreRank);
                json["MSR"] = Cached_MyScoreRank;
            }
            // SL and SLF use the same null-dropping loop as the other leaderboards: [a, null]
            // becomes a one-element list.
            if (null != data.ScoreLeaderboard) {
                List<object> Cached_ScoreLeaderboard = new List<object>();
                foreach (var item in data.ScoreLeaderboard) {
                    if (null != item) {
                        Dictionary<string, object> Cached_item = new Dictionary<string, object>();
                        Serialize_RankInfo(item, ref Cached_item);
                        Cached_ScoreLeaderboard.Add(Cached_item);
                    }
                }
                json["SL"] = Cached_ScoreLeaderboard;
            }
            if (null != data.ScoreLeaderboardFriend) {
                List<object> Cached_ScoreLeaderboardFriend = new List<object>();
                foreach (var item in data.ScoreLeaderboardFriend) {
                    if (null != item) {
                        Dictionary<string, object> Cached_item = new Dictionary<string, object>();
                        Serialize_RankInfo(item, ref Cached_item);
                        Cached_ScoreLeaderboardFriend.Add(Cached_item);
                    }
                }
                json["SLF"] = Cached_ScoreLeaderboardFriend;
            }
        }
        public static void Deserialize_SingleScoreRankNotify(ref SingleScoreRankNotify data, Dictionary<string, object> json)
        {
            ZenvoNia.Common.BaseNotify CachedData = (data as ZenvoNia.Common.BaseNotify);
            if (null != CachedData) ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref CachedData, json);
            // The four parts are independent. Each key that is present replaces its field with a
            // newly built object or list, and each missing key leaves that field unchanged.
            if (json.ContainsKey("MSH") && null != json["MSH"]) {
                Dictionary<string, object> Cached_MyScoreHistory = (Dictionary<string, object>)json["MSH"];
                // The new SingleHistInfo is assigned before the call, so
                // Deserialize_SingleHistInfo fills the object that ends up in the field.
                data.MyScoreHistory = new SingleHistInfo();
                Deserialize_SingleHistInfo(ref data.MyScoreHistory, Cached_MyScoreHistory);
            }
            if (json.ContainsKey("MSR") && null != json["MSR"]) {
                Dictionary<string, object> Cached_MyScoreRank = (Dictionary<string, object>)json["MSR"];
                data.MyScoreRank = new RankInfo();
                Deserialize_RankInfo(ref data.MyScoreRank, Cached_MyScoreRank);
            }
            if (json.ContainsKey("SL") && null != json["SL"]) {
                List<object> Cached_ScoreLeaderboard = (List<object>)json["SL"];
                data.ScoreLeaderboard = new List<RankInfo>();
                foreach (var item in Cached_ScoreLeaderboard) {
                    Dictionary<string, object> Cached_item = (Dictionary<string, object>)item;
                    if (null != Cached_item) {
                        RankInfo Cached_item2 = new RankInfo();
                        Deserialize_RankInfo(ref Cached_item2, Cached_item);
                        data.ScoreLeaderboard.Add(Cached_item2);
                    }
                }
            }
            // SLF elements must be dictionaries or null; null elements are skipped, so the rebuilt
            // list can be shorter than the one in json.
            if (json.ContainsKey("SLF") && null != json["SLF"]) {
                List<object> Cached_ScoreLeaderboardFriend = (List<object>)json["SLF"];
                data.ScoreLeaderboardFriend = new List<RankInfo>();
                foreach (var item in Cached_ScoreLeaderboardFriend) {
                    Dictionary<string, object> Cached_item = (Dictionary<string, object>)item;
                    if (null != Cached_item) {
                        RankInfo Cached_item2 = new RankInfo();
                        Deserialize_RankInfo(ref Cached_item2, Cached_item);
                        data.ScoreLeaderboardFriend.Add(Cached_item2);
                    }
                }
            }
        }

        #endregion
        #region Storage
        /// <summary>
        /// Writes the receive type and the gift serial. Here RT names ReciveType, not a rank type;
        /// a key's meaning holds only within one message type.
        /// </summary>
        public static void Serialize_StorageReceiveRequest(StorageReceiveRequest data, ref Dictionary<string, object> json)
        {
            if (null == data) return;

            ZenvoNia.Common.BaseRequest CachedData = (data as ZenvoNia.Common.BaseRequest);
            if (null != CachedData) ZenvoNia.Common.MiniJsonConvert.Serialize_BaseRequest(CachedData, ref json);
            json["RT"] = (int)data.ReciveType;
            // GiftSrl is written as is and read back with Convert.ToInt64, so serials beyond int
            // range survive the round trip.
            json["GS"] = data.GiftSrl;
        }
        public static void Deserialize_StorageReceiveRequest(ref StorageReceiveRequest data, Dictionary<string, object> json)
        {
            ZenvoNia.Common.BaseRequest CachedData = (data as ZenvoNia.Common.BaseRequest);
            if (null != CachedData) ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref CachedData, json);
            // The int is cast to eGiftReciveType without checking that it names a defined member.
            if (json.ContainsKey("RT") && null != json["RT"]) data.ReciveType = (eGiftReciveType)(System.Convert.ToInt32(json["RT"]));
            // ToInt64 rather than ToInt32: a serial such as 3000000000 would overflow an int but
            // converts here.
            if (json.ContainsKey("GS") && null != json["GS"]) data.GiftSrl = System.Convert.ToInt64(json["GS"]);
        }

        /// <summary>
        /// Keys A to O follow the order of the fields. The lists and the once-item object are
        /// written only when non-null, but the counters under C to J and N, O are written whenever
        /// data is non-null.
        /// </summary>
        public static void Serialize_StorageReceiveNotify(StorageReceiveNotify data, ref Dictionary<string, object> json)
        {
            if (null == data) return;

            ZenvoNia.Common.BaseNotify CachedData = (data as ZenvoNia.Common.BaseNotify);
            if (null != CachedData) ZenvoNia.Common.MiniJsonConvert.Serialize_BaseNotify(CachedData, ref json);
            // A holds gift entries built by Serialize_GiftInfo, and B holds rewards built by
            // Serialize_GiftItemReward; null entries are skipped in both.
            if (null != data.RefreshGiftInfos) {
                List<object> Cached_RefreshGiftInfos = new List<object>();
                foreach (var item in data.RefreshGiftInfos) {
                    if (null != item) {
                        Dictionary<string, object> Cached_item = new Dictionary<string, object>();
                        Serialize_GiftInfo(item, ref Cached_item);
                        Cached_RefreshGiftInfos.Add(Cached_item);
                    }
                }
                json["A"] = Cached_RefreshGiftInfos;
            }
            if (null != data.Rewards) {
                List<object> Cached_Rewards = new List<object>();
                foreach (var item in data.Rewards) {
                    if (null != item) {
                        Dictionary<string, object> Cached_item = new Dictionary<string, object>();
                        Serialize_GiftItemReward(item, ref Cached_item);
                        Cached_Rewards.Add(Cached_item);
                    }
                }
                json["B"] = Cached_Rewards;
            }
            // Counters are written even when zero, so a reader sees zero as a real value rather
            // than "unchanged".
            json["C"] = data.RefreshGiftCount;
            json["D"] = data.RefreshGold;
            json["E"] = data.RefreshCash;
            json["F"] = data.RefreshHonor;
            json["G"] = data.RefreshCampaignSta;
            json["H"] = data.RefreshCampaignStaRemainSecond;
            json["I"] = data.RefreshSingleRankingSta;
            json["J"] = data.RefreshSingleRankingStaRemainSecond;
            // K and L hold character and item lists, built with the same null-dropping loop as A
            // and B.
            if (null != data.RefreshCharacters) {
                List<object> Cached_RefreshCharacters = new List<object>();
                foreach (var item in data.RefreshCharacters) {
                    if (null != item) {
                        Dictionary<string, object> Cached_item = new Dictionary<string, object>();
                        Serialize_CharacterInfo(item, ref Cached_item);
                        Cached_RefreshCharacters.Add(Cached_item);
                    }
                }
                json["K"] = Cached_RefreshCharacters;
            }
            if (null != data.RefreshItems) {
                List<object> Cached_RefreshItems = new List<object>();
                foreach (var item in data.RefreshItems) {
                    if (null != item) {
                        Dictionary<string, object> Cached_item = new Dictionary<string, object>();
                        Serialize_ItemInfo(item, ref Cached_item);
                        Cached_RefreshItems.Add(Cached_item);
                    }
                }
                json["L"] = Cached_RefreshItems;
            }
            // M is a single nested object, left out when RefreshOnceItemInfo is null.
            if (null != data.RefreshOnceItemInfo) {
                Dictionary<string, object> Cached_RefreshOnceItemInfo = new Dictionary<string, object>();
                Serialize_OnceItemInfo(data.RefreshOnceItemInfo, ref Cached_RefreshOnceItemInfo);
                json["M"] = Cached_RefreshOnceItemInfo;
            }
            json["N"] = data.RefreshGachaTicket;
            json["O"] = data.RefreshGachaSpecialTicket;
        }
        /// <summary>
        /// Reads keys A to O in the order the serializer wrote them. Every key is optional here,
        /// and a missing or null key keeps the field's existing value.
        /// </summary>
        public static void Deserialize_StorageReceiveNotify(ref StorageReceiveNotify data, Dictionary<string, object> json)
        {
            ZenvoNia.Common.BaseNotify CachedData = (data as ZenvoNia.Common.BaseNotify);
            if (null != CachedData) ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref CachedData, json);
            if (json.ContainsKey("A") && null != json["A"]) {
                // A and B must hold a List<object> whose elements are dictionaries or null; any
                // other shape throws InvalidCastException.
                List<object> Cached_RefreshGiftInfos = (List<object>)json["A"];
                data.RefreshGiftInfos = new List<GiftInfo>();
                foreach (var item in Cached_RefreshGiftInfos) {
                    Dictionary<string, object> Cached_item = (Dictionary<string, object>)item;
                    if (null != Cached_item) {
                        GiftInfo Cached_item2 = new GiftInfo();
                        Deserialize_GiftInfo(ref Cached_item2, Cached_item);
                        data.RefreshGiftInfos.Add(Cached_item2);
                    }
                }
            }
            if (json.ContainsKey("B") && null != json["B"]) {
                List<object> Cached_Rewards = (List<object>)json["B"];
                data.Rewards = new List<GiftItemReward>();
                foreach (var item in Cached_Rewards) {
                    Dictionary<string, object> Cached_item = (Dictionary<string, object>)item;
                    if (null != Cached_item) {
                        GiftItemReward Cached_item2 = new GiftItemReward();
                        Deserialize_GiftItemReward(ref Cached_item2, Cached_item);
                        data.Rewards.Add(Cached_item2);
                    }
                }
            }
            // Counters C to J are read as int: a value outside int range throws OverflowException,
            // and a double is rounded to even.
            if (json.ContainsKey("C") && null != json["C"]) data.RefreshGiftCount = System.Convert.ToInt32(json["C"]);
            if (json.ContainsKey("D") && null != json["D"]) data.RefreshGold = System.Convert.ToInt32(json["D"]);
            if (json.ContainsKey("E") && null != json["E"]) data.RefreshCash = System.Convert.ToInt32(json["E"]);
            if (json.ContainsKey("F") && null != json["F"]) data.RefreshHonor = System.Convert.ToInt32(json["F"]);
            if (json.ContainsKey("G") && null != json["G"]) data.RefreshCampaignSta = System.Convert.ToInt32(json["G"]);
            if (json.ContainsKey("H") && null != json["H"]) data.RefreshCampaignStaRemainSecond = System.Convert.ToInt32(json["H"]);
            if (json.ContainsKey("I") && null != json["I"]) data.RefreshSingleRankingSta = System.Convert.ToInt32(json["I"]);
            if (json.ContainsKey("J") && null != json["J"]) data.RefreshSingleRankingStaRemainSecond = System.Convert.ToInt32(json["J"]);
            // K and L are rebuilt as new lists, so the old character and item lists are replaced,
            // not merged.
            if (json.ContainsKey("K") && null != json["K"]) {
                List<object> Cached_RefreshCharacters = (List<object>)json["K"];
                data.RefreshCharacters = new List<CharacterInfo>();
                foreach (var item in Cached_RefreshCharacters) {
                    Dictionary<string, object> Cached_item = (Dictionary<string, object>)item;
                    if (null != Cached_item) {
                        CharacterInfo Cached_item2 = new CharacterInfo();
                        Deserialize_CharacterInfo(ref Cached_item2, Cached_item);
                        data.RefreshCharacters.Add(Cached_item2);
                    }
                }
            }
            if (json.ContainsKey("L") && null != json["L"]) {
                List<object> Cached_RefreshItems = (List<object>)json["L"];
                data.RefreshItems = new List<ItemInfo>();
                foreach (var item in Cached_RefreshItems) {
                    Dictionary<string, object> Cached_item = (Dictionary<string, object>)item;
                    if (null != Cached_item) {
                        ItemInfo Cached_item2 = new ItemInfo();
                        Deserialize_ItemInfo(ref Cached_item2, Cached_item);
                        data.RefreshItems.Add(Cached_item2);
                    }
                }
            }
            if (json.ContainsKey("M") && null != json["M"]) {
                Dictionary<string, object> Cached_RefreshOnceItemInfo = (Dictionary<string, object>)json["M"];
                // RefreshOnceItemInfo is replaced with a fresh instance before it is filled, so
                // fields missing from M end at OnceItemInfo's defaults, not at the old object's
                // values.
                data.RefreshOnceItemInfo = new OnceItemInfo();
                Deserialize_OnceItemInfo(ref data.RefreshOnceItemInfo, Cached_RefreshOnceItemInfo);
            }
            // N and O follow the same int rules as the other counters.
            if (json.ContainsKey("N") && null != json["N"]) data.RefreshGachaTicket = System.Convert.ToInt32(json["N"]);
            if (json.ContainsKey("O") && null != json["O"]) data.RefreshGachaSpecialTicket = System.Convert.ToInt32(json["O"]);
        }

        /// <summary>
        /// Writes the market type as an int and up to three strings. Each string is added only when
        /// non-null, so a null token leaves its key out rather than writing null.
        /// </summary>
        public static void Serialize_StoreMoneyBuyEndRequest(StoreMoneyBuyEndRequest data, ref Dictionary<string, object> json)
        {
            if (null == data) return;

            ZenvoNia.Common.BaseRequest CachedData = (data as ZenvoNia.Common.BaseRequest);
            if (null != CachedData) ZenvoNia.Common.MiniJsonConvert.Serialize_BaseRequest(CachedData, ref json);
            json["A"] = (int)data.MarketType;
            if (null != data.PurchaseToken) json["B"] = data.PurchaseToken;
            if (null != data.receiptSignature) json["C"] = data.receiptSignature;
            if (null != data.originalJson) json["D"] = data.originalJson;
        }
        public static void Deserialize_StoreMoneyBuyEndRequest(ref StoreMoneyBuyEndRequest data, Dictionary<string, object> json)
        {
            ZenvoNia.Common.BaseRequest CachedData = (data as ZenvoNia.Common.BaseRequest);
            if (null != CachedData) ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref CachedData, json);
            // The int is cast to eMarketType without checking that it names a defined member.
            if (json.ContainsKey("A") && null != json["A"]) data.MarketType = (eMarketType)(System.Convert.ToInt32(json["A"]));
            // The plain cast requires a string, so a number or nested value under B, C or D throws
            // InvalidCastException. An empty string is kept as given.
            if (json.ContainsKey("B") && null != json["B"]) data.PurchaseToken = (System.String)json["B"];
            if (json.ContainsKey("C") && null != json["C"]) data.receiptSignature = (System.String)json["C"];
            if (json.ContainsKey("D") && null != json["D"]) data.originalJson = (System.String)json["D"];
        }

        /// <summary>
        /// Keys A to V follow the order of the fields. Lists A, P, Q, T and U and the bought lists
        /// R and S are written only when non-null, while counters B to O and V are written whenever
        /// data is non-null.
        /// </summary>
        public static void Serialize_StoreMoneyBuyEndNotify(StoreMoneyBuyEndNotify data, ref Dictionary<string, object> json)
        {
            if (null == data) return;

            ZenvoNia.Common.BaseNotify CachedData = (data as ZenvoNia.Common.BaseNotify);
            if (null != CachedData) ZenvoNia.Common.MiniJsonConvert.Serialize_BaseNotify(CachedData, ref json);
            if (null != data.Rewards) {
                List<object> Cached_Rewards = new List<object>();
                foreach (var item in data.Rewards) {
                    if (null != item) {
                        Dictionary<string, object> Cached_item = new Dictionary<string, object>();
                        // Rewards here go through Serialize_StoreItemInfo, not
                        // Serialize_GiftItemReward as in the storage notify.
                        Serialize_StoreItemInfo(item, ref Cached_item);
                        Cached_Rewards.Add(Cached_item);
                    }
                }
                json["A"] = Cached_Rewards;
            }
            // Counters B to H are written even when zero, so every notify carries them.
            json["B"] = data.RefreshGold;
            json["C"] = data.RefreshCash;
            json["D"] = data.RefreshHonor;
            json["E"] = data.RefreshCampaignSta;
            json["F"] = data.RefreshCampaignStaRemainSecond;
            json["G"] = data.RefreshSingleRankingSta;
            json["H"] = data.RefreshSingleRankingStaRemainSecond;
            json["I"] = data.RereshFreeGachaRemain;
            json["J"] = data.RereshFreeGachaCount;
            json["K"] = data.RereshFreeGachaUseRemain;
            json["L"] = data.RereshFreeGachaSpecialCount;
            json["M"] = data.RereshFreeGachaSpecialUseRemain;
            json["N"] = data.GachaTicketCount;
            json["O"] = data.GachaSpecialTicketCount;
            if (null != data.RefreshCharacters) {
                List<object> Cached_RefreshCharacters = new List<object>();
                foreach (var item in data.RefreshCharacters) {
                    if (null != item) {
                        Dictionary<string, object> Cached_item = new Dictionary<string, object>();
                        Serialize_CharacterInfo(item, ref Cached_item);
                        Cached_RefreshCharacters.Add(Cached_item);
                    }
                }
                json["P"] = Cached_RefreshCharacters;
            }
            if (null != data.RefreshItems) {
                List<object> Cached_RefreshItems = new List<object>();
                foreach (var item in data.RefreshItems) {
                    if (null != item) {
                        Dictionary<string, object> Cached_item = new Dictionary<string, object>();
                        Serialize_ItemInfo(item, ref Cached_item);
                        Cached_RefreshItems.Add(Cached_item);
                    }
                }
                json["Q"] = Cached_RefreshItems;
            }
            // R and S copy each element unchanged, with no nested serializer and no null check, so
            // value-type elements are boxed and any null element is kept rather than dropped.
            if (null != data.RefreshHonorBoughts) {
                List<object> Cached_RefreshHonorBoughts = new List<object>();
                foreach (var item in data.RefreshHonorBoughts) {
                    Cached_RefreshHonorBoughts.Add(item);
                }
                json["R"] = Cached_RefreshHonorBoughts;
            }
            if (null != data.RefreshEventBoughts) {
                List<object> Cached_RefreshEventBoughts = new List<object>();
                foreach (var item in data.RefreshEventBoughts) {
                    Cached_RefreshEventBoughts.Add(item);
                }
                json["S"] = Cached_RefreshEventBoughts;
            }
            // T holds store music entries built by Serialize_StoreMusicInfo, with null entries
            // dropped.
            if (null != data.RefreshStoreMusics) {
                List<object> Cached_RefreshStoreMusics = new List<object>();
                foreach (var item in data.RefreshStoreMusics) {
                    if (null != item) {
                        Dictionary<string, object> Cached_item = new Dictionary<string, object>();
                        Serialize_StoreMusicInfo(item, ref Cached_item);
                        Cached_RefreshStoreMusics.Add(Cached_item);
                    }
                }
                json["T"] = Cached_RefreshStoreMusics;
            }
            // U holds store periods built by Serialize_StorePeriodInfo, with null entries dropped
            // as in the other object lists.
            if (null != data.RefreshStorePeriods) {
                List<object> Cached_RefreshStorePeriods = new List<object>();
                foreach (var item in data.RefreshStorePeriods) {
                    if (null != item) {
                        Dictionary<string, object> Cached_item = new Dictionary<string, object>();
                        Serialize_StorePeriodInfo(item, ref Cached_item);
                        Cached_RefreshStorePeriods.Add(Cached_item);
                    }
                }
                json["U"] = Cached_RefreshStorePeriods;
            }
            // V is written last and, like the other counters, is present even when zero.
            json["V"] = data.RefreshVipPoint;
        }


        #endregion
        #region Timeattack


        #endregion
        #region User
        #endregion
        #region Others

        #endregion
    }
}
