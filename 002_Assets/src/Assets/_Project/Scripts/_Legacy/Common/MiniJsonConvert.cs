/*
 * Converts game records to and from string-keyed dictionaries of the kind a JSON parser produces,
 * using short keys such as "CS" or "EMK" in place of field names. Each record type has a
 * Deserialize method that copies present, non-null entries into a ref parameter through
 * System.Convert. Every type except UserInfo also has a Serialize method that writes its fields
 * into a caller-supplied dictionary under the keys its Deserialize reads. A key means something
 * only within one record type, because the same short key names different fields in different
 * types. Integer lists travel as List<object> and are copied element by element in both
 * directions. The methods keep no state and never call one another.
 */
using System;
using System.Collections.Generic;

namespace RCommon
{
    public partial class MiniJsonConvert
    {
        /// <summary>
        /// Fills a UserInfo from a parsed dictionary, one short key per field. A field changes only
        /// when its key is present and its value non-null, so a dictionary holding just "G" and "H"
        /// updates cash and gold and leaves every other field as it was. Fields are assigned in
        /// order, so a conversion exception on a later key leaves the earlier keys already applied.
        /// Because data is passed by ref, the writes reach the caller's variable even if UserInfo
        /// is a struct.
        /// </summary>
        public static void Deserialize_UserInfo(ref UserInfo data, Dictionary<string, object> json)
        {
            // System.Convert accepts whatever numeric form the parser produced (int, long, double
            // or numeric string), and rounds a double to the nearest whole number with ties to
            // even, so 7.5 becomes 8 and 6.5 becomes 6. The Int32 fields below throw
            // OverflowException past 2147483647, and "AE" and "AF" throw outside 0 to 255. The
            // string fields "B", "C" and "D" use a direct cast, so a number stored there throws
            // InvalidCastException rather than being converted to text.
            if (json.ContainsKey("A") && json["A"] != null)
                data.Uid = System.Convert.ToInt64(json["A"]);
            // profile id
            if (json.ContainsKey("B") && json["B"] != null)
                data.ProfileID = (string)json["B"];
            // profile image
            if (json.ContainsKey("C") && json["C"] != null)
                data.ProfileImg = (string)json["C"];
            // nickname
            if (json.ContainsKey("D") && json["D"] != null)
                data.Nick = (string)json["D"];
            // level
            if (json.ContainsKey("E") && json["E"] != null)
                data.Level = System.Convert.ToInt32(json["E"]);
            // levelup reward step
            if (json.ContainsKey("EA") && json["EA"] != null)
                data.LevelRewardStep = System.Convert.ToInt32(json["EA"]);
            // exp
            if (json.ContainsKey("F") && json["F"] != null)
                data.Exp = System.Convert.ToInt32(json["F"]);
            // cash
            if (json.ContainsKey("G") && json["G"] != null)
                data.Cash = System.Convert.ToInt32(json["G"]);
            // gold
            if (json.ContainsKey("H") && json["H"] != null)
                data.Gold = System.Convert.ToInt32(json["H"]);
            // honor
            if (json.ContainsKey("I") && json["I"] != null)
                data.Honor = System.Convert.ToInt32(json["I"]);
            // campaign stamina
            if (json.ContainsKey("J") && json["J"] != null)
                data.CampaignSta = System.Convert.ToInt32(json["J"]);
            // campaign stamina remain second
            if (json.ContainsKey("K") && json["K"] != null)
                data.CampaignStaRemainSecond = System.Convert.ToInt32(json["K"]);
            // single ranking stamina
            if (json.ContainsKey("L") && json["L"] != null)
                data.SingleRankingSta = System.Convert.ToInt32(json["L"]);
            // single ranking stamina remian second
            if (json.ContainsKey("M") && json["M"] != null)
                data.SingleRankingStaRemainSecond = System.Convert.ToInt32(json["M"]);
            // hardcore play remain cnt
            if (json.ContainsKey("N") && json["N"] != null)
                data.HardcorePlayRemainCnt = System.Convert.ToInt32(json["N"]);
            // radio stamina
            if (json.ContainsKey("O") && json["O"] != null)
                data.RadioSta = System.Convert.ToInt32(json["O"]);
            // radio stamina refresh
            if (json.ContainsKey("P") && json["P"] != null)
                data.RadioStaRefresh = System.Convert.ToInt32(json["P"]);
            // pvp stamina
            if (json.ContainsKey("Q") && json["Q"] != null)
                data.PVPSta = System.Convert.ToInt32(json["Q"]);
            // pvp stamina refresh
            if (json.ContainsKey("R") && json["R"] != null)
                data.PVPStaRefresh = System.Convert.ToInt32(json["R"]);
            // club mix stamina
            if (json.ContainsKey("S") && json["S"] != null)
                data.ClubMixSta = System.Convert.ToInt32(json["S"]);
            // club mix stamina refresh
            if (json.ContainsKey("T") && json["T"] != null)
                data.ClubMixStaRefresh = System.Convert.ToInt32(json["T"]);
            // skill point
            if (json.ContainsKey("U") && json["U"] != null)
                data.SkillPoint = System.Convert.ToInt32(json["U"]);
            // skill point refresh
            if (json.ContainsKey("V") && json["V"] != null)
                data.SkillPointRemainSecond = System.Convert.ToInt32(json["V"]);
            // free gacha remain time
            if (json.ContainsKey("W") && json["W"] != null)
                data.FreeGachaRemainTime = System.Convert.ToInt32(json["W"]);
            // free gacha count
            if (json.ContainsKey("X") && json["X"] != null)
                data.FreeGachaCount = System.Convert.ToInt32(json["X"]);
            // free gacha use remain time
            if (json.ContainsKey("Y") && json["Y"] != null)
                data.FreeGachaUseRemainTime = System.Convert.ToInt32(json["Y"]);
            // free gacha special count
            if (json.ContainsKey("Z") && json["Z"] != null)
                data.FreeGachaSpecialCount = System.Convert.ToInt32(json["Z"]);
            // free gacha special use remain time
            if (json.ContainsKey("AA") && json["AA"] != null)
                data.FreeGachaSpecialUseRemainTime = System.Convert.ToInt32(json["AA"]);
            // ticket cnt
            if (json.ContainsKey("AB") && json["AB"] != null)
                data.GachaTicketCount = System.Convert.ToInt32(json["AB"]);
            // special ticket cnt
            if (json.ContainsKey("AC") && json["AC"] != null)
                data.GachaSpecialTicketCount = System.Convert.ToInt32(json["AC"]);
            // item slot level
            if (json.ContainsKey("AD") && json["AD"] != null)
                data.ItemSlotGrade = System.Convert.ToInt32(json["AD"]);
            // Allow Notify
            if (json.ContainsKey("AE") && json["AE"] != null)
                data.AllowNotify = System.Convert.ToByte(json["AE"]);
            // Allow my info view
            if (json.ContainsKey("AF") && json["AF"] != null)
                data.AllowMyInfo = System.Convert.ToByte(json["AF"]);
            // Tutorial Step
            if (json.ContainsKey("AG") && json["AG"] != null)
                data.TutorialStep = System.Convert.ToInt32(json["AG"]);
            // Inducement Popups
            if (json.ContainsKey("AH") && json["AH"] != null)
            {
                // The entry must be a List<object> itself; any other collection type makes this
                // cast throw InvalidCastException before InducementPopups is touched.
                List<object> dlv2 = (List<object>)json["AH"];
                // A fresh list replaces whatever InducementPopups held, so old and new entries are
                // never merged. An empty array yields an empty list, not null, while an absent or
                // null "AH" keeps the previous list.
                data.InducementPopups = new List<int>();
                // The new list is already assigned before this loop runs, so an element that fails
                // to convert leaves InducementPopups holding only the elements before it.
                foreach (var element in dlv2)
                {
                    // Convert.ToInt32 turns a null element into 0, so [5, null, 9] becomes 5, 0,
                    // 9; a non-numeric string element throws FormatException.
                    data.InducementPopups.Add(System.Convert.ToInt32(element));
                }
            }
            // showcase stamina
            if (json.ContainsKey("AI") && json["AI"] != null)
                data.ShowcaseSta = System.Convert.ToInt32(json["AI"]);
            // showcase stamina remain second
            if (json.ContainsKey("AJ") && json["AJ"] != null)
                data.ShowcaseStaRemainSecond = System.Convert.ToInt32(json["AJ"]);
            // vip grade
            if (json.ContainsKey("AK") && json["AK"] != null)
                data.VipGrade = System.Convert.ToInt32(json["AK"]);
            // vip point
            if (json.ContainsKey("AL") && json["AL"] != null)
                data.VipPoint = System.Convert.ToInt32(json["AL"]);
        }
        /// <summary>
        /// Writes each CharacterInfo field into the given dictionary under its short key,
        /// overwriting any entry already there. Value fields are always written. Name and Costumes
        /// are written only when non-null, and in that case an older "NA" or "COS" entry in the
        /// dictionary stays, since nothing is removed. The dictionary must already exist; it is
        /// passed by ref but never replaced.
        /// </summary>
        public static void Serialize_CharacterInfo(CharacterInfo data, ref Dictionary<string, object> json)
        {
            // Code
            json["CS"] = data.CharacterSrl;
            // Key
            json["CK"] = data.CharacterKey;
            // Name
            if (data.Name != null)
                json["NA"] = data.Name;
            // Level
            json["LE"] = data.Level;
            // Exp
            json["EX"] = data.Exp;
            // Grade
            json["GR"] = data.Grade;
            // Soul
            json["SO"] = data.Soul;
            // RegDate
            json["RD"] = data.RegDate;
            // SkillGrade
            json["SG"] = data.SkillGrade;
            // Item equip 1
            json["I1"] = data.ItemEquip1;
            // Item equip 2
            json["I2"] = data.ItemEquip2;
            // Item equip 3
            json["I3"] = data.ItemEquip3;
            // Item equip 4
            json["I4"] = data.ItemEquip4;
            // Costume
            json["CO"] = data.Costume;
            // CostumeList
            if (data.Costumes != null)
            {
                // Copies Costumes into a new List<object>, boxing each element. The dictionary
                // then holds the same list shape the deserializer casts to, and later edits to
                // Costumes do not show up in it.
                List<object> list = new List<object>();
                foreach (var element in data.Costumes)
                {
                    list.Add(element);
                }
                // The key is set only after the copy is complete. An empty Costumes list therefore
                // produces an empty array under "COS", which reads back as an empty list rather
                // than null.
                json["COS"] = list;
            }
        }
        /// <summary>
        /// Reads a CharacterInfo from the keys Serialize_CharacterInfo writes, skipping absent or
        /// null entries so existing values survive. Serials and the four equip slots are read as
        /// 64-bit, SkillGrade as a byte that throws OverflowException above 255, and the rest as
        /// 32-bit. "CS" here is the character serial, while Deserialize_CampaignInfo reads the same
        /// key as a campaign step. A dictionary must therefore go through the method for its own
        /// record type.
        /// </summary>
        public static void Deserialize_CharacterInfo(ref CharacterInfo data, Dictionary<string, object> json)
        {
            // Code
            if (json.ContainsKey("CS") && json["CS"] != null)
                data.CharacterSrl = System.Convert.ToInt64(json["CS"]);
            // Key
            if (json.ContainsKey("CK") && json["CK"] != null)
                data.CharacterKey = System.Convert.ToInt32(json["CK"]);
            // Name
            if (json.ContainsKey("NA") && json["NA"] != null)
                data.Name = (string)json["NA"];
            // Level
            if (json.ContainsKey("LE") && json["LE"] != null)
                data.Level = System.Convert.ToInt32(json["LE"]);
            // Exp
            if (json.ContainsKey("EX") && json["EX"] != null)
                data.Exp = System.Convert.ToInt32(json["EX"]);
            // Grade
            if (json.ContainsKey("GR") && json["GR"] != null)
                data.Grade = System.Convert.ToInt32(json["GR"]);
            // Soul
            if (json.ContainsKey("SO") && json["SO"] != null)
                data.Soul = System.Convert.ToInt32(json["SO"]);
            // RegDate
            if (json.ContainsKey("RD") && json["RD"] != null)
                data.RegDate = System.Convert.ToInt32(json["RD"]);
            // SkillGrade
            if (json.ContainsKey("SG") && json["SG"] != null)
                data.SkillGrade = System.Convert.ToByte(json["SG"]);
            // Item equip 1
            if (json.ContainsKey("I1") && json["I1"] != null)
                data.ItemEquip1 = System.Convert.ToInt64(json["I1"]);
            // Item equip 2
            if (json.ContainsKey("I2") && json["I2"] != null)
                data.ItemEquip2 = System.Convert.ToInt64(json["I2"]);
            // Item equip 3
            if (json.ContainsKey("I3") && json["I3"] != null)
                data.ItemEquip3 = System.Convert.ToInt64(json["I3"]);
            // Item equip 4
            if (json.ContainsKey("I4") && json["I4"] != null)
                data.ItemEquip4 = System.Convert.ToInt64(json["I4"]);
            // Costume
            if (json.ContainsKey("CO") && json["CO"] != null)
                data.Costume = System.Convert.ToInt32(json["CO"]);
            // CostumeList
            if (json.ContainsKey("COS") && json["COS"] != null)
            {
                // The stored "COS" value must be a List<object>, which is what
                // Serialize_CharacterInfo writes; any other list type throws InvalidCastException.
                List<object> dlv2 = (List<object>)json["COS"];
                // Replaces Costumes outright, so an array of three keys read into a character that
                // held five leaves exactly three.
                data.Costumes = new List<int>();
                foreach (var element in dlv2)
                {
                    // A null element becomes 0 and a double such as 12.5 rounds to 12, because
                    // ToInt32 rounds ties to the even neighbour.
                    data.Costumes.Add(System.Convert.ToInt32(element));
                }
            }
        }
        /// <summary>
        /// Writes the slot and the five character equip slots, all unconditionally, so every key is
        /// present in the output whatever the values are, zero included.
        /// </summary>
        public static void Serialize_PresetCharacterInfo(PresetCharacterInfo data, ref Dictionary<string, object> json)
        {
            // Slot
            json["SL"] = data.Slot;
            // Character Equip 1
            json["C1"] = data.CharacterEquip1;
            // Character Equip 2
            json["C2"] = data.CharacterEquip2;
            // Character Equip 3
            json["C3"] = data.CharacterEquip3;
            // Character Equip 4
            json["C4"] = data.CharacterEquip4;
            // Character Equip 5
            json["C5"] = data.CharacterEquip5;
        }
        /// <summary>
        /// Slot is read first and through ToByte, so a stored slot of 256 or -1 throws
        /// OverflowException before any field is set. The five equip entries are 64-bit and accept
        /// any whole number in long range. An absent "C3" keeps the previous CharacterEquip3 rather
        /// than clearing it.
        /// </summary>
        public static void Deserialize_PresetCharacterInfo(ref PresetCharacterInfo data, Dictionary<string, object> json)
        {
            // Slot
            if (json.ContainsKey("SL") && json["SL"] != null)
                data.Slot = System.Convert.ToByte(json["SL"]);
            // Character Equip 1
            if (json.ContainsKey("C1") && json["C1"] != null)
                data.CharacterEquip1 = System.Convert.ToInt64(json["C1"]);
            // Character Equip 2
            if (json.ContainsKey("C2") && json["C2"] != null)
                data.CharacterEquip2 = System.Convert.ToInt64(json["C2"]);
            // Character Equip 3
            if (json.ContainsKey("C3") && json["C3"] != null)
                data.CharacterEquip3 = System.Convert.ToInt64(json["C3"]);
            // Character Equip 4
            if (json.ContainsKey("C4") && json["C4"] != null)
                data.CharacterEquip4 = System.Convert.ToInt64(json["C4"]);
            // Character Equip 5
            if (json.ContainsKey("C5") && json["C5"] != null)
                data.CharacterEquip5 = System.Convert.ToInt64(json["C5"]);
        }
        /// <summary>
        /// Follows the same pattern as Serialize_CharacterInfo: value fields are always written,
        /// and Name only when non-null. "NA", "RD", "GR" and "EX" are the same keys CharacterInfo
        /// uses, which causes no clash because each record is written to its own dictionary.
        /// </summary>
        public static void Serialize_ItemInfo(ItemInfo data, ref Dictionary<string, object> json)
        {
            // Code
            json["IS"] = data.ItemSrl;
            // Key
            json["IK"] = data.ItemKey;
            // Name
            if (data.Name != null)
                json["NA"] = data.Name;
            // RegDate
            json["RD"] = data.RegDate;
            // Grade
            json["GR"] = data.Grade;
            // Enchant
            json["EN"] = data.Enchant;
            // Exp
            json["EX"] = data.Exp;
            // EquipCharacterSrl
            json["ECS"] = data.EquipCharacterSrl;
        }
        /// <summary>
        /// Grade and Enchant are read as bytes, so values outside 0 to 255 throw OverflowException.
        /// RegDate and Exp are 32-bit, while the serials "IS" and "ECS" are 64-bit. A missing "NA"
        /// leaves Name untouched, so reusing one ItemInfo across several dictionaries can carry a
        /// name over from the previous item.
        /// </summary>
        public static void Deserialize_ItemInfo(ref ItemInfo data, Dictionary<string, object> json)
        {
            // Code
            if (json.ContainsKey("IS") && json["IS"] != null)
                data.ItemSrl = System.Convert.ToInt64(json["IS"]);
            // Key
            if (json.ContainsKey("IK") && json["IK"] != null)
                data.ItemKey = System.Convert.ToInt32(json["IK"]);
            // Name
            if (json.ContainsKey("NA") && json["NA"] != null)
                data.Name = (string)json["NA"];
            // RegDate
            if (json.ContainsKey("RD") && json["RD"] != null)
                data.RegDate = System.Convert.ToInt32(json["RD"]);
            // Grade
            if (json.ContainsKey("GR") && json["GR"] != null)
                data.Grade = System.Convert.ToByte(json["GR"]);
            // Enchant
            if (json.ContainsKey("EN") && json["EN"] != null)
                data.Enchant = System.Convert.ToByte(json["EN"]);
            // Exp
            if (json.ContainsKey("EX") && json["EX"] != null)
                data.Exp = System.Convert.ToInt32(json["EX"]);
            // EquipCharacterSrl
            if (json.ContainsKey("ECS") && json["ECS"] != null)
                data.EquipCharacterSrl = System.Convert.ToInt64(json["ECS"]);
        }
        /// <summary>
        /// Writes all five campaign fields without null checks, so the output always carries every
        /// key; IsLeave goes in as whatever value the field holds.
        /// </summary>
        public static void Serialize_CampaignInfo(CampaignInfo data, ref Dictionary<string, object> json)
        {
            // campaign step
            json["CS"] = data.CampaignStep;
            // enter stage key
            json["ESK"] = data.EnterStageKey;
            // GP enter music key
            json["EMK"] = data.EnterMusicKey;
            // reward count
            json["RC"] = data.RewardCount;
            // is leave
            json["IL"] = data.IsLeave;
        }
        /// <summary>
        /// IsLeave goes through ToBoolean, which maps any non-zero number to true and zero to
        /// false, and parses "True" or "False" in any letter case. A string such as "yes" throws
        /// FormatException after the four integer fields have already been set.
        /// </summary>
        public static void Deserialize_CampaignInfo(ref CampaignInfo data, Dictionary<string, object> json)
        {
            // campaign step
            if (json.ContainsKey("CS") && json["CS"] != null)
                data.CampaignStep = System.Convert.ToInt32(json["CS"]);
            // enter stage key
            if (json.ContainsKey("ESK") && json["ESK"] != null)
                data.EnterStageKey = System.Convert.ToInt32(json["ESK"]);
            // GP enter music key
            if (json.ContainsKey("EMK") && json["EMK"] != null)
                data.EnterMusicKey = System.Convert.ToInt32(json["EMK"]);
            // reward count
            if (json.ContainsKey("RC") && json["RC"] != null)
                data.RewardCount = System.Convert.ToInt32(json["RC"]);
            // is leave
            if (json.ContainsKey("IL") && json["IL"] != null)
                data.IsLeave = System.Convert.ToBoolean(json["IL"]);
        }
        /// <summary>
        /// Uses the same "EMK", "RC" and "IL" keys as the campaign record, so these three fields
        /// are written identically in both formats.
        /// </summary>
        public static void Serialize_SingleRankInfo(SingleRankInfo data, ref Dictionary<string, object> json)
        {
            // GP enter music key
            json["EMK"] = data.EnterMusicKey;
            // reward count
            json["RC"] = data.RewardCount;
            // is leave
            json["IL"] = data.IsLeave;
        }
        /// <summary>
        /// Reads only the three shared keys, so a campaign dictionary passed here fills these
        /// fields and silently ignores "CS" and "ESK".
        /// </summary>
        public static void Deserialize_SingleRankInfo(ref SingleRankInfo data, Dictionary<string, object> json)
        {
            // GP enter music key
            if (json.ContainsKey("EMK") && json["EMK"] != null)
                data.EnterMusicKey = System.Convert.ToInt32(json["EMK"]);
            // reward count
            if (json.ContainsKey("RC") && json["RC"] != null)
                data.RewardCount = System.Convert.ToInt32(json["RC"]);
            // is leave
            if (json.ContainsKey("IL") && json["IL"] != null)
                data.IsLeave = System.Convert.ToBoolean(json["IL"]);
        }
        /// <summary>
        /// Writes the score match record. The enter music key list is written only when non-null,
        /// as a copied List&lt;object&gt;, so the deserializer's cast on "EMK" succeeds when the
        /// dictionary is read back.
        /// </summary>
        public static void Serialize_ScoreMatchInfo(ScoreMatchInfo data, ref Dictionary<string, object> json)
        {
            // rank
            json["RA"] = data.Rank;
            // league
            json["LE"] = data.League;
            // league score
            json["LS"] = data.LeagueScore;
            // 썸네일
            json["TH"] = data.Thumbnail;
            // enter day key
            json["EDK"] = data.EnterDayKey;
            // enter music key
            if (data.EnterMusicKey != null)
            {
                // Boxing each key into a new list keeps the dictionary independent of
                // EnterMusicKey: changing the record afterwards does not alter what was written.
                List<object> list = new List<object>();
                foreach (var element in data.EnterMusicKey)
                {
                    list.Add(element);
                }
                // When EnterMusicKey is null this assignment is skipped, and any "EMK" entry
                // already in a reused dictionary stays as it was.
                json["EMK"] = list;
            }
            // music attribute
            json["MA"] = data.MusicAttribute;
            // reward count
            json["RC"] = data.RewardCount;
            // is leave
            json["IL"] = data.IsLeave;
        }
        /// <summary>
        /// Reads the day and music keys from "EDK" and "EMK". Deserialize_PointMatchInfo reads "ED"
        /// and "EM" for fields with the same names, so the two record types cannot be read with
        /// each other's method for those fields. Thumbnail is read as an integer, so a string
        /// thumbnail value throws FormatException unless it is numeric text.
        /// </summary>
        public static void Deserialize_ScoreMatchInfo(ref ScoreMatchInfo data, Dictionary<string, object> json)
        {
            // rank
            if (json.ContainsKey("RA") && json["RA"] != null)
                data.Rank = System.Convert.ToInt32(json["RA"]);
            // league
            if (json.ContainsKey("LE") && json["LE"] != null)
                data.League = System.Convert.ToInt32(json["LE"]);
            // league score
            if (json.ContainsKey("LS") && json["LS"] != null)
                data.LeagueScore = System.Convert.ToInt32(json["LS"]);
            // thumbnail
            if (json.ContainsKey("TH") && json["TH"] != null)
                data.Thumbnail = System.Convert.ToInt32(json["TH"]);
            // enter day key
            if (json.ContainsKey("EDK") && json["EDK"] != null)
                data.EnterDayKey = System.Convert.ToInt32(json["EDK"]);
            // enter music key
            if (json.ContainsKey("EMK") && json["EMK"] != null)
            {
                // The stored value must be a List<object>; the cast throws for any other type,
                // leaving the fields after this point unassigned.
                List<object> dlv2 = (List<object>)json["EMK"];
                // The old EnterMusicKey list is discarded instead of appended to, so reading the
                // same dictionary twice gives the same list, not a doubled one.
                data.EnterMusicKey = new List<int>();
                foreach (var element in dlv2)
                {
                    // Null elements become 0 and numeric strings are parsed, so ["3", null] yields
                    // 3 and 0.
                    data.EnterMusicKey.Add(System.Convert.ToInt32(element));
                }
            }
            // music attribute
            if (json.ContainsKey("MA") && json["MA"] != null)
                data.MusicAttribute = System.Convert.ToInt32(json["MA"]);
            // reward count
            if (json.ContainsKey("RC") && json["RC"] != null)
                data.RewardCount = System.Convert.ToInt32(json["RC"]);
            // is leave
            if (json.ContainsKey("IL") && json["IL"] != null)
                data.IsLeave = System.Convert.ToBoolean(json["IL"]);
        }
        /// <summary>
        /// Same layout as Serialize_ScoreMatchInfo, except that league point goes under "LP" and
        /// the day and music keys go under "ED" and "EM".
        /// </summary>
        public static void Serialize_PointMatchInfo(PointMatchInfo data, ref Dictionary<string, object> json)
        {
            // rank
            json["RA"] = data.Rank;
            // league
            json["LE"] = data.League;
            // league point
            json["LP"] = data.LeaguePoint;
            // 유저 썸네일
            json["TH"] = data.Thumbnail;
            // enter day key
            json["ED"] = data.EnterDayKey;
            // enter music key
            if (data.EnterMusicKey != null)
            {
                // Builds a separate List<object> so that the stored array has the element type
                // Deserialize_PointMatchInfo casts to.
                List<object> list = new List<object>();
                foreach (var element in data.EnterMusicKey)
                {
                    list.Add(element);
                }
                // Skipped when EnterMusicKey is null, so a reused dictionary keeps any earlier
                // "EM" entry.
                json["EM"] = list;
            }
            // music attribute
            json["MA"] = data.MusicAttribute;
            // reward count
            json["RC"] = data.RewardCount;
            // is leave
            json["IL"] = data.IsLeave;
        }
        /// <summary>
        /// Reads the point match record from the keys Serialize_PointMatchInfo writes. Each absent
        /// or null key keeps the existing value, and the integer fields throw OverflowException
        /// past Int32 range.
        /// </summary>
        public static void Deserialize_PointMatchInfo(ref PointMatchInfo data, Dictionary<string, object> json)
        {
            // rank
            if (json.ContainsKey("RA") && json["RA"] != null)
                data.Rank = System.Convert.ToInt32(json["RA"]);
            // league
            if (json.ContainsKey("LE") && json["LE"] != null)
                data.League = System.Convert.ToInt32(json["LE"]);
            // league point
            if (json.ContainsKey("LP") && json["LP"] != null)
                data.LeaguePoint = System.Convert.ToInt32(json["LP"]);
            // thumbnail
            if (json.ContainsKey("TH") && json["TH"] != null)
                data.Thumbnail = System.Convert.ToInt32(json["TH"]);
            // enter day key
            if (json.ContainsKey("ED") && json["ED"] != null)
                data.EnterDayKey = System.Convert.ToInt32(json["ED"]);
            // enter music key
            if (json.ContainsKey("EM") && json["EM"] != null)
            {
                // Casts to List<object> exactly; an array stored as another collection type throws
                // InvalidCastException here.
                List<object> dlv2 = (List<object>)json["EM"];
                // A new list replaces the old one, so an empty "EM" array leaves an empty
                // EnterMusicKey, while a missing "EM" keeps the old list.
                data.EnterMusicKey = new List<int>();
                foreach (var element in dlv2)
                {
                    // A double element such as 4.5 becomes 4 (ties go to the even neighbour), and
                    // 5.5 becomes 6.
                    data.EnterMusicKey.Add(System.Convert.ToInt32(element));
                }
            }
            // music attribute
            if (json.ContainsKey("MA") && json["MA"] != null)
                data.MusicAttribute = System.Convert.ToInt32(json["MA"]);
            // reward count
            if (json.ContainsKey("RC") && json["RC"] != null)
                data.RewardCount = System.Convert.ToInt32(json["RC"]);
            // is leave
            if (json.ContainsKey("IL") && json["IL"] != null)
                data.IsLeave = System.Convert.ToBoolean(json["IL"]);
        }
        /// <summary>
        /// Writes the act key, clear flag and reward star count, each unconditionally.
        /// </summary>
        public static void Serialize_ActInfo(ActInfo data, ref Dictionary<string, object> json)
        {
            // Act Key
            json["AK"] = data.ActKey;
            // is clear
            json["IC"] = data.IsClear;
            // reward star count
            json["RSC"] = data.RewardStarCount;
        }
        /// <summary>
        /// IsClear uses ToBoolean, so a stored 1 reads as true and 0 as false. ActKey and
        /// RewardStarCount throw OverflowException beyond Int32 range.
        /// </summary>
        public static void Deserialize_ActInfo(ref ActInfo data, Dictionary<string, object> json)
        {
            // act key
            if (json.ContainsKey("AK") && json["AK"] != null)
                data.ActKey = System.Convert.ToInt32(json["AK"]);
            // clear
            if (json.ContainsKey("IC") && json["IC"] != null)
                data.IsClear = System.Convert.ToBoolean(json["IC"]);
            // reward star count
            if (json.ContainsKey("RSC") && json["RSC"] != null)
                data.RewardStarCount = System.Convert.ToInt32(json["RSC"]);
        }
        /// <summary>
        /// Writes all five stage fields unconditionally; IsAllCombo is stored as whatever value the
        /// field holds.
        /// </summary>
        public static void Serialize_StageInfo(StageInfo data, ref Dictionary<string, object> json)
        {
            // stage key
            json["SK"] = data.StageKey;
            // star count
            json["SC"] = data.StarCount;
            // music group key
            json["MGK"] = data.MusicGroupKey;
            // clear count
            json["CC"] = data.ClearCount;
            // is all combo
            json["IAC"] = data.IsAllCombo;
        }
        /// <summary>
        /// IsAllCombo accepts a number or a "True"/"False" string. The four integer fields throw
        /// OverflowException beyond Int32 range, and the fields before the failing one stay
        /// assigned.
        /// </summary>
        public static void Deserialize_StageInfo(ref StageInfo data, Dictionary<string, object> json)
        {
            // stage key
            if (json.ContainsKey("SK") && json["SK"] != null)
                data.StageKey = System.Convert.ToInt32(json["SK"]);
            // star count
            if (json.ContainsKey("SC") && json["SC"] != null)
                data.StarCount = System.Convert.ToInt32(json["SC"]);
            // music group key
            if (json.ContainsKey("MGK") && json["MGK"] != null)
                data.MusicGroupKey = System.Convert.ToInt32(json["MGK"]);
            // clear count
            if (json.ContainsKey("CC") && json["CC"] != null)
                data.ClearCount = System.Convert.ToInt32(json["CC"]);
            // is all combo
            if (json.ContainsKey("IAC") && json["IAC"] != null)
                data.IsAllCombo = System.Convert.ToBoolean(json["IAC"]);
        }
        /// <summary>
        /// Writes the two music fields, both unconditionally.
        /// </summary>
        public static void Serialize_MusicInfo(MusicInfo data, ref Dictionary<string, object> json)
        {
            // music key
            json["MK"] = data.MusicKey;
            // score
            json["SC"] = data.Score;
        }
        /// <summary>
        /// With neither key present, data stays unchanged, and the caller cannot tell that apart
        /// from a dictionary carrying the same values.
        /// </summary>
        public static void Deserialize_MusicInfo(ref MusicInfo data, Dictionary<string, object> json)
        {
            // music key
            if (json.ContainsKey("MK") && json["MK"] != null)
                data.MusicKey = System.Convert.ToInt32(json["MK"]);
            // score
            if (json.ContainsKey("SC") && json["SC"] != null)
                data.Score = System.Convert.ToInt32(json["SC"]);
        }
        /// <summary>
        /// Writes the per-music history fields under short keys, all unconditionally; "SC" is the
        /// score here, as in MusicInfo and StageInfo's star count key.
        /// </summary>
        public static void Serialize_SingleMusicHistInfo(SingleMusicHistInfo data, ref Dictionary<string, object> json)
        {
            // music group
            json["MG"] = data.MusicGroup;
            // score
            json["SC"] = data.Score;
            // all combo
            json["AC"] = data.AllCombo;
            // gold count
            json["GCN"] = data.GoldCnt;
            // silver count
            json["SCN"] = data.SilverCnt;
            // bronze count
            json["BCN"] = data.BronzeCnt;
        }
        /// <summary>
        /// AllCombo goes through ToBoolean, so 0 reads as false and any other number as true. The
        /// three medal counts are 32-bit. Absent keys keep the previous values.
        /// </summary>
        public static void Deserialize_SingleMusicHistInfo(ref SingleMusicHistInfo data, Dictionary<string, object> json)
        {
            // music group
            if (json.ContainsKey("MG") && json["MG"] != null)
                data.MusicGroup = System.Convert.ToInt32(json["MG"]);
            // score
            if (json.ContainsKey("SC") && json["SC"] != null)
                data.Score = System.Convert.ToInt32(json["SC"]);
            // all combo
            if (json.ContainsKey("AC") && json["AC"] != null)
                data.AllCombo = System.Convert.ToBoolean(json["AC"]);
            // gold count
            if (json.ContainsKey("GCN") && json["GCN"] != null)
                data.GoldCnt = System.Convert.ToInt32(json["GCN"]);
            // silver count
            if (json.ContainsKey("SCN") && json["SCN"] != null)
                data.SilverCnt = System.Convert.ToInt32(json["SCN"]);
            // bronze count
            if (json.ContainsKey("BCN") && json["BCN"] != null)
                data.BronzeCnt = System.Convert.ToInt32(json["BCN"]);
        }
        /// <summary>
        /// Writes season number, rank, score and reward, all unconditionally.
        /// </summary>
        public static void Serialize_SingleHistInfo(SingleHistInfo data, ref Dictionary<string, object> json)
        {
            // season num
            json["SN"] = data.SeasonNum;
            // rank
            json["RA"] = data.Rank;
            // score
            json["SC"] = data.Score;
            // reward
            json["RE"] = data.Reward;
        }
        /// <summary>
        /// Reads the four fields as 32-bit integers. A rank of 3.0 from the parser converts cleanly
        /// to 3, while a value such as 3000000000 throws OverflowException.
        /// </summary>
        public static void Deserialize_SingleHistInfo(ref SingleHistInfo data, Dictionary<string, object> json)
        {
            // season num
            if (json.ContainsKey("SN") && json["SN"] != null)
                data.SeasonNum = System.Convert.ToInt32(json["SN"]);
            // rank
            if (json.ContainsKey("RA") && json["RA"] != null)
                data.Rank = System.Convert.ToInt32(json["RA"]);
            // score
            if (json.ContainsKey("SC") && json["SC"] != null)
                data.Score = System.Convert.ToInt32(json["SC"]);
            // reward
            if (json.ContainsKey("RE") && json["RE"] != null)
                data.Reward = System.Convert.ToInt32(json["RE"]);
        }
        /// <summary>
        /// Writes rank, score and reward under the same keys SingleHistInfo uses.
        /// </summary>
        public static void Serialize_SinglePointHistInfo(SinglePointHistInfo data, ref Dictionary<string, object> json)
        {
            // rank
            json["RA"] = data.Rank;
            // score
            json["SC"] = data.Score;
            // reward
            json["RE"] = data.Reward;
        }
        /// <summary>
        /// Same keys and handling as Deserialize_SingleHistInfo minus the season number, so a
        /// SingleHistInfo dictionary also reads here, with "SN" ignored.
        /// </summary>
        public static void Deserialize_SinglePointHistInfo(ref SinglePointHistInfo data, Dictionary<string, object> json)
        {
            // rank
            if (json.ContainsKey("RA") && json["RA"] != null)
                data.Rank = System.Convert.ToInt32(json["RA"]);
            // score
            if (json.ContainsKey("SC") && json["SC"] != null)
                data.Score = System.Convert.ToInt32(json["SC"]);
            // reward
            if (json.ContainsKey("RE") && json["RE"] != null)
                data.Reward = System.Convert.ToInt32(json["RE"]);
        }
        /// <summary>
        /// Profile id and nick are strings and are written only when non-null. The three integer
        /// fields are always written.
        /// </summary>
        public static void Serialize_HardcoreHistInfo(HardcoreHistInfo data, ref Dictionary<string, object> json)
        {
            // season
            json["SE"] = data.Season;
            // rank
            json["RA"] = data.Rank;
            // course key
            json["CK"] = data.CourseKey;
            // 프로필 ID
            if (data.ProfileId != null)
                json["PID"] = data.ProfileId;
            // 유저 별명
            if (data.Nick != null)
                json["NI"] = data.Nick;
        }
        /// <summary>
        /// The string fields use a direct cast, so a numeric "PID" throws InvalidCastException
        /// instead of being turned into text. The integer fields before it have already been
        /// assigned by then.
        /// </summary>
        public static void Deserialize_HardcoreHistInfo(ref HardcoreHistInfo data, Dictionary<string, object> json)
        {
            // season
            if (json.ContainsKey("SE") && json["SE"] != null)
                data.Season = System.Convert.ToInt32(json["SE"]);
            // rank
            if (json.ContainsKey("RA") && json["RA"] != null)
                data.Rank = System.Convert.ToInt32(json["RA"]);
            // course key
            if (json.ContainsKey("CK") && json["CK"] != null)
                data.CourseKey = System.Convert.ToInt32(json["CK"]);
            // 프로필 ID
            if (json.ContainsKey("PID") && json["PID"] != null)
                data.ProfileId = (string)json["PID"];
            // 유저 별명
            if (json.ContainsKey("NI") && json["NI"] != null)
                data.Nick = (string)json["NI"];
        }
        /// <summary>
        /// Writes the day key, the music key list when non-null, and the music attribute.
        /// </summary>
        public static void Serialize_ScoreMatchMusicInfo(ScoreMatchMusicInfo data, ref Dictionary<string, object> json)
        {
            // day key
            json["DK"] = data.DayKey;
            // music key
            if (data.MusicKey != null)
            {
                // Copies MusicKey element by element into a List<object>, the type
                // Deserialize_ScoreMatchMusicInfo casts "MK" to.
                List<object> list = new List<object>();
                foreach (var element in data.MusicKey)
                {
                    list.Add(element);
                }
                // Assigned only after the copy finishes; with a null MusicKey no "MK" entry is
                // written.
                json["MK"] = list;
            }
            // music attribute
            json["MA"] = data.MusicAttribute;
        }
        /// <summary>
        /// Reads the score match music record. An absent "MK" keeps the old MusicKey list, while a
        /// present one replaces it.
        /// </summary>
        public static void Deserialize_ScoreMatchMusicInfo(ref ScoreMatchMusicInfo data, Dictionary<string, object> json)
        {
            // day key
            if (json.ContainsKey("DK") && json["DK"] != null)
                data.DayKey = System.Convert.ToInt32(json["DK"]);
            // music key
            if (json.ContainsKey("MK") && json["MK"] != null)
            {
                // Throws InvalidCastException if "MK" holds anything other than a List<object>.
                List<object> dlv2 = (List<object>)json["MK"];
                // A fresh list avoids appending to keys left over from an earlier read.
                data.MusicKey = new List<int>();
                foreach (var element in dlv2)
                {
                    // Null elements become 0, so [null] yields a one-element list holding 0.
                    data.MusicKey.Add(System.Convert.ToInt32(element));
                }
            }
            // music attribute
            if (json.ContainsKey("MA") && json["MA"] != null)
                data.MusicAttribute = System.Convert.ToInt32(json["MA"]);
        }
        /// <summary>
        /// Same keys and handling as Serialize_ScoreMatchMusicInfo, so both music records share one
        /// layout.
        /// </summary>
        public static void Serialize_PointMatchMusicInfo(PointMatchMusicInfo data, ref Dictionary<string, object> json)
        {
            // day key
            json["DK"] = data.DayKey;
            // music key
            if (data.MusicKey != null)
            {
                // Copies into a new List<object> so the dictionary does not share the record's
                // list instance.
                List<object> list = new List<object>();
                foreach (var element in data.MusicKey)
                {
                    list.Add(element);
                }
                // Skipped when MusicKey is null, so a reused dictionary can keep an older "MK"
                // entry.
                json["MK"] = list;
            }
            // music attribute
            json["MA"] = data.MusicAttribute;
        }
        /// <summary>
        /// Reads the point match music record with the same keys as the score match variant, so a
        /// dictionary written by either type reads into the other.
        /// </summary>
        public static void Deserialize_PointMatchMusicInfo(ref PointMatchMusicInfo data, Dictionary<string, object> json)
        {
            // day key
            if (json.ContainsKey("DK") && json["DK"] != null)
                data.DayKey = System.Convert.ToInt32(json["DK"]);
            // music key
            if (json.ContainsKey("MK") && json["MK"] != null)
            {
                // The stored array must be a List<object>; otherwise this cast throws and the
                // music attribute is left unread.
                List<object> dlv2 = (List<object>)json["MK"];
                // The new list replaces the old MusicKey, so the result holds exactly the stored
                // elements.
                data.MusicKey = new List<int>();
                foreach (var element in dlv2)
                {
                    // Numeric strings are parsed and doubles rounded to the nearest integer, ties
                    // to even.
                    data.MusicKey.Add(System.Convert.ToInt32(element));
                }
            }
            // music attribute
            if (json.ContainsKey("MA") && json["MA"] != null)
                data.MusicAttribute = System.Convert.ToInt32(json["MA"]);
        }
        /// <summary>
        /// Writes the friend entry; ProfileID only when non-null, everything else unconditionally.
        /// CampaignStep is stored under "LSN" rather than the "CS" key CampaignInfo uses, so each
        /// record must be read with its own method.
        /// </summary>
        public static void Serialize_FriendListInfo(FriendListInfo data, ref Dictionary<string, object> json)
        {
            // uid
            json["UID"] = data.UID;
            // profile id
            if (data.ProfileID != null)
                json["PID"] = data.ProfileID;
            // stam on off
            json["SO"] = data.StaminaOnOff;
            // last login time
            json["LLT"] = data.LastLoginTime;
            // gift send last time
            json["GSR"] = data.GiftSendLastTime;
            // boast send last time
            json["BSR"] = data.BoastSendLastTime;
            // invite last time
            json["ILT"] = data.InviteLastTime;
            // campaign step
            json["LSN"] = data.CampaignStep;
            // campaign clear time
            json["CCT"] = data.CampaignClearTime;
        }
        /// <summary>
        /// UID is read as 64-bit, while the four time fields and the two campaign fields are
        /// 32-bit. A stored value past 2147483647 therefore throws OverflowException and leaves the
        /// fields after it unassigned. StaminaOnOff is read as an integer, so a stored true or
        /// false converts to 1 or 0.
        /// </summary>
        public static void Deserialize_FriendListInfo(ref FriendListInfo data, Dictionary<string, object> json)
        {
            // uid
            if (json.ContainsKey("UID") && json["UID"] != null)
                data.UID = System.Convert.ToInt64(json["UID"]);
            // profile id
            if (json.ContainsKey("PID") && json["PID"] != null)
                data.ProfileID = (string)json["PID"];
            // stam on off
            if (json.ContainsKey("SO") && json["SO"] != null)
                data.StaminaOnOff = System.Convert.ToInt32(json["SO"]);
            // last login time
            if (json.ContainsKey("LLT") && json["LLT"] != null)
                data.LastLoginTime = System.Convert.ToInt32(json["LLT"]);
            // gift send last time
            if (json.ContainsKey("GSR") && json["GSR"] != null)
                data.GiftSendLastTime = System.Convert.ToInt32(json["GSR"]);
            // boast send last time
            if (json.ContainsKey("BSR") && json["BSR"] != null)
                data.BoastSendLastTime = System.Convert.ToInt32(json["BSR"]);
            // invite last time
            if (json.ContainsKey("ILT") && json["ILT"] != null)
                data.InviteLastTime = System.Convert.ToInt32(json["ILT"]);
            // campaign step
            if (json.ContainsKey("LSN") && json["LSN"] != null)
                data.CampaignStep = System.Convert.ToInt32(json["LSN"]);
            // campaign clear time
            if (json.ContainsKey("CCT") && json["CCT"] != null)
                data.CampaignClearTime = System.Convert.ToInt32(json["CCT"]);
        }
    }
}
