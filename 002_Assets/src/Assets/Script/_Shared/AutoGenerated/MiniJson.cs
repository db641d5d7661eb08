/*
 * Converts store purchase, gift and campaign-bonus messages to and from nested Dictionary<string,
 * object> and List<object> trees keyed by short strings. Each message serializer first lets the
 * shared base converter write the BaseRequest or BaseNotify fields into the same dictionary, then
 * adds its own keys, building child dictionaries through the per-type helpers such as
 * Serialize_GiftInfo. Each deserializer follows the same order: base fields first, then only the
 * keys that are present and non-null, so absent keys leave the target's fields as they were. Keys
 * are scoped to one dictionary, so "B" or "RC" mean different things in different messages, and
 * each Serialize and Deserialize pair must use the same keys.
 */
using System.Collections.Generic;
using ZenvoNia.Common;

namespace RCommon {
    public partial class MiniJsonConvert {
        /// <summary>
        /// Fills an existing StoreMoneyBuyEndNotify from a parsed tree: base fields, then list "A"
        /// of StoreItemInfo, the int counters "B" to "O" and "V", lists "P" and "Q" of characters
        /// and items, int lists "R" and "S", and lists "T" and "U" of music and period entries.
        /// </summary>
        public static void Deserialize_StoreMoneyBuyEndNotify(ref StoreMoneyBuyEndNotify data, Dictionary<string, object> json) {
            // The base converter gets this separate variable by ref, so reassigning its parameter
            // would not reach data; only changes made to the shared object carry over.
            BaseNotify baseNotify = data;
            // A null data only skips this base step; any key handled below then dereferences data
            // and throws, so callers must pass an allocated object.
            if (baseNotify != null) ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref baseNotify, json);
            if (json.ContainsKey("A") && json["A"] != null) {
                // The cast throws InvalidCastException if the value under "A" is anything other
                // than a List<object>, for example a single dictionary.
                List<object> jsonList = (List<object>)json["A"];
                // The list is replaced, not appended to, so the result holds only the entries of
                // this message; when "A" is absent the old Rewards list stays as it was.
                data.Rewards = new List<StoreItemInfo>();
                foreach (object jsonObject in jsonList) {
                    // A non-dictionary element makes this cast throw; a null element casts to null
                    // and is skipped by the check below, so [x, null, y] yields two rewards.
                    Dictionary<string, object> _json_ = (Dictionary<string, object>)jsonObject;
                    if (_json_ != null) {
                        StoreItemInfo temp = new StoreItemInfo();
                        Deserialize_StoreItemInfo(ref temp, _json_);
                        data.Rewards.Add(temp);
                    }
                }
            }
            // Convert.ToInt32 takes whatever numeric type the parser produced: a long 1200 becomes
            // 1200, a double 2.5 rounds to even and gives 2, and a value outside the int range
            // throws OverflowException.
            if (json.ContainsKey("B") && json["B"] != null) data.RefreshGold = System.Convert.ToInt32(json["B"]);
            if (json.ContainsKey("C") && json["C"] != null) data.RefreshCash = System.Convert.ToInt32(json["C"]);
            if (json.ContainsKey("D") && json["D"] != null) data.RefreshHonor = System.Convert.ToInt32(json["D"]);
            if (json.ContainsKey("E") && json["E"] != null) data.RefreshCampaignSta = System.Convert.ToInt32(json["E"]);
            if (json.ContainsKey("F") && json["F"] != null) data.RefreshCampaignStaRemainSecond = System.Convert.ToInt32(json["F"]);
            if (json.ContainsKey("G") && json["G"] != null) data.RefreshSingleRankingSta = System.Convert.ToInt32(json["G"]);
            if (json.ContainsKey("H") && json["H"] != null) data.RefreshSingleRankingStaRemainSecond = System.Convert.ToInt32(json["H"]);
            if (json.ContainsKey("I") && json["I"] != null) data.RereshFreeGachaRemain = System.Convert.ToInt32(json["I"]);
            if (json.ContainsKey("J") && json["J"] != null) data.RereshFreeGachaCount = System.Convert.ToInt32(json["J"]);
            if (json.ContainsKey("K") && json["K"] != null) data.RereshFreeGachaUseRemain = System.Convert.ToInt32(json["K"]);
            if (json.ContainsKey("L") && json["L"] != null) data.RereshFreeGachaSpecialCount = System.Convert.ToInt32(json["L"]);
            if (json.ContainsKey("M") && json["M"] != null) data.RereshFreeGachaSpecialUseRemain = System.Convert.ToInt32(json["M"]);
            if (json.ContainsKey("N") && json["N"] != null) data.GachaTicketCount = System.Convert.ToInt32(json["N"]);
            if (json.ContainsKey("O") && json["O"] != null) data.GachaSpecialTicketCount = System.Convert.ToInt32(json["O"]);
            // Same replace-and-fill pattern as "A", now for the refreshed CharacterInfo entries.
            if (json.ContainsKey("P") && json["P"] != null) {
                List<object> jsonList = (List<object>)json["P"];
                data.RefreshCharacters = new List<CharacterInfo>();
                foreach (object jsonObject in jsonList) {
                    Dictionary<string, object> _json_ = (Dictionary<string, object>)jsonObject;
                    if (_json_ != null) {
                        CharacterInfo temp = new CharacterInfo();
                        Deserialize_CharacterInfo(ref temp, _json_);
                        data.RefreshCharacters.Add(temp);
                    }
                }
            }
            // Refreshed ItemInfo entries; null elements are skipped as in the other object lists.
            if (json.ContainsKey("Q") && json["Q"] != null) {
                List<object> jsonList = (List<object>)json["Q"];
                data.RefreshItems = new List<ItemInfo>();
                foreach (object jsonObject in jsonList) {
                    Dictionary<string, object> _json_ = (Dictionary<string, object>)jsonObject;
                    if (_json_ != null) {
                        ItemInfo temp = new ItemInfo();
                        Deserialize_ItemInfo(ref temp, _json_);
                        data.RefreshItems.Add(temp);
                    }
                }
            }
            // Plain int list: elements go straight through Convert.ToInt32, so a null element
            // becomes 0 and is kept, unlike the dictionary lists where nulls are dropped.
            if (json.ContainsKey("R") && json["R"] != null) {
                List<object> jsonList = (List<object>)json["R"];
                data.RefreshHonorBoughts = new List<int>();
                foreach (object jsonObject in jsonList) {
                    // An element such as 3L is stored as 3; a non-numeric string element makes
                    // Convert throw FormatException.
                    data.RefreshHonorBoughts.Add(System.Convert.ToInt32(jsonObject));
                }
            }
            if (json.ContainsKey("S") && json["S"] != null) {
                List<object> jsonList = (List<object>)json["S"];
                data.RefreshEventBoughts = new List<int>();
                foreach (object jsonObject in jsonList) {
                    data.RefreshEventBoughts.Add(System.Convert.ToInt32(jsonObject));
                }
            }
            // Music entries, each a child dictionary converted by Deserialize_StoreMusicInfo.
            if (json.ContainsKey("T") && json["T"] != null) {
                List<object> jsonList = (List<object>)json["T"];
                data.RefreshStoreMusics = new List<StoreMusicInfo>();
                foreach (object jsonObject in jsonList) {
                    Dictionary<string, object> _json_ = (Dictionary<string, object>)jsonObject;
                    if (_json_ != null) {
                        StoreMusicInfo temp = new StoreMusicInfo();
                        Deserialize_StoreMusicInfo(ref temp, _json_);
                        data.RefreshStoreMusics.Add(temp);
                    }
                }
            }
            // Period entries, each a child dictionary converted by Deserialize_StorePeriodInfo.
            if (json.ContainsKey("U") && json["U"] != null) {
                List<object> jsonList = (List<object>)json["U"];
                data.RefreshStorePeriods = new List<StorePeriodInfo>();
                foreach (object jsonObject in jsonList) {
                    Dictionary<string, object> _json_ = (Dictionary<string, object>)jsonObject;
                    if (_json_ != null) {
                        StorePeriodInfo temp = new StorePeriodInfo();
                        Deserialize_StorePeriodInfo(ref temp, _json_);
                        data.RefreshStorePeriods.Add(temp);
                    }
                }
            }
            // The VIP point counter is the last field read; like the other scalars it is only set
            // when "V" is present and non-null.
            if (json.ContainsKey("V") && json["V"] != null) data.RefreshVipPoint = System.Convert.ToInt32(json["V"]);
        }
        /// <summary>
        /// Writes a purchase-start request: base request fields, then the market type and store
        /// key. A null data returns at once and leaves json untouched.
        /// </summary>
        public static void Serialize_StoreMoneyBuyStartRequest(StoreMoneyBuyStartRequest data, ref Dictionary<string, object> json) {
            if (data == null) return;
            // Base keys go into the same dictionary first, so if a key below shares a name with a
            // base key, the later write wins.
            if ((BaseRequest)data != null) ZenvoNia.Common.MiniJsonConvert.Serialize_BaseRequest((BaseRequest)data, ref json);
            // The enum is stored as its int value, which the matching deserializer casts back.
            json["MT"] = (int)data.MarketType;
            json["SK"] = data.StoreKey;
        }
        public static void Deserialize_StoreMoneyBuyStartRequest(ref StoreMoneyBuyStartRequest data, Dictionary<string, object> json) {
            BaseRequest baseRequest = data;
            if (baseRequest != null) ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref baseRequest, json);
            // Any int is accepted by the enum cast, including values with no named member.
            if (json.ContainsKey("MT") && json["MT"] != null) data.MarketType = (eMarketType)System.Convert.ToInt32(json["MT"]);
            if (json.ContainsKey("SK") && json["SK"] != null) data.StoreKey = System.Convert.ToInt32(json["SK"]);
        }
        /// <summary>
        /// No null check: the list loops call this only for non-null entries, and a direct caller
        /// must do the same or get a NullReferenceException.
        /// </summary>
        public static void Serialize_StoreItemInfo(StoreItemInfo data, ref Dictionary<string, object> json) {
            json["TY"] = (int)data.Type;
            json["VA"] = data.Value;
            json["CO"] = data.Count;
            // "D", "E" and "F" here are keys inside one item's own dictionary and are unrelated to
            // the same letters at the top level of a notify.
            json["D"] = (int)data.GiftType;
            json["E"] = data.GiftValue;
            json["F"] = data.GiftCount;
        }
        public static void Deserialize_StoreItemInfo(ref StoreItemInfo data, Dictionary<string, object> json) {
            // Mirrors Serialize_StoreItemInfo key for key, so an item written there reads back
            // with the same six values.
            if (json.ContainsKey("TY") && json["TY"] != null) data.Type = (eRewardType)System.Convert.ToInt32(json["TY"]);
            if (json.ContainsKey("VA") && json["VA"] != null) data.Value = System.Convert.ToInt32(json["VA"]);
            if (json.ContainsKey("CO") && json["CO"] != null) data.Count = System.Convert.ToInt32(json["CO"]);
            if (json.ContainsKey("D") && json["D"] != null) data.GiftType = (eGiftRewardType)System.Convert.ToInt32(json["D"]);
            if (json.ContainsKey("E") && json["E"] != null) data.GiftValue = System.Convert.ToInt32(json["E"]);
            if (json.ContainsKey("F") && json["F"] != null) data.GiftCount = System.Convert.ToInt32(json["F"]);
        }
        public static void Serialize_StoreMoneyInfo(StoreMoneyInfo data, ref Dictionary<string, object> json) {
            // StoryKey is written under "SK" and read back from "SK" by
            // Deserialize_StoreMoneyInfo.
            json["SK"] = data.StoryKey;
            // A null Items list leaves out "IT" entirely, so on reading the target's Items is left
            // unchanged rather than cleared; an empty list is written as an empty array.
            if (data.Items != null) {
                List<object> jsonList = new List<object>();
                foreach (StoreItemInfo model in data.Items) {
                    // Null entries are dropped, so a list of three with one null reads back with
                    // two items.
                    if (model != null) {
                        Dictionary<string, object> json2 = new Dictionary<string, object>();
                        Serialize_StoreItemInfo(model, ref json2);
                        jsonList.Add(json2);
                    }
                }
                json["IT"] = jsonList;
            }
            json["VA"] = data.Value;
            // Booleans are stored as bool; the reader uses Convert.ToBoolean, which also turns
            // nonzero numbers into true and accepts "True" or "false" strings.
            json["IR"] = data.IsRepurchase;
            json["IM"] = data.IsMonthly;
        }
        public static void Deserialize_StoreMoneyInfo(ref StoreMoneyInfo data, Dictionary<string, object> json) {
            // Each key is read independently, so a dictionary holding only "VA" updates Value and
            // leaves the other fields alone.
            if (json.ContainsKey("SK") && json["SK"] != null) data.StoryKey = System.Convert.ToInt32(json["SK"]);
            if (json.ContainsKey("IT") && json["IT"] != null) {
                List<object> jsonList = (List<object>)json["IT"];
                data.Items = new List<StoreItemInfo>();
                foreach (object jsonObject in jsonList) {
                    Dictionary<string, object> _json_ = (Dictionary<string, object>)jsonObject;
                    if (_json_ != null) {
                        StoreItemInfo temp = new StoreItemInfo();
                        Deserialize_StoreItemInfo(ref temp, _json_);
                        data.Items.Add(temp);
                    }
                }
            }
            if (json.ContainsKey("VA") && json["VA"] != null) data.Value = System.Convert.ToInt32(json["VA"]);
            if (json.ContainsKey("IR") && json["IR"] != null) data.IsRepurchase = System.Convert.ToBoolean(json["IR"]);
            if (json.ContainsKey("IM") && json["IM"] != null) data.IsMonthly = System.Convert.ToBoolean(json["IM"]);
        }
        /// <summary>
        /// Writes the purchase-start notify: base fields, the purchase token under "PT", and the
        /// store info as a nested dictionary under "SI".
        /// </summary>
        public static void Serialize_StoreMoneyBuyStartNotify(StoreMoneyBuyStartNotify data, ref Dictionary<string, object> json) {
            if (data == null) return;
            if ((BaseNotify)data != null) ZenvoNia.Common.MiniJsonConvert.Serialize_BaseNotify((BaseNotify)data, ref json);
            // A null token is left out rather than written as null, so the reader keeps whatever
            // token the target already had.
            if (data.PurchaseToken != null) json["PT"] = data.PurchaseToken;
            // The nested StoreMoneyInfo gets its own fresh dictionary, so its keys such as "SK"
            // and "VA" cannot collide with the outer keys.
            if (data.StoreInfo != null) {
                Dictionary<string, object> json2 = new Dictionary<string, object>();
                Serialize_StoreMoneyInfo(data.StoreInfo, ref json2);
                json["SI"] = json2;
            }
        }
        public static void Deserialize_StoreMoneyBuyStartNotify(ref StoreMoneyBuyStartNotify data, Dictionary<string, object> json) {
            BaseNotify baseNotify = data;
            if (baseNotify != null) ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref baseNotify, json);
            // A direct cast rather than Convert: a number stored under "PT" throws
            // InvalidCastException instead of being turned into text.
            if (json.ContainsKey("PT") && json["PT"] != null) data.PurchaseToken = (string)json["PT"];
            if (json.ContainsKey("SI") && json["SI"] != null) {
                Dictionary<string, object> json2 = (Dictionary<string, object>)json["SI"];
                // A new StoreMoneyInfo is created before filling, so fields missing from "SI" get
                // the new object's defaults, not values from a previous StoreInfo.
                data.StoreInfo = new StoreMoneyInfo();
                // Passing data.StoreInfo by ref compiles only because StoreInfo is a field; the
                // callee fills the object just assigned.
                Deserialize_StoreMoneyInfo(ref data.StoreInfo, json2);
            }
        }
        /// <summary>
        /// The refresh request carries only base request fields, so serializing it writes the same
        /// keys as a bare BaseRequest.
        /// </summary>
        public static void Serialize_RefreshInfoRequest(RefreshInfoRequest data, ref Dictionary<string, object> json) {
            if (data == null) return;
            if ((BaseRequest)data != null) ZenvoNia.Common.MiniJsonConvert.Serialize_BaseRequest((BaseRequest)data, ref json);
        }
        public static void Deserialize_RefreshInfoRequest(ref RefreshInfoRequest data, Dictionary<string, object> json) {
            BaseRequest baseRequest = data;
            if (baseRequest != null) ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref baseRequest, json);
        }
        /// <summary>
        /// Base notify fields plus the gift count under "GC"; the count is written even when zero.
        /// </summary>
        public static void Serialize_RefreshInfoNotify(RefreshInfoNotify data, ref Dictionary<string, object> json) {
            if (data == null) return;
            if ((BaseNotify)data != null) ZenvoNia.Common.MiniJsonConvert.Serialize_BaseNotify((BaseNotify)data, ref json);
            json["GC"] = data.GiftCount;
        }
        public static void Deserialize_RefreshInfoNotify(ref RefreshInfoNotify data, Dictionary<string, object> json) {
            BaseNotify baseNotify = data;
            if (baseNotify != null) ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref baseNotify, json);
            if (json.ContainsKey("GC") && json["GC"] != null) data.GiftCount = System.Convert.ToInt32(json["GC"]);
        }
        /// <summary>
        /// Gift entries have no null check; the list loops skip nulls before calling. Sender,
        /// subject and content are omitted when null, while the numeric fields are always written.
        /// </summary>
        public static void Serialize_GiftInfo(GiftInfo data, ref Dictionary<string, object> json) {
            // GiftSrl is a long and is read back with Convert.ToInt64, so serial numbers beyond
            // the int range survive the round trip.
            json["GS"] = data.GiftSrl;
            json["CT"] = (int)data.CategoryType;
            if (data.Sender != null) json["SE"] = data.Sender;
            if (data.Subject != null) json["SU"] = data.Subject;
            if (data.Content != null) json["CO"] = data.Content;
            json["RT"] = (int)data.RewardType;
            json["RV"] = data.RewardValue;
            json["RC"] = data.RewardCount;
            // "RTE" and "RT" are separate keys; dictionary keys match exactly, so the shared
            // prefix causes no mix-up.
            json["RTE"] = data.RemainTime;
        }
        public static void Deserialize_GiftInfo(ref GiftInfo data, Dictionary<string, object> json) {
            if (json.ContainsKey("GS") && json["GS"] != null) data.GiftSrl = System.Convert.ToInt64(json["GS"]);
            if (json.ContainsKey("CT") && json["CT"] != null) data.CategoryType = (eGiftCategoryType)System.Convert.ToInt32(json["CT"]);
            // String fields use a direct cast, so a non-string value under "SE", "SU" or "CO"
            // throws.
            if (json.ContainsKey("SE") && json["SE"] != null) data.Sender = (string)json["SE"];
            if (json.ContainsKey("SU") && json["SU"] != null) data.Subject = (string)json["SU"];
            if (json.ContainsKey("CO") && json["CO"] != null) data.Content = (string)json["CO"];
            if (json.ContainsKey("RT") && json["RT"] != null) data.RewardType = (eGiftRewardType)System.Convert.ToInt32(json["RT"]);
            if (json.ContainsKey("RV") && json["RV"] != null) data.RewardValue = System.Convert.ToInt32(json["RV"]);
            if (json.ContainsKey("RC") && json["RC"] != null) data.RewardCount = System.Convert.ToInt32(json["RC"]);
            if (json.ContainsKey("RTE") && json["RTE"] != null) data.RemainTime = System.Convert.ToInt32(json["RTE"]);
        }
        /// <summary>
        /// The gift list request has no fields of its own, only the base request keys.
        /// </summary>
        public static void Serialize_GiftListRequest(GiftListRequest data, ref Dictionary<string, object> json) {
            if (data == null) return;
            if ((BaseRequest)data != null) ZenvoNia.Common.MiniJsonConvert.Serialize_BaseRequest((BaseRequest)data, ref json);
        }
        public static void Deserialize_GiftListRequest(ref GiftListRequest data, Dictionary<string, object> json) {
            BaseRequest baseRequest = data;
            if (baseRequest != null) ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref baseRequest, json);
        }
        /// <summary>
        /// Writes two independent gift lists: GiftInfos under "GI" and StorageInfos under "B", each
        /// holding only its non-null entries.
        /// </summary>
        public static void Serialize_GiftListNotify(GiftListNotify data, ref Dictionary<string, object> json) {
            if (data == null) return;
            if ((BaseNotify)data != null) ZenvoNia.Common.MiniJsonConvert.Serialize_BaseNotify((BaseNotify)data, ref json);
            if (data.GiftInfos != null) {
                List<object> jsonList = new List<object>();
                foreach (GiftInfo model in data.GiftInfos) {
                    if (model != null) {
                        Dictionary<string, object> json2 = new Dictionary<string, object>();
                        Serialize_GiftInfo(model, ref json2);
                        jsonList.Add(json2);
                    }
                }
                json["GI"] = jsonList;
            }
            // Storage entries share Serialize_GiftInfo with the main list, so both lists use the
            // same per-gift keys.
            if (data.StorageInfos != null) {
                List<object> jsonList = new List<object>();
                foreach (GiftInfo model in data.StorageInfos) {
                    if (model != null) {
                        Dictionary<string, object> json2 = new Dictionary<string, object>();
                        Serialize_GiftInfo(model, ref json2);
                        jsonList.Add(json2);
                    }
                }
                json["B"] = jsonList;
            }
        }
        /// <summary>
        /// Reads "GI" and "B" back into fresh lists; either list stays unchanged on the target when
        /// its key is missing.
        /// </summary>
        public static void Deserialize_GiftListNotify(ref GiftListNotify data, Dictionary<string, object> json) {
            BaseNotify baseNotify = data;
            if (baseNotify != null) ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref baseNotify, json);
            if (json.ContainsKey("GI") && json["GI"] != null) {
                List<object> jsonList = (List<object>)json["GI"];
                data.GiftInfos = new List<GiftInfo>();
                foreach (object jsonObject in jsonList) {
                    Dictionary<string, object> _json_ = (Dictionary<string, object>)jsonObject;
                    if (_json_ != null) {
                        GiftInfo temp = new GiftInfo();
                        Deserialize_GiftInfo(ref temp, _json_);
                        data.GiftInfos.Add(temp);
                    }
                }
            }
            if (json.ContainsKey("B") && json["B"] != null) {
                List<object> jsonList = (List<object>)json["B"];
                data.StorageInfos = new List<GiftInfo>();
                foreach (object jsonObject in jsonList) {
                    Dictionary<string, object> _json_ = (Dictionary<string, object>)jsonObject;
                    if (_json_ != null) {
                        GiftInfo temp = new GiftInfo();
                        Deserialize_GiftInfo(ref temp, _json_);
                        data.StorageInfos.Add(temp);
                    }
                }
            }
        }
        /// <summary>
        /// Writes the receive request: the receive type as an int under "RT" and the gift serial as
        /// a long under "GS".
        /// </summary>
        public static void Serialize_GiftReciveRequest(GiftReciveRequest data, ref Dictionary<string, object> json) {
            if (data == null) return;
            if ((BaseRequest)data != null) ZenvoNia.Common.MiniJsonConvert.Serialize_BaseRequest((BaseRequest)data, ref json);
            json["RT"] = (int)data.ReciveType;
            json["GS"] = data.GiftSrl;
        }
        public static void Deserialize_GiftReciveRequest(ref GiftReciveRequest data, Dictionary<string, object> json) {
            BaseRequest baseRequest = data;
            if (baseRequest != null) ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref baseRequest, json);
            // This "RT" is the request's receive type, distinct from the reward type stored under
            // "RT" inside a GiftInfo dictionary.
            if (json.ContainsKey("RT") && json["RT"] != null) data.ReciveType = (eGiftReciveType)System.Convert.ToInt32(json["RT"]);
            if (json.ContainsKey("GS") && json["GS"] != null) data.GiftSrl = System.Convert.ToInt64(json["GS"]);
        }
        /// <summary>
        /// Reward entries use the same "TY", "VA", "CO" keys as the first three fields of a
        /// StoreItemInfo, though the two are converted by separate helpers.
        /// </summary>
        public static void Serialize_GiftItemReward(GiftItemReward data, ref Dictionary<string, object> json) {
            json["TY"] = (int)data.Type;
            json["VA"] = data.Value;
            json["CO"] = data.Count;
        }
        public static void Deserialize_GiftItemReward(ref GiftItemReward data, Dictionary<string, object> json) {
            if (json.ContainsKey("TY") && json["TY"] != null) data.Type = (eRewardType)System.Convert.ToInt32(json["TY"]);
            if (json.ContainsKey("VA") && json["VA"] != null) data.Value = System.Convert.ToInt32(json["VA"]);
            if (json.ContainsKey("CO") && json["CO"] != null) data.Count = System.Convert.ToInt32(json["CO"]);
        }
        /// <summary>
        /// Writes the gift-receive result: refreshed gift list "A", rewards "B", always-written
        /// counters "C" to "J", refreshed characters "K" and items "L", the once-item object "M",
        /// and ticket counts "N" and "O".
        /// </summary>
        public static void Serialize_GiftReciveNotify(GiftReciveNotify data, ref Dictionary<string, object> json) {
            if (data == null) return;
            if ((BaseNotify)data != null) ZenvoNia.Common.MiniJsonConvert.Serialize_BaseNotify((BaseNotify)data, ref json);
            if (data.RefreshGiftInfos != null) {
                List<object> jsonList = new List<object>();
                foreach (GiftInfo model in data.RefreshGiftInfos) {
                    if (model != null) {
                        Dictionary<string, object> json2 = new Dictionary<string, object>();
                        Serialize_GiftInfo(model, ref json2);
                        jsonList.Add(json2);
                    }
                }
                json["A"] = jsonList;
            }
            // Null rewards are dropped before writing, so the count read back can be lower than
            // Rewards.Count.
            if (data.Rewards != null) {
                List<object> jsonList = new List<object>();
                foreach (GiftItemReward model in data.Rewards) {
                    if (model != null) {
                        Dictionary<string, object> json2 = new Dictionary<string, object>();
                        Serialize_GiftItemReward(model, ref json2);
                        jsonList.Add(json2);
                    }
                }
                json["B"] = jsonList;
            }
            // Scalar counters are written unconditionally, so a zero is sent as 0 and will
            // overwrite the receiver's value.
            json["C"] = data.RefreshGiftCount;
            json["D"] = data.RefreshGold;
            json["E"] = data.RefreshCash;
            json["F"] = data.RefreshHonor;
            json["G"] = data.RefreshCampaignSta;
            json["H"] = data.RefreshCampaignStaRemainSecond;
            json["I"] = data.RefreshSingleRankingSta;
            json["J"] = data.RefreshSingleRankingStaRemainSecond;
            if (data.RefreshCharacters != null) {
                List<object> jsonList = new List<object>();
                foreach (CharacterInfo model in data.RefreshCharacters) {
                    if (model != null) {
                        Dictionary<string, object> json2 = new Dictionary<string, object>();
                        Serialize_CharacterInfo(model, ref json2);
                        jsonList.Add(json2);
                    }
                }
                json["K"] = jsonList;
            }
            if (data.RefreshItems != null) {
                List<object> jsonList = new List<object>();
                foreach (ItemInfo model in data.RefreshItems) {
                    if (model != null) {
                        Dictionary<string, object> json2 = new Dictionary<string, object>();
                        Serialize_ItemInfo(model, ref json2);
                        jsonList.Add(json2);
                    }
                }
                json["L"] = jsonList;
            }
            // The once-item info is a single nested dictionary, not a list; a null object leaves
            // out "M".
            if (data.RefreshOnceItemInfo != null) {
                Dictionary<string, object> json2 = new Dictionary<string, object>();
                Serialize_OnceItemInfo(data.RefreshOnceItemInfo, ref json2);
                json["M"] = json2;
            }
            json["N"] = data.RefreshGachaTicket;
            json["O"] = data.RefreshGachaSpecialTicket;
        }
        /// <summary>
        /// Reads keys in the same order Serialize_GiftReciveNotify writes them; the order has no
        /// effect on the result because each key is read on its own.
        /// </summary>
        public static void Deserialize_GiftReciveNotify(ref GiftReciveNotify data, Dictionary<string, object> json) {
            BaseNotify baseNotify = data;
            if (baseNotify != null) ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref baseNotify, json);
            if (json.ContainsKey("A") && json["A"] != null) {
                List<object> jsonList = (List<object>)json["A"];
                data.RefreshGiftInfos = new List<GiftInfo>();
                foreach (object jsonObject in jsonList) {
                    Dictionary<string, object> _json_ = (Dictionary<string, object>)jsonObject;
                    if (_json_ != null) {
                        GiftInfo temp = new GiftInfo();
                        Deserialize_GiftInfo(ref temp, _json_);
                        data.RefreshGiftInfos.Add(temp);
                    }
                }
            }
            if (json.ContainsKey("B") && json["B"] != null) {
                List<object> jsonList = (List<object>)json["B"];
                data.Rewards = new List<GiftItemReward>();
                foreach (object jsonObject in jsonList) {
                    Dictionary<string, object> _json_ = (Dictionary<string, object>)jsonObject;
                    if (_json_ != null) {
                        GiftItemReward temp = new GiftItemReward();
                        Deserialize_GiftItemReward(ref temp, _json_);
                        data.Rewards.Add(temp);
                    }
                }
            }
            // "C" here is the gift count, while in StoreMoneyBuyEndNotify the same letter holds
            // the cash value.
            if (json.ContainsKey("C") && json["C"] != null) data.RefreshGiftCount = System.Convert.ToInt32(json["C"]);
            if (json.ContainsKey("D") && json["D"] != null) data.RefreshGold = System.Convert.ToInt32(json["D"]);
            if (json.ContainsKey("E") && json["E"] != null) data.RefreshCash = System.Convert.ToInt32(json["E"]);
            if (json.ContainsKey("F") && json["F"] != null) data.RefreshHonor = System.Convert.ToInt32(json["F"]);
            if (json.ContainsKey("G") && json["G"] != null) data.RefreshCampaignSta = System.Convert.ToInt32(json["G"]);
            if (json.ContainsKey("H") && json["H"] != null) data.RefreshCampaignStaRemainSecond = System.Convert.ToInt32(json["H"]);
            if (json.ContainsKey("I") && json["I"] != null) data.RefreshSingleRankingSta = System.Convert.ToInt32(json["I"]);
            if (json.ContainsKey("J") && json["J"] != null) data.RefreshSingleRankingStaRemainSecond = System.Convert.ToInt32(json["J"]);
            if (json.ContainsKey("K") && json["K"] != null) {
                List<object> jsonList = (List<object>)json["K"];
                data.RefreshCharacters = new List<CharacterInfo>();
                foreach (object jsonObject in jsonList) {
                    Dictionary<string, object> _json_ = (Dictionary<string, object>)jsonObject;
                    if (_json_ != null) {
                        CharacterInfo temp = new CharacterInfo();
                        Deserialize_CharacterInfo(ref temp, _json_);
                        data.RefreshCharacters.Add(temp);
                    }
                }
            }
            if (json.ContainsKey("L") && json["L"] != null) {
                List<object> jsonList = (List<object>)json["L"];
                data.RefreshItems = new List<ItemInfo>();
                foreach (object jsonObject in jsonList) {
                    Dictionary<string, object> _json_ = (Dictionary<string, object>)jsonObject;
                    if (_json_ != null) {
                        ItemInfo temp = new ItemInfo();
                        Deserialize_ItemInfo(ref temp, _json_);
                        data.RefreshItems.Add(temp);
                    }
                }
            }
            // A fresh OnceItemInfo is created before filling, so fields absent from "M" take the
            // new object's defaults.
            if (json.ContainsKey("M") && json["M"] != null) {
                Dictionary<string, object> json2 = (Dictionary<string, object>)json["M"];
                data.RefreshOnceItemInfo = new OnceItemInfo();
                // Passing the field by ref needs RefreshOnceItemInfo to be a field; the callee
                // fills the object just created.
                Deserialize_OnceItemInfo(ref data.RefreshOnceItemInfo, json2);
            }
            if (json.ContainsKey("N") && json["N"] != null) data.RefreshGachaTicket = System.Convert.ToInt32(json["N"]);
            if (json.ContainsKey("O") && json["O"] != null) data.RefreshGachaSpecialTicket = System.Convert.ToInt32(json["O"]);
        }
        /// <summary>
        /// Campaign bonus requests carry only base request fields.
        /// </summary>
        public static void Serialize_CampaignBonusRequest(CampaignBonusRequest data, ref Dictionary<string, object> json) {
            if (data == null) return;
            if ((BaseRequest)data != null) ZenvoNia.Common.MiniJsonConvert.Serialize_BaseRequest((BaseRequest)data, ref json);
        }
        public static void Deserialize_CampaignBonusRequest(ref CampaignBonusRequest data, Dictionary<string, object> json) {
            BaseRequest baseRequest = data;
            if (baseRequest != null) ZenvoNia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref baseRequest, json);
        }
        /// <summary>
        /// Writes the campaign bonus result: reward under "RE", counters "RG" to "RSPR" always
        /// written, and the refreshed campaign, character and item as nested dictionaries under
        /// "RCN", "RCR" and "RI" when they are not null.
        /// </summary>
        public static void Serialize_CampaignBonusNotify(CampaignBonusNotify data, ref Dictionary<string, object> json) {
            if (data == null) return;
            if ((BaseNotify)data != null) ZenvoNia.Common.MiniJsonConvert.Serialize_BaseNotify((BaseNotify)data, ref json);
            if (data.Reward != null) {
                Dictionary<string, object> json2 = new Dictionary<string, object>();
                Serialize_CampaignReward(data.Reward, ref json2);
                json["RE"] = json2;
            }
            json["RG"] = data.RefreshGold;
            // "RC" holds the cash value here, whereas inside a GiftInfo dictionary "RC" holds the
            // reward count.
            json["RC"] = data.RefreshCash;
            json["RH"] = data.RefreshHonor;
            json["RSP"] = data.RefreshSkillPoint;
            json["RSPR"] = data.RefreshSkillPointRemainSecond;
            if (data.RefreshCampaign != null) {
                Dictionary<string, object> json2 = new Dictionary<string, object>();
                Serialize_CampaignInfo(data.RefreshCampaign, ref json2);
                json["RCN"] = json2;
            }
            // A single refreshed character is written as one dictionary under "RCR", unlike the
            // gift notify, which writes characters as a list.
            if (data.RefreshCharacter != null) {
                Dictionary<string, object> json2 = new Dictionary<string, object>();
                Serialize_CharacterInfo(data.RefreshCharacter, ref json2);
                json["RCR"] = json2;
            }
            // The refreshed item is likewise written as one dictionary under "RI", built by the
            // same Serialize_ItemInfo used for item lists.
            if (data.RefreshItem != null) {
                Dictionary<string, object> json2 = new Dictionary<string, object>();
                Serialize_ItemInfo(data.RefreshItem, ref json2);
                json["RI"] = json2;
            }
        }
    }
}
