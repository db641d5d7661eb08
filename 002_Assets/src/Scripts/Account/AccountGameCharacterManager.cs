/*
 * Keeps the client-side roster of game characters and the team line-ups built from it. Clear, run
 * from Login, creates one AccountGameCharacter per base character from XtsDataManager. Server
 * CharacterInfo records are then matched to those objects by CharacterKey and registered by serial
 * in m_dictHaveGameCharacterSlr. PresetCharacterInfo records fill the per-team slot arrays, which
 * are keyed by a byte team index and shared by the Equip, IsEquiped, star and playability queries.
 * Recommendation scoring is a separate pass: RecommendGamecharSet marks the five characters of a
 * team skill and pushes scores into them, and RecommendGamecharClear resets them.
 */
using UnityEngine;
using BaseCommon;
using System.Collections.Generic;

/// <summary>
/// Character information are held on the game side.
/// Client note single tone.
/// </summary>
public class AccountGameCharacterManager : Singleton<AccountGameCharacterManager>
{
    /// <summary>
    /// Maps a character serial to its roster object. It holds only characters that RefreshCharacter
    /// has matched, while m_vGameCharacter holds one entry for every base character. Lookups by
    /// serial fail until Login or RefreshCharacter has filled it.
    /// </summary>
    private Dictionary<long, AccountGameCharacter> m_dictHaveGameCharacterSlr = new Dictionary<long, AccountGameCharacter>();
    /// <summary>
    /// One entry per base character, filled by Clear; lookups by character id search this list
    /// linearly.
    /// </summary>
    private List<AccountGameCharacter> m_vGameCharacter = new List<AccountGameCharacter>();

    /// <summary>
    /// Team index to a fixed array of slots. Arrays are created on first request and are only
    /// removed by Clear. Callers that get an array and write into it change the stored team
    /// directly.
    /// </summary>
    private Dictionary<byte, AccountGameCharacter[]> m_dictEquipGameCharacters = new Dictionary<byte, AccountGameCharacter[]>();

    /// <summary>
    /// Appends a new character for the base id to the roster list only; it reaches the serial
    /// dictionary later, when RefreshCharacter matches it.
    /// </summary>
    private AccountGameCharacter
    AddGameCharacter (BaseCommon.BaseCharacter baseCharacter)
    {
        AccountGameCharacter p = new AccountGameCharacter (baseCharacter.Id);

        this.m_vGameCharacter.Add (p);

        return p;
    }

    /// <summary>
    /// Does nothing when the music group has no team skill. In single-ranking mode an extra event
    /// effect comes from the current season's ranking team skill, and in showcase mode from the
    /// selected stage's teamSkill; in other modes there is none. Each of the five Char ids is then
    /// looked up in the roster, marked recommended and, when the base effect exists, given its
    /// scores.
    /// </summary>
    public void RecommendGamecharSet(int m_musicGroupkey)
    {
        BaseTeam_Skill recommendtskill = MonoSingleton<XtsDataManager>.Instance.GetTeamSkill(m_musicGroupkey);
        if (recommendtskill != null)
        {
            BaseTeam_Skill_Effect recommendtskill_effect;
            BaseTeam_Skill_Effect recommendtskill_event_effect = null;

            recommendtskill_effect = MonoSingleton<XtsDataManager>.Instance.GetTeamSkillEffect(recommendtskill.SkillId);
            if (Singleton<GlobalData>.Instance.GameMode == RCommon.eGameMode.SingleRankingMode)
            {               
                recommendtskill_event_effect = MonoSingleton<XtsDataManager>.Instance.GetTeamSkillEffect(MonoSingleton<XtsDataManager>.Instance.GetSingleRankTeamSkill(Singleton<AccountRankingManager>.Instance.GetCurrentSeasonNumber(), m_musicGroupkey));

            }
            else if(Singleton<GlobalData>.Instance.GameMode==RCommon.eGameMode.ShowCaseMode)
            {
                recommendtskill_event_effect = MonoSingleton<XtsDataManager>.Instance.GetTeamSkillEffect((int)Singleton<GlobalData>.Instance.SelectedStageInfo.teamSkill);
            }
           
            // The five character ids go into a list so that one loop handles every member of the
            // team skill in the same way.
            List <int> _listRecommendCharId = new List<int>();
            _listRecommendCharId.Add(recommendtskill.Char1);
            _listRecommendCharId.Add(recommendtskill.Char2);
            _listRecommendCharId.Add(recommendtskill.Char3);
            _listRecommendCharId.Add(recommendtskill.Char4);
            _listRecommendCharId.Add(recommendtskill.Char5);
           

            for(int i = 0; i < _listRecommendCharId.Count; ++i)
            {
                AccountGameCharacter _recommendCharacter=m_vGameCharacter.Find((AccountGameCharacter p) => { return p.CharacterId == _listRecommendCharId[i]; });
                _recommendCharacter.IsRecommendCheck(true);
                // RecommendStarScore receives two type/value pairs: SkillType with SkillValue, and
                // SkillType3 with SkillValue4. With an event effect its values are added to the
                // base values, but the base types are kept. For example, a base SkillValue of 10
                // plus an event SkillValue of 5 passes 15.
                if(recommendtskill_effect!=null)
                {
                    _recommendCharacter.
                       RecommendStarScore((CommonDefine.AddEquipType)recommendtskill_effect.SkillType, recommendtskill_event_effect == null ? recommendtskill_effect.SkillValue : recommendtskill_effect.SkillValue + recommendtskill_event_effect.SkillValue,
                        (CommonDefine.AddEquipType)recommendtskill_effect.SkillType3, recommendtskill_event_effect == null ? recommendtskill_effect.SkillValue4 : recommendtskill_effect.SkillValue4 + recommendtskill_event_effect.SkillValue4);
                    // SkillType 1 routes the first value to the flat-add score and any other type
                    // routes it to the percent score. The same rule applies to the second pair
                    // through SkillType3, and again to each event effect below.
                    if (recommendtskill_effect.SkillType == 1)
                    {
                        _recommendCharacter.RecommendAddScore((CommonDefine.AddEquipType)recommendtskill_effect.SkillEffectID, recommendtskill_effect.SkillValue);
                    }
                    else
                    {
                        _recommendCharacter.RecommendPercentScore((CommonDefine.AddEquipType)recommendtskill_effect.SkillEffectID, recommendtskill_effect.SkillValue);
                    }
                    //type3
                    if (recommendtskill_effect.SkillType3 == 1)
                    {
                        _recommendCharacter.RecommendAddScore((CommonDefine.AddEquipType)recommendtskill_effect.SkillEffectID2, recommendtskill_effect.SkillValue4);
                    }
                    else
                    {
                        _recommendCharacter.RecommendPercentScore((CommonDefine.AddEquipType)recommendtskill_effect.SkillEffectID2, recommendtskill_effect.SkillValue4);
                    }
                    // The event effect is only applied inside the base-effect check. Without a
                    // base effect, nothing is scored even in event modes.
                    if (recommendtskill_event_effect!=null)
                    {                        
                        if (recommendtskill_event_effect.SkillType == 1)
                        {
                            _recommendCharacter.RecommendAddScore((CommonDefine.AddEquipType)recommendtskill_event_effect.SkillEffectID, recommendtskill_event_effect.SkillValue);
                        }
                        else
                        {
                            _recommendCharacter.RecommendPercentScore((CommonDefine.AddEquipType)recommendtskill_event_effect.SkillEffectID, recommendtskill_event_effect.SkillValue);
                        }


                        //type3
                        if (recommendtskill_event_effect.SkillType3 == 1)
                        {
                            _recommendCharacter.RecommendAddScore((CommonDefine.AddEquipType)recommendtskill_event_effect.SkillEffectID2, recommendtskill_event_effect.SkillValue4);
                        }
                        else
                        {
                            _recommendCharacter.RecommendPercentScore((CommonDefine.AddEquipType)recommendtskill_event_effect.SkillEffectID2, recommendtskill_event_effect.SkillValue4);
                        }                        
                    }

                }
            }
        }
    }

    /// <summary>
    /// Recommends the game characters clear.
    /// </summary>
    public void RecommendGamecharClear()
    {
        // Resets the flag and the scores of every character currently marked recommended, so a
        // later RecommendGamecharSet starts from zero.
        List<AccountGameCharacter> _findRecommendCharaters = m_vGameCharacter.FindAll((AccountGameCharacter p) => { bool isRecommend = true; return p.IsRecommend == isRecommend; });
        if (_findRecommendCharaters.Count > 0)
        {
            for (int i = 0; i < _findRecommendCharaters.Count; i++)
            {
                _findRecommendCharaters[i].IsRecommendCheck(false);
                _findRecommendCharaters[i].RecommendClearScore();
            }
        }
    }

	/// <summary>
	/// Get the active character considered the recommended.
	/// </summary>
	/// <returns>The recommend active character.</returns>
    public List<AccountGameCharacter> GetRecommendActiveCharacter()
    {
        // Returns a new list of characters that are both recommended and active.
        return m_vGameCharacter.FindAll((AccountGameCharacter p) => { return p.IsRecommend && p.IsActive; });
    }

	/// <summary>
	/// Returns the active recommended characters that are not yet equipped in the team.
	/// </summary>
	/// <returns>The recommend character equip active.</returns>
    public List<AccountGameCharacter> GetRecommendCharacterEquipActive(byte team_index)
    {
        // Keeps the recommended active characters that are not in the given team, as judged by
        // each character's own IsEquiped.
        var list = GetRecommendActiveCharacter();
        List<AccountGameCharacter> found_list = new List<AccountGameCharacter>();
        for (int i = 0; i < list.Count; ++i)
        {
            if (!list[i].IsEquiped(team_index))
            {
                found_list.Add(list[i]);
            }
        }
        return found_list;
    }

	/// <summary>
	/// Get the recommended star points of the equipped recommended characters.
	/// </summary>
	/// <returns>The equip game characters recommend star point.</returns>
	/// <param name="team_index">Team index.</param>
    public int GetEquipGameCharactersRecommendStar(byte team_index, ref int equipCount)
    {
        // equipCount is reset, then counts only the non-null recommended slot entries, and the sum
        // covers those same entries. Example: a team holds three characters and two of them are
        // recommended with scores 40 and 60; this returns 100 and sets equipCount to 2. An unknown
        // team gets an empty array from GetEquipGameCharacter and gives 0.
        equipCount = 0;
        AccountGameCharacter[] equips = GetEquipGameCharacter(team_index);
        int value = 0;
        for(int i = 0; i < equips.Length; ++i)
        {
            if(equips[i] == null || !equips[i].IsRecommend)
            {
                continue;
            }
            value += equips[i].GetRecommendStarScore;
            ++equipCount;
        }
        return value;
    }

    /// <summary>
    /// The active character who determines whether there is a recommended.
    /// </summary>
    /// <returns><c>true</c>, if active recommend was ison, <c>false</c> otherwise.</returns>
    /// <param name="teamIndex">Team index.</param>
    public bool IsActiveRecommend(byte teamIndex)
    {
        // True when at least one active recommended character is not yet in the team.
        var gameChar = m_vGameCharacter.Find((AccountGameCharacter p) => { return p.IsActive && p.IsRecommend && !p.IsEquiped(teamIndex); });
        if (gameChar == null)
        {
            return false;
        }
        return true;
    }

	public int GetActiveRecommendCharacterCount(byte teamIndex)
	{
		// Counts active recommended characters that are in the team, the opposite filter to
		// IsActiveRecommend.
		return m_vGameCharacter.FindAll((AccountGameCharacter p) => { return p.IsActive && p.IsRecommend && p.IsEquiped(teamIndex); }).Count;
	}

	public int GetActiveRecommendCharacterPossibleEquipCount()
	{
		// Counts every active recommended character, regardless of team.
		return m_vGameCharacter.FindAll((AccountGameCharacter p) => { return p.IsActive && p.IsRecommend; }).Count;
	}

    /// <summary>
    /// Empties all three collections and rebuilds the roster from base data. Previously returned
    /// character objects and team arrays are no longer the ones the manager holds.
    /// </summary>
    private void Clear ()
    {
        this.m_dictHaveGameCharacterSlr.Clear ();
        this.m_vGameCharacter.Clear ();
        this.m_dictEquipGameCharacters.Clear ();

        List<BaseCommon.BaseCharacter> baseCharacterList = MonoSingleton<XtsDataManager>.Instance.GetBaseCharacters ();
        foreach (BaseCommon.BaseCharacter baseCharacter in baseCharacterList)
        {
            this.AddGameCharacter (baseCharacter);
        }
    }

    public void Login (List<RCommon.CharacterInfo> vCharacter, List<RCommon.PresetCharacterInfo> vCharacterEquipInfo)
    {
        // Clear must come first. Characters are refreshed before presets because
        // RefreshCharacterEquip resolves slots through the serial dictionary that the first loop
        // fills. check_new is false here, so logging in saves no new-character flags.
        this.Clear ();
        for (int i = 0, nSize = vCharacter.Count; i < nSize; i++)
        {
            this.RefreshCharacter (vCharacter[i], false);
        }
        for (int i = 0, nSize = vCharacterEquipInfo.Count; i < nSize; i++)
        {
            this.RefreshCharacterEquip (vCharacterEquipInfo[i]);
        }
    }

    /// <summary>
    /// Finds the roster entry by CharacterKey without the active check and refreshes it; unknown
    /// keys are ignored. Only the first time a serial is seen is it added to the dictionary and, if
    /// check_new is set, are the new-character and gacha flags saved. Later refreshes of the same
    /// serial save nothing.
    /// </summary>
    public void RefreshCharacter (RCommon.CharacterInfo characterInfo, bool check_new = true)
    {
        if (characterInfo == null)
        {
            return;
        }

        AccountGameCharacter accountGameCharacter;
        if (this.TryGetGameCharacterFromCharId (characterInfo.CharacterKey, false, out accountGameCharacter))
        {
            accountGameCharacter.RefreshCharacter (characterInfo);

            if (!this.m_dictHaveGameCharacterSlr.ContainsKey (characterInfo.CharacterSrl))
            {
                this.m_dictHaveGameCharacterSlr.Add (characterInfo.CharacterSrl, accountGameCharacter);
			    if (check_new)
			    {
				    Singleton<LocalData>.Instance.SaveNewCharFlag (characterInfo.CharacterKey);
				    Singleton<LocalData>.Instance.SaveNewGachaCharFlag (characterInfo.CharacterKey);
			    }
            }
        }
    }

    /// <summary>
    /// Rebuilds the team array named by Slot. Every current member gets Equip(false), then the five
    /// CharacterEquip serials are resolved, and unknown serials leave null in their slot. The
    /// second Equip argument is true only for the index equal to character_leader_position. The
    /// array needs at least five entries.
    /// </summary>
    public void RefreshCharacterEquip (RCommon.PresetCharacterInfo characterEquipInfo)
    {
        if (characterEquipInfo == null)
        {
            return;
        }

        AccountGameCharacter[] characters = this.GetEquipGameCharacter (characterEquipInfo.Slot);

        // The existing information initialized.
        for (int i = 0, nSize = characters.Length; i < nSize; i++)
        {
            if (characters[i] == null)
            {
                continue;
            }

            characters[i].Equip (false);
        }

        AccountGameCharacter accountGameCharacter;

        this.TryGetGameCharacterFromCharSrl (characterEquipInfo.CharacterEquip1, out accountGameCharacter);
        characters[0] = accountGameCharacter;
        if (characters[0] != null) characters[0].Equip (true, (int)CommonDefine.character_leader_position == 0);
        this.TryGetGameCharacterFromCharSrl (characterEquipInfo.CharacterEquip2, out accountGameCharacter);
        characters[1] = accountGameCharacter;
        if (characters[1] != null) characters[1].Equip (true, (int)CommonDefine.character_leader_position == 1);
        this.TryGetGameCharacterFromCharSrl (characterEquipInfo.CharacterEquip3, out accountGameCharacter);
        characters[2] = accountGameCharacter;
        if (characters[2] != null) characters[2].Equip (true, (int)CommonDefine.character_leader_position == 2);
        this.TryGetGameCharacterFromCharSrl (characterEquipInfo.CharacterEquip4, out accountGameCharacter);
        characters[3] = accountGameCharacter;
        if (characters[3] != null) characters[3].Equip (true, (int)CommonDefine.character_leader_position == 3);
        this.TryGetGameCharacterFromCharSrl (characterEquipInfo.CharacterEquip5, out accountGameCharacter);
        characters[4] = accountGameCharacter;
        if (characters[4] != null) characters[4].Equip (true, (int)CommonDefine.character_leader_position == 4);
    }

    /// <summary>
    /// Refreshes the character item equip.
    /// </summary>
    /// <param name="item_equip_srl">Item equip srl.</param>
    public void RefreshChracterItemEquip (long item_equip_srl)
    {
        AccountGameCharacterItem item = null;
		AccountGameCharacter acc = null;
		// Scans every character's item slots for the serial. It then re-runs UpdateData with the
		// item's own serial, so the item re-reads its data from AccountItemManager. When the
		// serial is not found, nothing changes.
		bool found = this.TryGetGameCharacterFromEquipSrl (item_equip_srl, out item, out acc);
		if (!found)
        {
            return;
        }

        item.UpdateData (item.ItemSrl, acc);
    }

    /// <summary>
    /// With isCheckGained false, any roster entry with the id matches; with true, only an active
    /// one does. Returns false with a null out value when nothing matches.
    /// </summary>
    public bool TryGetGameCharacterFromCharId (int charId, bool isCheckGained, out AccountGameCharacter gameChar)
    {
        gameChar = null;

        AccountGameCharacter accountGameCharacter;

        if (!isCheckGained)
        {
            accountGameCharacter = this.m_vGameCharacter.Find (delegate (AccountGameCharacter r)
            {
                return r.CharacterId == charId;
            });
        }
        else
        {
            accountGameCharacter = this.m_vGameCharacter.Find (delegate (AccountGameCharacter r)
            {
                bool check = true;
                return r.CharacterId == charId && r.IsActive == check;
            });
        }
        if (accountGameCharacter == null)
        {
            return false;
        }

        gameChar = accountGameCharacter;
        return true;
    }

    /// <summary>
    /// Succeeds only for serials registered by RefreshCharacter.
    /// </summary>
    public bool TryGetGameCharacterFromCharSrl (long charSrl, out AccountGameCharacter gameChar)
    {
        return this.m_dictHaveGameCharacterSlr.TryGetValue (charSrl, out gameChar);
    }

	/// <summary>
	/// Slot index idx is queried as ItemType idx + 1, so indexes 0 to max_equip_slot - 1 map to
	/// item types 1 to max_equip_slot. Returns the first match in roster order.
	/// </summary>
	private bool TryGetGameCharacterFromEquipSrl(long item_equip_srl, out AccountGameCharacterItem gameCharItem, out AccountGameCharacter gameChar)
	{
		gameCharItem = null;
		gameChar = null;
		var it = this.m_vGameCharacter.GetEnumerator ();
		while (it.MoveNext ()) {
            for (int idx = 0, end = (int)CommonDefine.max_equip_slot; idx < end; ++idx)
			{
                var item = it.Current.GetAccountGameCharacterItem ((CommonDefine.ItemType)( idx + 1));
				if (item == null) {
					continue;
				}
				if (item.ItemSrl == item_equip_srl) {
					gameChar = it.Current;
					gameCharItem = item;
					return true;
				}
			}
		}
		return false;
	}

    /// <summary>
    /// Sums StarPoint over the filled slots; empty slots add nothing.
    /// </summary>
    public int GetEquipGameCharactersStar(byte team_index){
        AccountGameCharacter[] equips = this.GetEquipGameCharacter(team_index);
        int value = 0;
        for (int i = 0; i < equips.Length; ++i)
        {
            if (equips[i] == null)
            {
                continue;
            }
            value += equips[i].StarPoint;
        }
        return value;
    }

    /// <summary>
    /// Creates and stores a team_character_count array on first use. It therefore never returns
    /// null, and even read-only queries add an entry for the team.
    /// </summary>
    public AccountGameCharacter[] GetEquipGameCharacter (byte team_index)
    {
        AccountGameCharacter[] accountGameCharacters = null;

        if (!this.m_dictEquipGameCharacters.TryGetValue (team_index, out accountGameCharacters))
        {
            accountGameCharacters = new AccountGameCharacter[(int)CommonDefine.team_character_count];
            this.m_dictEquipGameCharacters.Add (team_index, accountGameCharacters);
        }

        return accountGameCharacters;
    }

	/// <summary>
	/// Free play is getting information about the equipment characters.
	/// </summary>
	/// <returns>The game character.</returns>
	/// <param name="music_group">Music group.</param>
	public AccountGameCharacter[] GetFreePlayGameCharacter(int music_group){
		// Returns null when the music group has no free-play data. Otherwise it builds five new
		// characters that are not roster entries. Each has its own slot character id, but all
		// share the same level, skill level, four equipment ids and enchant. team_character_count
		// must be at least five.
		AccountGameCharacter[] ret = null;
        BaseFree_Music free_music = MonoSingleton<XtsDataManager>.Instance.GetFreeMusic (music_group);
		if (free_music == null) {
			return ret;
		}
        ret = new AccountGameCharacter[(int)CommonDefine.team_character_count];
        ret[0] = new AccountGameCharacter(free_music.CharacterIdSlot1, free_music.CharacterLevel, free_music.CharacterSkillLevel, free_music.EquipItemIdSlot1, free_music.EquipItemIdSlot2, free_music.EquipItemIdSlot3, free_music.EquipItemIdSlot4, free_music.EquipItemEnchant);
        ret[1] = new AccountGameCharacter(free_music.CharacterIdSlot2, free_music.CharacterLevel, free_music.CharacterSkillLevel, free_music.EquipItemIdSlot1, free_music.EquipItemIdSlot2, free_music.EquipItemIdSlot3, free_music.EquipItemIdSlot4, free_music.EquipItemEnchant);
        ret[2] = new AccountGameCharacter(free_music.CharacterIdSlot3, free_music.CharacterLevel, free_music.CharacterSkillLevel, free_music.EquipItemIdSlot1, free_music.EquipItemIdSlot2, free_music.EquipItemIdSlot3, free_music.EquipItemIdSlot4, free_music.EquipItemEnchant);
        ret[3] = new AccountGameCharacter(free_music.CharacterIdSlot4, free_music.CharacterLevel, free_music.CharacterSkillLevel, free_music.EquipItemIdSlot1, free_music.EquipItemIdSlot2, free_music.EquipItemIdSlot3, free_music.EquipItemIdSlot4, free_music.EquipItemEnchant);
        ret[4] = new AccountGameCharacter(free_music.CharacterIdSlor5, free_music.CharacterLevel, free_music.CharacterSkillLevel, free_music.EquipItemIdSlot1, free_music.EquipItemIdSlot2, free_music.EquipItemIdSlot3, free_music.EquipItemIdSlot4, free_music.EquipItemEnchant);
		return ret;
	}

    /// <summary>
    /// Unlike GetEquipGameCharacter, this does not create a team. An unknown team is not playable,
    /// and neither is a team with any empty slot.
    /// </summary>
    public bool IsPlayable (byte team_index)
    {
        if (!this.m_dictEquipGameCharacters.ContainsKey (team_index))
        {
            return false;
        }

        AccountGameCharacter[] accountGameCharacters = this.m_dictEquipGameCharacters[team_index];
        for (int i = 0, nSize = accountGameCharacters.Length; i < nSize; i++)
        {
            if (accountGameCharacters[i] == null)
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Collects every filled slot of every team into a new array; a character placed in several
    /// teams appears once per team.
    /// </summary>
    public AccountGameCharacter[] GetEquipGameCharacterAll ()
    {
        List<AccountGameCharacter> list = new List<AccountGameCharacter> ();
        var it = m_dictEquipGameCharacters.GetEnumerator ();
        while (it.MoveNext ()) {
            var char_arr = it.Current.Value;
            for (int idx = 0, end = char_arr.Length; idx < end; ++idx)
            {
                if (char_arr[idx] == null)
                {
                    continue;
                }
                list.Add (char_arr[idx]);
            }
        }
        return list.ToArray ();
    }

    /// <summary>
    /// Equipped specified character.
    /// </summary>
    /// <param name="slotNumber">Position.</param>
    /// <param name="characterSrl">Character srl.</param>
    public void Equip(byte team_index, int slotNumber, long characterSrl)
    {
        // Empties the target slot first and calls Equip(false) on its occupant. If the new
        // character is already in this team by its own flag, its old slot is nulled so it holds
        // only one slot. It then takes slotNumber and is flagged leader when that index equals
        // character_leader_position. Example: moving a character from slot 3 to slot 0 nulls slot
        // 3 and fills slot 0. An unknown serial leaves the slot empty.
        var equips = this.GetEquipGameCharacter(team_index);
        if (equips[slotNumber] != null)
        {
            equips[slotNumber].Equip(false);
            equips[slotNumber] = null;
        }

        AccountGameCharacter character;

        if (this.TryGetGameCharacterFromCharSrl(characterSrl, out character))
        {
            if (character.IsEquiped(team_index))
            {
                for (int i = equips.Length, j = 0; j < i; ++j)
                {
                    if (equips[j] != null && equips[j].CharacterSrl == characterSrl)
                    {
                        equips[j] = null;
                        break;
                    }
                }
            }
            equips[slotNumber] = character;
            character.Equip(true, slotNumber == (int)CommonDefine.character_leader_position);
        }
        else
        {
            equips[slotNumber] = null;
        }
    }

    /// <summary>
    /// Presence or absence equipped specified character.
    /// </summary>
    /// <returns>The equiped.</returns>
    /// <param name="target_char">Target char.</param>
    public bool IsEquiped(byte team_index, AccountGameCharacter target_char)
    {
        // Compares by reference, so only the same object matches; a different object with an equal
        // serial does not.
        if (this.m_dictEquipGameCharacters.ContainsKey(team_index))
        {
            for (int i = 0, j = this.m_dictEquipGameCharacters[team_index].Length; i < j; ++i)
            {
                if (this.m_dictEquipGameCharacters[team_index][i] == target_char)
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Presence or absence equipped specified character.
    /// </summary>
    /// <returns>The equiped.</returns>
    /// <param name="char_srl">Char srl.</param>
    public bool IsEquiped(byte team_index, long char_srl)
    {
        // Compares serials and skips empty slots; returns false for a team that was never created.
        if (m_dictEquipGameCharacters.ContainsKey(team_index))
        {
            var char_list = m_dictEquipGameCharacters[team_index];
            for (int idx = 0, end = char_list.Length; idx < end; ++idx)
            {
                if (char_list[idx] != null && char_list[idx].CharacterSrl == char_srl)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Gets all the characters in your possession.
    /// </summary>
    /// <returns>The game characters.</returns>
    public List<AccountGameCharacter> GetGameCharacters()
    {
        // Returns the live list, not a copy, so changes made by callers alter the roster.
        return this.m_vGameCharacter;
    }

    /// <summary>
    /// We get all the possession of a character.
    /// </summary>
    /// <returns>The game characters.</returns>
    public List<AccountGameCharacter> GetActiveGameCharacters()
    {
        // Returns a new list holding only active characters.
        return this.m_vGameCharacter.FindAll((AccountGameCharacter r) => { return r.IsActive; });
    }

    /// <summary>
    /// Gets the character's attribute values.
    /// </summary>
    /// <returns>The character attribute.</returns>
    /// <param name="character_id">Character identifier.</param>
    public CommonDefine.AddEquipType GetCharacterAttribute(int character_id)
    {
        // The attribute is read from the grade-effect row at the character's GradeMin. Returns
        // None when either the base character or that row is missing.
        BaseCharacter character = null;
        MonoSingleton<XtsDataManager>.Instance.TryGetBaseCharacter(character_id, out character);
        if (character == null)
        {
            return CommonDefine.AddEquipType.None;
        }
        BaseCharacter_Grade_Effect grade;
        MonoSingleton<XtsDataManager>.Instance.TryGetBaseGradeEffect(character.GradeEffectKey, character.GradeMin, out grade);
        if (grade == null)
        {
            return CommonDefine.AddEquipType.None;
        }

        return (CommonDefine.AddEquipType)grade.AttrId;
    }
}
