/*
 * Runs the scoring, HP and skill logic for one play session of a party of characters, and reports
 * each change through public Action events. OnEnable subscribes to PatternPlayer, so each judged
 * note arrives at OnJudgment. OnJudgment updates the counters in gameData, then calls UpdateSkill,
 * then Damage on a miss, then AddScore. The turn list kept by OnGameCharacterStart and
 * OnGameCharacterStop decides which characters score and take damage. Init must run first to build
 * the per-character GameCharacterTurn list, and InitSkill then fills HP; Play then records song
 * data and, in campaign mode, starts coroutines that fire stage effects on PatternPlayer.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class InGamePlayer : MonoSingleton<InGamePlayer> {
    /// <summary>
    /// Payload of eventUpdateScore. On a miss it carries Miss, noteAttr None and isNoteAttrSuccess
    /// false. Otherwise isNoteAttrSuccess is true when at least one scoring character matched the
    /// note attribute.
    /// </summary>
    public struct EventUpdateScore {
        public CommonDefine.Judgment judgment;
        public CommonDefine.AddEquipType noteAttr;
        public bool isNoteAttrSuccess;
    }

    public struct EventStartSkill {
        public int gameCharacterIdx;
        public bool isPassive;
        public AccountGameCharacterSkill skill;
    }

    public struct EventStopSkill {
        public int gameCharacterIdx;
    }

    public struct EventStartSkillEffect {
        public int gameCharacterIdx;
        public AccountGameCharacterSkill skill;
    }

    public struct EventStopSkillEffect {
        public int gameCharacterIdx;
        public AccountGameCharacterSkill skill;
    }

    /// <summary>
    /// Sent once per scoring character on each non-miss judgment. noteAttr is None unless that
    /// character's attribute matched the note.
    /// </summary>
    public struct EventUpdateCharScore {
        public int gameCharacterIdx;
        public CommonDefine.Judgment judgment;
        public int score;
        public CommonDefine.AddEquipType noteAttr;
        public bool isCritical;
    }

    /// <summary>
    /// damgePoint is the damage after the note-type rate and defence are applied. remainHp is read
    /// after any revival, so it can be above zero even when the hit was lethal.
    /// </summary>
    public struct EventDamage {
        public int gameCharacterIdx;
        public float damgePoint;
        public float remainHp;
        public float maxHp;
    }

    /// <summary>
    /// remainHp is a value predicted before Heal runs, not read back from the character afterwards.
    /// </summary>
    public struct EventHeal {
        public int gameCharacterIdx;
        public int remainHp;
        public int maxHp;
    }

    public struct EventSense {
        public int gameCharacterIdx;
    }

    public struct EventSuccessAttr {
        public int gameCharacterIdx;
        public PatternEventInfo patternEventInfo;
    }

    public struct EventCharDead {
        public int gameCharacterIdx;
    }

    /// <summary>
    /// The SkillType argument is the one passed into OnJudgment. AddScore may replace it with
    /// PassMiss before invoking.
    /// </summary>
    public Action<EventUpdateScore, CommonDefine.SkillType> eventUpdateScore;
    /// <summary>
    /// Raised only by BonusStartScore, and only when the skill start score is non-zero.
    /// </summary>
    public Action<int> eventStartSocre;
    public Action<EventDamage> eventDamage;
    public Action<EventUpdateCharScore> eventUpdateCharScore;
    public Action<EventSuccessAttr> eventSuccessAttr;
    public Action<EventHeal> eventHeal;
    public Action<EventStartSkillEffect> eventStartSkillEffect;
    public Action<EventStopSkillEffect> eventStopSkillEffect;
    public Action<EventCharDead> eventCharDead;
    public Action<float> eventHPUpdated;
    public Action eventWarning;
    public Action eventWarningDefence;

    /// <summary>
    /// This list and m_vGameCharacterTurn are parallel. Index i in both is the same character, and
    /// the same i is used as gameCharacterIdx in events and in SkillManager calls.
    /// </summary>
    List<AccountGameCharacter> m_vAccountGameCharacter;
    List<GameCharacterTurn> m_vGameCharacterTurn;

    /// <summary>
    /// Holds the indexes currently on turn, in the order they started, with no duplicates. When it
    /// is empty, scoring falls back to character_leader_position. The fever list is filled with
    /// every index in Init.
    /// </summary>
    LinkedList<int> m_listTurnGameCharacterIdx;
    LinkedList<int> m_listFeverTurnGameCharacterIdx;

    int m_gameCharacterCount;

    /// <summary>
    /// Guard that lets InitSkill do its one-time setup at most once for the life of this instance.
    /// </summary>
    bool m_IsPassiveSkillInit = false;

    /// <summary>
    /// Set only in campaign mode. StarCount multiplies every star threshold by it.
    /// </summary>
    float m_starScoreModulus;

    XtsDataManager.MusicInfo m_musicInfo;

    //--------
    private int[] m_lastConditionValue = { 0, 0, 0, 0, 0, 0, 0 };
    /// <summary>
    /// Session counters kept in obscured ints, read and written through .Int. Score, combo,
    /// judgment counts, per-character results and the all-dead flag all live here.
    /// </summary>
    private GameData gameData = new GameData();

    //Damage
    private float m_damageStageDeltaValue = 1.0f;
    private float m_damageSongDeltaValue = 1.0f;
    //--------

    int[] m_conditionValue = { 0, 0, 0, 0, 0, 0, 0 };

    /// <summary>
    /// PatternPlayer is hooked only if Instance_noneCreate already returns an instance when this
    /// object is enabled. Otherwise no judgments reach OnJudgment until this object is enabled
    /// again.
    /// </summary>
    void OnEnable() {
        GameStateManager.eventPassiveSkillOn += InitSkill;

        SkillManager.eventHpPlusRecovery += HpPlusUp;
        SkillManager.eventHpPercentRecovery += HpPercentUp;

        if (MonoSingleton<PatternPlayer>.Instance_noneCreate != null) {
            MonoSingleton<PatternPlayer>.Instance.eventGameCharacterStart += OnGameCharacterStart;
            MonoSingleton<PatternPlayer>.Instance.eventGameCharacterStop += OnGameCharacterStop;
            MonoSingleton<PatternPlayer>.Instance.eventJudgment += OnJudgment;
        }        
    }

    /// <summary>
    /// Mirrors OnEnable so handlers are not left attached after this object is disabled.
    /// </summary>
    void OnDisable() {
        GameStateManager.eventPassiveSkillOn -= InitSkill;

        SkillManager.eventHpPlusRecovery -= HpPlusUp;
        SkillManager.eventHpPercentRecovery -= HpPercentUp;

        if (MonoSingleton<PatternPlayer>.Instance_noneCreate != null) {
            MonoSingleton<PatternPlayer>.Instance.eventGameCharacterStart -= OnGameCharacterStart;
            MonoSingleton<PatternPlayer>.Instance.eventGameCharacterStop -= OnGameCharacterStop;
            MonoSingleton<PatternPlayer>.Instance.eventJudgment -= OnJudgment;
        }        
    }

    /// <summary>
    /// Adds a flat amount of HP to every character. The event value is predicted and capped at
    /// HpMax before Heal applies the change. Example: Hp 80, HpMax 100, _hp 30 gives an event
    /// remainHp of 100, and Heal sets Hp to 100.
    /// </summary>
    void HpPlusUp(int _hp) {
        var heal = new EventHeal();

        for (int i = 0; i < GameCharacterCount; i++) {
            heal.gameCharacterIdx = i;
            heal.maxHp = m_vGameCharacterTurn[i].HpMax;
            heal.remainHp = Mathf.Min(((int)m_vGameCharacterTurn[i].Hp) + _hp, heal.maxHp);
            Utility.SafeInvoke(eventHeal, heal);

            m_vGameCharacterTurn[i].Heal(_hp);
        }

        // Called after the loop so eventHPUpdated reports the healed totals once.
        UpdateHPState();
    }

    /// <summary>
    /// _hp is a fraction of current HP, not of max. Example: Hp 50 and _hp 0.2 give an event
    /// remainHp of 60, and Heal adds 10, which Heal clips to HpMax.
    /// </summary>
    void HpPercentUp(float _hp) {
        var heal = new EventHeal();

        for (int i = 0; i < GameCharacterCount; i++) {
            heal.gameCharacterIdx = i;
            heal.maxHp = m_vGameCharacterTurn[i].HpMax;
            heal.remainHp = (int)(m_vGameCharacterTurn[i].Hp * (_hp + 1));
            Utility.SafeInvoke(eventHeal, heal);

            m_vGameCharacterTurn[i].Heal(m_vGameCharacterTurn[i].Hp * _hp);
        }

        UpdateHPState();
    }

    /// <summary>
    /// Picks the party from free-play characters for the selected music group, or from the equipped
    /// team at TeamIndex, and copies the source list. New GameCharacterTurn objects start with Hp
    /// 0, so every character counts as dead until InitSkill calls ResetHp.
    /// </summary>
    public void Init() {		
        Resources.UnloadUnusedAssets();

        m_damageStageDeltaValue = 1.0f;
        m_damageSongDeltaValue = 1.0f;

        if (Singleton<GlobalData>.Instance.IsFreeSong) {
            m_vAccountGameCharacter = new List<AccountGameCharacter>(Singleton<AccountGameCharacterManager>.Instance.GetFreePlayGameCharacter(Singleton<GlobalData>.Instance.SelectMusicGroupKey));
        } else {
            m_vAccountGameCharacter = new List<AccountGameCharacter>(Singleton<AccountGameCharacterManager>.Instance.GetEquipGameCharacter(Singleton<GlobalData>.Instance.TeamIndex));
        }

        if (m_vAccountGameCharacter != null) {
            m_gameCharacterCount = m_vAccountGameCharacter.Count;
        } else {
            m_gameCharacterCount = 0;
        }

        m_vGameCharacterTurn = new List<GameCharacterTurn>();
        
        m_listTurnGameCharacterIdx = new LinkedList<int>();
        m_listFeverTurnGameCharacterIdx = new LinkedList<int>();

        for (int i = 0; i < m_gameCharacterCount; i++) {
            m_vGameCharacterTurn.Add(new GameCharacterTurn(i, m_vAccountGameCharacter[i]));
            m_listFeverTurnGameCharacterIdx.AddLast(i);
        }

        MonoSingleton<XtsDataManager>.Instance.TryGetMusicInfo(Singleton<GlobalData>.Instance.SelectMusicKey, out m_musicInfo);

        // Outside campaign mode m_starScoreModulus keeps whatever value it already had.
        if (Singleton<GlobalData>.Instance.GameMode == RCommon.eGameMode.CampaignMode) {
            m_starScoreModulus = MonoSingleton<XtsDataManager>.Instance.GetStarScoreModulus(Singleton<GlobalData>.Instance.SelectStageKey, m_musicInfo.eSongDifficult);
        }
    }

    /// <summary>
    /// On the first call this fires Ready skills, applies the start score bonus and fills HP, then
    /// schedules the RecommendEffectOn state two seconds later. On any later call it switches to
    /// that state right away with no setup.
    /// </summary>
    void InitSkill() {
        if (m_IsPassiveSkillInit) {
            Singleton<GameStateManager>.Instance.ChangeState(INGAMESTATE.RecommendEffectOn);
            return;
        } else {
            m_IsPassiveSkillInit = true;
        }

        for (int i = 0; i < m_gameCharacterCount; i++) {
            AccountGameCharacterSkill skill = m_vAccountGameCharacter[i].GetAccountGameCharacterSkill();

            // Characters with no skill, or with a grade-0 skill, are skipped.
            if (skill == null || skill.SkillGrade == 0) continue;

            // Ready Skill
            if (CommonDefine.GameCharacterSkillEffectApplyType.Ready == skill.SkillEffectApplyType) {
                // The SetSkill call with false depends on the rate roll. The call with true runs
                // for every Ready skill whatever the roll gives.
                if (CheckSkillRate(skill.SkillEffectRate)) {
                    Singleton<SkillManager>.Instance.SetSkill(i, skill, false);
                }
                Singleton<SkillManager>.Instance.SetSkill(i, skill, true);
            }
        }

        // Start Score skill bonus
        BonusStartScore();

        // Reset HP
        for (int i = 0; i < m_vGameCharacterTurn.Count; i++) {
            m_vGameCharacterTurn[i].ResetHp();
        }

        // Invoke looks the method up by its string name, so renaming recommendEffectOn would
        // silently stop the state change.
        Invoke("recommendEffectOn", 2f);
    }

    void recommendEffectOn() {
        Singleton<GameStateManager>.Instance.ChangeState(INGAMESTATE.RecommendEffectOn);
    }

    public void InitStageDeltaValue(float damage_delta_value) {
        // Converts a percentage to a factor: 150 becomes 1.5. Damage multiplies it into the base
        // miss damage.
        m_damageStageDeltaValue = damage_delta_value * 0.01f;
    }

    public void InitSongDeltaValue(float damage_delta_value) {
        m_damageSongDeltaValue = damage_delta_value * 0.01f;
    }

    /// <summary>
    /// Clears only the turn list. Score, combo and judgment counts in gameData are kept.
    /// </summary>
    public void Reset() {
        m_listTurnGameCharacterIdx.Clear();
    }

    public void Play() {

        // The music attribute comes from AccountRankingManager in single ranking mode. In campaign
        // mode it comes from the stage info, and only when that stage is found.
        if (Singleton<GlobalData>.Instance.GameMode == RCommon.eGameMode.SingleRankingMode) {

            XtsDataManager.MusicInfo musicInfo;
            MonoSingleton<XtsDataManager>.Instance.TryGetMusicInfo(Singleton<GlobalData>.Instance.SelectMusicKey, out musicInfo);
            gameData.songName = gameData.songName + musicInfo.strMusicName;//게임 로그 기록을 위해 노래 정보 보관
            gameData.musicAttr.Int = Singleton<AccountRankingManager>.Instance.SinglePlayAttrId;//게임 로그 기록을 위해 노래 정보 보관

        } else if (Singleton<GlobalData>.Instance.GameMode == RCommon.eGameMode.CampaignMode) {

            XtsDataManager.MusicInfo musicInfo;
            MonoSingleton<XtsDataManager>.Instance.TryGetMusicInfo(Singleton<GlobalData>.Instance.SelectMusicKey, out musicInfo);
            gameData.songName = musicInfo.strMusicName;//게임 로그 기록을 위해 노래 정보 보관

            BaseCommon.BaseStage stageInfo;
            if (MonoSingleton<XtsDataManager>.Instance.TryGetStageInfo(Singleton<GlobalData>.Instance.SelectStageKey, out stageInfo)) {
                gameData.musicAttr.Int = stageInfo.AttribId;
            }
        }
        // Stage effects are started only after the song data is recorded. PlayEffectConditions
        // itself does nothing outside campaign mode.
        PlayEffectConditions();
    }

    public int GetJudgmentCount(CommonDefine.Judgment judgment) {
        // Indexes the judgment array by the integer value of the Judgment enum.
        return gameData.judgmentCount[(int)judgment].Int;
    }

    void PlayEffectConditions() {
        // Stage effects run only in campaign mode, and only when both the stage info and its
        // effect condition are found.
        if (Singleton<GlobalData>.Instance.GameMode == RCommon.eGameMode.CampaignMode) {
            BaseCommon.BaseStage stageInfo;
            if (MonoSingleton<XtsDataManager>.Instance.TryGetStageInfo(Singleton<GlobalData>.Instance.SelectStageKey, out stageInfo)) {
                BaseCommon.BaseStage_Effect_Condition effectCondition = MonoSingleton<XtsDataManager>.Instance.GetStageEffectCondition(stageInfo.ClientEffectId);
                if (effectCondition != null) {
                    PlayEffectCondition(effectCondition);
                }
            }
        }
    }

    /// <summary>
    /// Picks a watcher coroutine from EffectCondition1. Any other value starts nothing. The
    /// watchers have no exit of their own, so they keep running as long as Unity keeps this
    /// MonoBehaviour's coroutines alive.
    /// </summary>
    void PlayEffectCondition(BaseCommon.BaseStage_Effect_Condition effectCondition) {
        var condition = (CommonDefine.StageEffectCondition)effectCondition.EffectCondition1;
        switch (condition) {
        case CommonDefine.StageEffectCondition.HpUp:
        case CommonDefine.StageEffectCondition.HpDown:
            StartCoroutine(UpdateEffectHpCondition(effectCondition));
            break;
        case CommonDefine.StageEffectCondition.ForPlayTime:
            StartCoroutine(UpdateEffectForPlayTimeCondition(effectCondition));
            break;
        }
    }

    void PlayEffect(BaseCommon.BaseStage_Effect_Condition effectCondition) {
        // Each trigger starts its own coroutine, so effects fired close together can overlap.
        StartCoroutine(CoroutinePlayEffect(effectCondition));
    }

    
    /// <summary>
    /// Turns one judgment into score for every live character on turn and raises the score events.
    /// The turn list is copied first, so changes to it made while events fire do not break the
    /// loop. When no character is on turn, the leader position scores alone.
    /// </summary>
    void AddScore(PatternEventInfo eventInfo, CommonDefine.Judgment judgment, CommonDefine.SkillType skillType) {
        int score = 0;
        int maxScore = 0;
        int skillBonusScore = 0;
        var isNoteAttrSuccess = false;

        var evt = new EventUpdateScore();

        LinkedList<int> turnIdx;

        if (m_listTurnGameCharacterIdx.Count > 0) {
            turnIdx = new LinkedList<int>(m_listTurnGameCharacterIdx);
        } else {
            turnIdx = new LinkedList<int>();
            turnIdx.AddLast((int)CommonDefine.character_leader_position);
        }

        //Miss스킬 발동
        bool _passMiss = false;
        // On a miss there is no score. The combo resets unless any character on turn has
        // pass-miss. The reported skill type becomes PassMiss when pass-miss applied, unless the
        // incoming type is PassDamage.
        if (judgment == CommonDefine.Judgment.Miss) {
            foreach (var i in turnIdx) {
                if (Singleton<SkillManager>.Instance.skillPassMiss(i) == true) {
                    _passMiss = true;
                }
            }

            if (!_passMiss) {
                gameData.combo.Int = 0;
            }            

            evt.judgment = CommonDefine.Judgment.Miss;
            evt.isNoteAttrSuccess = false;
            evt.noteAttr = CommonDefine.AddEquipType.None;
            
            if (_passMiss) {
                if (skillType != CommonDefine.SkillType.PassDamage && skillType != CommonDefine.SkillType.PassDamage) {
                    //miss 1개 일때, passmiss 보다 passdamage 가 더 먼저 뜨게 수정
                    skillType = CommonDefine.SkillType.PassMiss;
                }
            }
            Utility.SafeInvoke(eventUpdateScore, evt, skillType);
            return;
        }

        foreach (var i in turnIdx) {

            // Characters on turn with no HP are skipped, and so is the leader fallback when the
            // leader is dead.
            if (m_vGameCharacterTurn[i].Hp <= 0f) continue;
            else {
                //Unit Sing Bonus
                int score_for_single = Mathf.FloorToInt(m_vGameCharacterTurn[i].Sing * (1f + Singleton<SkillManager>.Instance.skillSingerScore));

                //Combo Bonus
                int combo_bonus_score = MonoSingleton<XtsDataManager>.Instance.GetComboAddScore(gameData.combo.Int);

                //Judgment Bonus
                float judgment_bonus_percent = MonoSingleton<XtsDataManager>.Instance.GetJudgementAddPercent(judgment);

                //Attribute Bonus
                bool isAttrSuccess = m_vGameCharacterTurn[i].IsNoteAttr(eventInfo.noteAttr);
                float attribute_bonus_percent = isAttrSuccess ? MonoSingleton<XtsDataManager>.Instance.GetAttriAddPercent(m_vGameCharacterTurn[i].AttrValue) : 0f;
                float attribute_bonus_percent_skill = isAttrSuccess ? Singleton<SkillManager>.Instance.skillAttriScore(i) : 0f;
                float attribute_bonus_percent_full_skill = isAttrSuccess ? Singleton<SkillManager>.Instance.skillFullAttriScore(i) : 0f;

                //Critical Bonus
                bool isCritical = IsCritical(i);
                float critical_bonus_percent = isCritical ? Singleton<SkillManager>.Instance.skillPotenScore(i) + m_vGameCharacterTurn[i].PotenValue : 0f;                

                //Long Note Skill
                float long_note_bonus_percent = (eventInfo.patternEventType == CommonDefine.PatternEventType.LongStart ||
                     eventInfo.patternEventType == CommonDefine.PatternEventType.LongEnd ||
                     eventInfo.patternEventType == CommonDefine.PatternEventType.LongMiddle) ? Singleton<SkillManager>.Instance.skillLongScore(i) : 0f;

                //Heart Note Skill
                float heart_note_bonus_percent = eventInfo.patternEventType == CommonDefine.PatternEventType.Drag ? Singleton<SkillManager>.Instance.skillHeartScore(i) : 0f;

                //Stack skill and select bigger one
                float power_bonus_percent = 0f;
                // Skill bonuses for long notes, drag notes and attribute skills add together. Each
                // is zero when its condition does not hold.
                power_bonus_percent += (long_note_bonus_percent + heart_note_bonus_percent + attribute_bonus_percent_skill + attribute_bonus_percent_full_skill);

                // The combo bonus is added flat after the multiplier. Example: Sing 200 with
                // singer skill 0.1 gives 220. A judgment bonus of 0.2, an attribute bonus of 0.1
                // and a combo bonus of 15 then give floor(220 × 1.3 + 15) = 301.
                int final_score_player = Mathf.FloorToInt(score_for_single * (1f + judgment_bonus_percent + power_bonus_percent + attribute_bonus_percent + critical_bonus_percent) + combo_bonus_score);

                var evtChar = new EventUpdateCharScore();
                evtChar.gameCharacterIdx = i;
                evtChar.judgment = judgment;
                evtChar.score = final_score_player;
                evtChar.noteAttr = isAttrSuccess ? eventInfo.noteAttr : CommonDefine.AddEquipType.None;
                evtChar.isCritical = isCritical;
                Utility.SafeInvoke(eventUpdateCharScore, evtChar);

                score += final_score_player;

                if (isAttrSuccess) {
                    var evtAttrSuccess = new EventSuccessAttr();
                    evtAttrSuccess.gameCharacterIdx = i;
                    evtAttrSuccess.patternEventInfo = eventInfo;
                    Utility.SafeInvoke(eventSuccessAttr, evtAttrSuccess);
                }

                // Stores each character's share in gameData, apart from the team total that is
                // added after the loop.
                Gamedata.AddCharacterScore(i, final_score_player);

                // Latches true once any character has matched the attribute, so a later
                // non-matching character cannot clear it.
                if (!isNoteAttrSuccess) {
                    isNoteAttrSuccess = isAttrSuccess;
                }
            }      
        }
        // Team totals are committed once, after every character has been scored.
        gameData.score.Int += score;
        gameData.maxScore.Int += maxScore;
        gameData.skillBonusScore.Int += skillBonusScore;

        evt.judgment = judgment;
        evt.noteAttr = eventInfo.noteAttr;
        evt.isNoteAttrSuccess = isNoteAttrSuccess;

        Utility.SafeInvoke(eventUpdateScore, evt, skillType);
    }

    /// <summary>
    /// Assigns the score rather than adding to it. InitSkill calls this before any note is judged.
    /// </summary>
    public void BonusStartScore() {
        if (Singleton<SkillManager>.Instance.skillStartScore != 0) {
            gameData.score.Int = Singleton<SkillManager>.Instance.skillStartScore;
            Utility.SafeInvoke(eventStartSocre, Singleton<SkillManager>.Instance.skillStartScore);
        }
    }

    public int[] GetCurrentTurnCharacters() {
        // Uses the same leader fallback as AddScore when nobody is on turn.
        if (m_listTurnGameCharacterIdx.Count == 0) {
            return new int[] { (int)CommonDefine.character_leader_position };
        }

        int[] turnCharacters = new int[m_listTurnGameCharacterIdx.Count];
        m_listTurnGameCharacterIdx.CopyTo(turnCharacters, 0);
        return turnCharacters;
    }

    bool IsCritical(int idx) {
        // A combo-based critical from SkillManager wins before any roll. Otherwise the chance is
        // the skill rate plus the character's PotenRate. Example: 0.05 + 0.1 gives a 15% chance,
        // and a sum of 1 or more always crits.
        if (Singleton<SkillManager>.Instance.ComboPoten(gameData.combo.Int)) return true;
        float crit = UnityEngine.Random.Range(0f, 1f);
        return crit <= Singleton<SkillManager>.Instance.skillPotenRate(idx) + m_vGameCharacterTurn[idx].PotenRate;
    }

    /// <summary>
    /// Fires when the value crosses a multiple of conditionValue between two calls. Example:
    /// conditionValue 50, before 49 and after 50 give buckets 0 and 1, so the rate is rolled, while
    /// 50 to 51 does not roll. A zero before or after value always fails, which also covers a combo
    /// reset to zero.
    /// </summary>
    bool CheckSkillCondition(int conditionValue, int beforeValue, int afterValue, float rate) {
        if(conditionValue == 0) {
            return false;
        }

        if(beforeValue == 0 || afterValue == 0) {
            return false;
        }

        if(beforeValue / conditionValue != afterValue / conditionValue) {
            return CheckSkillRate(rate);
        }
        return false;
    }

    bool CheckSkillRate(float rate) {
        // The roll is in 0 to 0.99, so any rate of 0.99 or more always passes. A rate of 0.3
        // passes about 30 times in 99.
        return UnityEngine.Random.Range(0f, 0.99f) <= rate;
    }

    /// <summary>
    /// OnJudgment calls this on every judgment, after the note and combo counters are updated and
    /// before the combo is reset on a miss. Only live characters whose skill condition type lies
    /// strictly between None and InGameEffect are checked here. InGameEffect skills are handled in
    /// CoroutinePlayEffect.
    /// </summary>
    public void UpdateSkill(CommonDefine.Judgment _judgment) {
        // 이번 노트에 대한 Skill이 발현되는지 체크한다.
        m_conditionValue[(int)CommonDefine.GameCharacterSkillConditionType.None] = 0;
        m_conditionValue[(int)CommonDefine.GameCharacterSkillConditionType.NoteCount] = JudgmentNoteCount;
        m_conditionValue[(int)CommonDefine.GameCharacterSkillConditionType.Combo] = Combo;
        m_conditionValue[(int)CommonDefine.GameCharacterSkillConditionType.Perfect] = GetJudgmentCount(CommonDefine.Judgment.Perfect);
        m_conditionValue[(int)CommonDefine.GameCharacterSkillConditionType.Score] = Score;
        m_conditionValue[(int)CommonDefine.GameCharacterSkillConditionType.Miss] = GetJudgmentCount(CommonDefine.Judgment.Miss);
        m_conditionValue[(int)CommonDefine.GameCharacterSkillConditionType.InGameEffect] = 0;

        int gameCharacterCount = m_vGameCharacterTurn.Count;
        for (int i = 0; i < gameCharacterCount; i++) {
            if (!m_vGameCharacterTurn[i].IsLive) continue;

            AccountGameCharacterSkill skill = m_vGameCharacterTurn[i].Skill;

            // The Miss slot is reset for each character, so the extra one added for a
            // Miss-condition skill does not carry over to the next character.
            m_conditionValue[(int)CommonDefine.GameCharacterSkillConditionType.Miss] = GetJudgmentCount(CommonDefine.Judgment.Miss);

            if (skill == null || skill.SkillGrade == 0 || skill.ConditionType == CommonDefine.GameCharacterSkillConditionType.None || (int)skill.ConditionType >= (int)CommonDefine.GameCharacterSkillConditionType.InGameEffect) continue;

            if (skill.ConditionType == CommonDefine.GameCharacterSkillConditionType.Miss && _judgment == CommonDefine.Judgment.Miss) {
                // Miss condition skill: count this miss as well.
                m_conditionValue[(int)CommonDefine.GameCharacterSkillConditionType.Miss]++;
            }

            // Rolls the skill's effect rate. A pass calls SetSkill with false.
            if (CheckSkillCondition(skill.ConditionValue, m_lastConditionValue[(int)skill.ConditionType], m_conditionValue[(int)skill.ConditionType], skill.SkillEffectRate) == true) {
                Singleton<SkillManager>.Instance.SetSkill(i, skill, false);
            }

            // Rate 1 always passes CheckSkillRate, so SetSkill with true runs on every crossing,
            // whatever the roll above gave.
            if (CheckSkillCondition(skill.ConditionValue, m_lastConditionValue[(int)skill.ConditionType], m_conditionValue[(int)skill.ConditionType], 1f) == true) {
                Singleton<SkillManager>.Instance.SetSkill(i, skill, true);
            }
        }

        // The snapshot is copied only after the loop, so every character compares against the same
        // previous values.
        for (int i = 0; i < m_lastConditionValue.Length; i++) {
            m_lastConditionValue[i] = m_conditionValue[i];
        }
    }

    /// <summary>
    /// Tests one clear condition. currentConditionNum receives the current value for display: it is
    /// null for AllCombo, and AllSurvive and unknown types leave the caller's value as it was.
    /// AllSurvive needs every character's HP above zero.
    /// </summary>
    public bool IsClear(CommonDefine.ClearConditionType clearCondition, int clearConditionNum, ref int? currentConditionNum) {
        switch (clearCondition) {
        case CommonDefine.ClearConditionType.Score:
            currentConditionNum = Score;
            return Score >= clearConditionNum;
        case CommonDefine.ClearConditionType.Miss:
            currentConditionNum = GetJudgmentCount(CommonDefine.Judgment.Miss);
            return currentConditionNum != null && currentConditionNum <= clearConditionNum;
        case CommonDefine.ClearConditionType.StarCount:
            currentConditionNum = StarCount;
            return currentConditionNum != null && currentConditionNum >= clearConditionNum;
        case CommonDefine.ClearConditionType.Combo:
            currentConditionNum = MaxCombo;
            return currentConditionNum != null && currentConditionNum >= clearConditionNum;
        case CommonDefine.ClearConditionType.AllCombo:
            currentConditionNum = null;
            return IsAllCombo;
        case CommonDefine.ClearConditionType.PerfectCount:
            currentConditionNum = GetJudgmentCount(CommonDefine.Judgment.Perfect);
            return currentConditionNum != null && currentConditionNum >= clearConditionNum;
        case CommonDefine.ClearConditionType.AllSurvive:
            for (int i = 0; i < m_gameCharacterCount; i++) {
                if (!m_vGameCharacterTurn[i].IsLive) {
                    return false;
                }
            }
            return true;
        default:
            return false;
        }
    }

    bool CheckEffectConditionRate(BaseCommon.BaseStage_Effect_Condition effectCondition) {
        // The rate is in thousandths: 250 gives a 25% chance.
        return UnityEngine.Random.Range(0f, 1f) <= effectCondition.EffectConditionRate * 0.001f;
    }	

    /// <summary>
    /// Adds up each character's HP fraction and multiplies by a fixed one fifth, whatever the list
    /// size. Five characters at half HP give 0.5.
    /// </summary>
    void UpdateHPState() {
        float hpRate = 0f;
        for (int i = 0, cnt = m_vGameCharacterTurn.Count; i < cnt; i++) {
            hpRate += m_vGameCharacterTurn[i].HP01;
        }
        hpRate *= 1f / 5f;

        Utility.SafeInvoke(eventHPUpdated, hpRate);
    }

    /// <summary>
    /// Base damage is the song factor × the stage factor × miss_damage, split evenly across the
    /// live characters on turn. A character with pass-damage takes nothing, and its share is not
    /// given to the others. Example: two live characters on turn and a base of 100 give 50 each.
    /// </summary>
    void Damage(PatternEventInfo patternEventInfo, CommonDefine.SkillType skillType) {
        float damage = m_damageSongDeltaValue * m_damageStageDeltaValue * (int)CommonDefine.miss_damage;
        int turnCharacterCount = 0;

        for (int i = 0; i < m_gameCharacterCount; i++) {
            if (m_vGameCharacterTurn[i].IsTurn && m_vGameCharacterTurn[i].IsLive) {
                turnCharacterCount++;
            }
        }

        if (turnCharacterCount != 0) {
            for (int i = 0; i < m_gameCharacterCount; i++) {
                if (m_vGameCharacterTurn[i].IsTurn && m_vGameCharacterTurn[i].IsLive) {
                    if (Singleton<SkillManager>.Instance.skillPassDamage(i) == true) {
                        //click get passiveDamage
                        if (skillType > CommonDefine.SkillType.PassDamage) {
                            //miss 1개 일때, passmiss 보다 passdamage 가 더 먼저 뜨게 수정
                            skillType = CommonDefine.SkillType.PassDamage;
                        }
                    } else {
                        Damage(i, damage / turnCharacterCount, patternEventInfo);
                    }
                }
            }
        } else {
            // With nobody live on turn, the divisor is the number of characters with HP left, and
            // the loop below applies a share to every index.
            turnCharacterCount = 0;
            for (int i = 0; i < m_gameCharacterCount; i++) {
                if (m_vGameCharacterTurn[i].Hp > 0) {
                    turnCharacterCount++;
                }
            }

            for (int i = 0; i < m_gameCharacterCount; i++) {
                if (Singleton<SkillManager>.Instance.skillPassDamage(i) == true) {
                    //click get passiveDamage
                    if (skillType > CommonDefine.SkillType.PassDamage) {
                        //miss 1개 일때, passmiss 보다 passdamage 가 더 먼저 뜨게 수정
                        skillType = CommonDefine.SkillType.PassDamage;
                    }
                } else {
                    Damage(i, damage / turnCharacterCount, patternEventInfo);
                }
            }

        }

        // Rechecked after every miss. The game fails only once no character has HP left.
        gameData.isAllDie.Int = 1;
        for (int i = 0; i < m_gameCharacterCount; i++) {
            if (m_vGameCharacterTurn[i].IsLive) {
                gameData.isAllDie.Int = 0;
                break;
            }
        }

        UpdateHPState();

        if (gameData.isAllDie.ToBoolean()) {
            FailGame();
        }
    }

    void FailGame() {
        // Checks the current state so repeated lethal misses do not re-enter the Failed state.
        if (Singleton<GameStateManager>.Instance.CurrentInGameState != INGAMESTATE.Failed) {
            Singleton<GameStateManager>.Instance.ChangeState(INGAMESTATE.Failed);
        }
    }

    /// <summary>
    /// Defence is Mental, plus half of AttrValue (integer division) when the attribute matches.
    /// defence_percent = 1 − 100/(20 + defence), clamped to 0 and character_damage_defence_max.
    /// Example: defence 80 gives 0, so full damage, and defence 180 gives 0.5 if the max allows it,
    /// so half damage. Any defence below 80 clamps to 0.
    /// </summary>
    void Damage(int gameCharacterIdx, float damage, PatternEventInfo patternEventInfo) {
        int character_defence = m_vGameCharacterTurn[gameCharacterIdx].Mental;
        float defence_percent = 0f;                               

        if (m_vGameCharacterTurn[gameCharacterIdx].IsNoteAttr(patternEventInfo.noteAttr)) {
            character_defence += m_vGameCharacterTurn[gameCharacterIdx].AttrValue / 2;
        }

        defence_percent = Mathf.Clamp(1f - 100f / (20 + (float)character_defence), 0, (float)CommonDefine.character_damage_defence_max);                

        damage *= MonoSingleton<XtsDataManager>.Instance.GetDamageRate(patternEventInfo.patternEventType);
        // Liveness is captured before the hit so that a death caused by this hit can be found.
        bool isLive = m_vGameCharacterTurn[gameCharacterIdx].IsLive;
        damage *= (1f - defence_percent);
        m_vGameCharacterTurn[gameCharacterIdx].Damage(damage);
        // On a death with FirstRevival set, the character returns with HpMax × (1 + RevivalHp),
        // capped at HpMax. It does so by filling HP and then taking away the difference. Example:
        // HpMax 1000 and RevivalHp −0.5 leave 500.
        if (isLive && !m_vGameCharacterTurn[gameCharacterIdx].IsLive && Singleton<SkillManager>.Instance.FirstRevival) {
            int hp = (int)(m_vGameCharacterTurn[gameCharacterIdx].HpMax * (1 + Singleton<SkillManager>.Instance.RevivalHp));
            m_vGameCharacterTurn[gameCharacterIdx].ResetHp();
            m_vGameCharacterTurn[gameCharacterIdx].Damage(Mathf.Max(0, m_vGameCharacterTurn[gameCharacterIdx].HpMax - hp));
            isLive = true;
        }

        var evt = new EventDamage();
        evt.gameCharacterIdx = gameCharacterIdx;
        evt.damgePoint = damage;
        evt.remainHp = m_vGameCharacterTurn[gameCharacterIdx].Hp;
        evt.maxHp = m_vGameCharacterTurn[gameCharacterIdx].HpMax;
        Utility.SafeInvoke(eventDamage, evt);

        // 턴이지만 죽었으면 턴을 없앤다.
        if (!m_vGameCharacterTurn[gameCharacterIdx].IsLive && m_listTurnGameCharacterIdx.Contains(gameCharacterIdx)) {
            m_listTurnGameCharacterIdx.Remove(gameCharacterIdx);
        }

        // Dead fires only when this hit caused the death. A revived character, or one that was
        // already dead, does not raise eventCharDead.
        if (isLive && !m_vGameCharacterTurn[gameCharacterIdx].IsLive) {
            Dead(gameCharacterIdx);
        }
    }

    /// <summary>
    /// Records the death in gameData before raising the event, so handlers see the updated record.
    /// </summary>
    void Dead(int gameCharacterIdx) {
        var evt = new EventCharDead();
        evt.gameCharacterIdx = gameCharacterIdx;

        Gamedata.AddCharacterDie(gameCharacterIdx);

        Utility.SafeInvoke(eventCharDead, evt);
    }

    /// <summary>
    /// Indexes past the party size are ignored. A dead character can still join the turn list, and
    /// AddScore then skips it by HP.
    /// </summary>
    void OnGameCharacterStart(int gameCharacterIdx, int moveIdx) {
        if (gameCharacterIdx >= m_gameCharacterCount) return;

        m_vGameCharacterTurn[gameCharacterIdx].TurnOn();

        if (!m_listTurnGameCharacterIdx.Contains(gameCharacterIdx)) {
            m_listTurnGameCharacterIdx.AddLast(gameCharacterIdx);
        }                
    }

    void OnGameCharacterStop(int gameCharacterIdx) {
        if (gameCharacterIdx >= m_gameCharacterCount) return;

        m_vGameCharacterTurn[gameCharacterIdx].TurnOff();

        // Taking the character off turn also sets its IsTurn flag to false, which Damage uses to
        // pick who takes damage.
        if (m_listTurnGameCharacterIdx.Contains(gameCharacterIdx)) {
            m_listTurnGameCharacterIdx.Remove(gameCharacterIdx);
        }
    }

    /// <summary>
    /// Entry point for every judged note. The combo goes up here on non-misses, but on a miss it is
    /// reset later in AddScore, so UpdateSkill still sees the combo from before the miss. Damage
    /// runs before AddScore, so characters killed by this miss are already out of the turn list.
    /// </summary>
    void OnJudgment(PatternEventInfo eventInfo, CommonDefine.Judgment judgment, CommonDefine.SkillType skillType) {
        gameData.judgmentNoteCount.Int++;
        gameData.judgmentCount[(int)judgment].Int++;

        if (judgment != CommonDefine.Judgment.Miss) {
            gameData.combo.Int++;
            gameData.maxCombo.Int = Mathf.Max(gameData.maxCombo.Int, gameData.combo.Int);
        }        

        UpdateSkill(judgment);

        // 데미지 처리
        if (judgment == CommonDefine.Judgment.Miss) {
            Damage(eventInfo, skillType);
        }

        AddScore(eventInfo, judgment, skillType);
    }

    IEnumerator CoroutinePlayEffect(BaseCommon.BaseStage_Effect_Condition effectCondition) {
        // Does nothing if the song is not playing.
        if (MonoSingleton<PatternPlayer>.Instance.IsPlaying == false) yield break;

        {
            int charCount = m_vGameCharacterTurn.Count;
            for (int i = 0; i < charCount; i++) {
                if (m_vGameCharacterTurn[i].IsLive) {
                    AccountGameCharacterSkill skill = m_vGameCharacterTurn[i].Skill;
                    if (skill == null || skill.SkillGrade == 0 || skill.ConditionType != CommonDefine.GameCharacterSkillConditionType.InGameEffect) {
                        continue;
                    }

                    // Skills with the InGameEffect condition get their rate roll at the moment an
                    // effect is about to start.
                    if (CheckSkillRate(skill.SkillEffectRate)) {
                        Singleton<SkillManager>.Instance.SetSkill(i, skill, false);
                    }
                }
            }

            // If pass-ingame-effect is set after those rolls, the effect is cancelled with a
            // defence warning. Otherwise a warning is shown and the effect starts two seconds
            // later.
            if (Singleton<SkillManager>.Instance.skillPassIngameEffect == true) {
                Utility.SafeInvoke(eventWarningDefence);
                yield break;
            } else {
                Utility.SafeInvoke(eventWarning);
            }
        }

        yield return new WaitForSeconds(2);

        var effect = (CommonDefine.StageEffect)effectCondition.EffectId;
        // An EffectId with no case below applies nothing, but the wait and reset still run.
        switch (effect) {
        case CommonDefine.StageEffect.FadeIn:
            MonoSingleton<PatternPlayer>.Instance.PlayEffect(PatternPlayer.BlinkEffectorType.FadeIn);
            break;
        case CommonDefine.StageEffect.FadeOut:
            MonoSingleton<PatternPlayer>.Instance.PlayEffect(PatternPlayer.BlinkEffectorType.FadeOut);
            break;
        case CommonDefine.StageEffect.Blink:
            MonoSingleton<PatternPlayer>.Instance.PlayEffect(PatternPlayer.BlinkEffectorType.Blink);
            break;
        case CommonDefine.StageEffect.SpeedUp:
            MonoSingleton<PatternPlayer>.Instance.SetNoteSpeed((float)CommonDefine.note_speedup);
            break;
        }

        // The duration is measured in PatternPlayer CurTime, not in real time, so anything that
        // holds CurTime still makes the effect last longer.
        float endTime = MonoSingleton<PatternPlayer>.Instance.CurTime + effectCondition.EffectConditionTime;
        while (true) {
            yield return null;
            if (MonoSingleton<PatternPlayer>.Instance.CurTime > endTime) {
                break;
            }
        }

        // Resets both the blink effect and the note speed, whichever one was changed.
        MonoSingleton<PatternPlayer>.Instance.PlayEffect(PatternPlayer.BlinkEffectorType.Invalid);
        MonoSingleton<PatternPlayer>.Instance.SetNoteSpeed(1f);
    }

    /// <summary>
    /// Checks once for every EffectCondition2Num seconds of CurTime since the start. lastCheckCount
    /// makes sure each interval is checked only once, however many frames pass. Here the HP
    /// fraction is averaged over the actual character count.
    /// </summary>
    IEnumerator UpdateEffectHpCondition(BaseCommon.BaseStage_Effect_Condition effectCondition) {
        int lastCheckCount = 0;
        float startTime = MonoSingleton<PatternPlayer>.Instance.CurTime;

        var condition = (CommonDefine.StageEffectCondition)effectCondition.EffectCondition1;
        var isUp = condition == CommonDefine.StageEffectCondition.HpUp;
        while (true) {
            float curTime = MonoSingleton<PatternPlayer>.Instance.CurTime;
            int curCount = (int)((curTime - startTime) / effectCondition.EffectCondition2Num);
            if (lastCheckCount < curCount) {
                lastCheckCount = curCount;

                float hpRate = 0f;
                foreach (var turn in m_vGameCharacterTurn) {
                    hpRate += turn.HP01;
                }
                hpRate /= m_vGameCharacterTurn.Count;

                // EffectConditionNum is a percentage. Example: 50 with HpDown triggers while the
                // average is below 0.5, and with HpUp while it is above 0.5.
                if ((isUp && hpRate > effectCondition.EffectConditionNum * 0.01f)
                    || (!isUp && hpRate < effectCondition.EffectConditionNum * 0.01f)) {

                    if (CheckEffectConditionRate(effectCondition)) {
                        PlayEffect(effectCondition);
                    }
                }
            }
            yield return null;
        }
    }

    /// <summary>
    /// Same interval timing as the HP watcher, but it rolls the trigger chance every interval with
    /// no HP test.
    /// </summary>
    IEnumerator UpdateEffectForPlayTimeCondition(BaseCommon.BaseStage_Effect_Condition effectCondition) {
        int lastCheckCount = 0;
        float startTime = MonoSingleton<PatternPlayer>.Instance.CurTime;
        while (true) {
            float curTime = MonoSingleton<PatternPlayer>.Instance.CurTime;
            int curCount = (int)((curTime - startTime) / effectCondition.EffectCondition2Num);
            if (lastCheckCount < curCount) {
                lastCheckCount = curCount;

                if (CheckEffectConditionRate(effectCondition)) {
                    PlayEffect(effectCondition);
                }
            }
            yield return null;
        }
    }

    /// <summary>
    /// Maps the game mode, and in campaign mode the stage type, to a background mode. A campaign
    /// stage type with no case here gives None, and any mode not listed gives Hardcore.
    /// </summary>
    public CommonDefine.BGModeType GetCurrBGMode() {
        CommonDefine.BGModeType stage_type = CommonDefine.BGModeType.None;

        switch (Singleton<GlobalData>.Instance.GameMode) {
        case RCommon.eGameMode.CampaignMode: {
                BaseCommon.BaseStage stageInfo;
                MonoSingleton<XtsDataManager>.Instance.TryGetStageInfo(Singleton<GlobalData>.Instance.SelectStageKey, out stageInfo);
                switch ((CommonDefine.StageType)stageInfo.StageType) {
                case CommonDefine.StageType.Normal:         stage_type = CommonDefine.BGModeType.TourNormal;        break;
                case CommonDefine.StageType.Boss:           stage_type = CommonDefine.BGModeType.TourBoss;          break;
                case CommonDefine.StageType.SubBoss:        stage_type = CommonDefine.BGModeType.TourSubBoss;       break;
                case CommonDefine.StageType.Hidden:         stage_type = CommonDefine.BGModeType.Hidden;            break;
                }       
            }
            break;
        case RCommon.eGameMode.SingleRankingMode:           stage_type = CommonDefine.BGModeType.SingleRank;        break;
        case RCommon.eGameMode.DailyChallengeMode:          stage_type = CommonDefine.BGModeType.DailyChallenge;    break;
        default:                                            stage_type = CommonDefine.BGModeType.Hardcore;          break;
        
        }

        return stage_type;
    }    

    //---- Property ----//
    public int Score {
        get { return gameData.score.Int; }
    }

    public int StarCount {
        get {
            // The highest threshold is checked first. Each raw threshold is scaled by
            // m_starScoreModulus. Example: iStarScore1 10000 with a modulus of 1.2 needs 12000 for
            // one star.
            if (((int)m_musicInfo.iStarScore3) * m_starScoreModulus <= Score) {
                return 3;
            } else if (((int)m_musicInfo.iStarScore2) * m_starScoreModulus <= Score) {
                return 2;
            } else if (((int)m_musicInfo.iStarScore1) * m_starScoreModulus <= Score) {
                return 1;
            } else {
                return 0;
            }
        }
    }

    public int Combo {
        get { return gameData.combo.Int; }
    }

    public int MaxCombo {
        get { return gameData.maxCombo.Int; }
    }

    public bool IsAllCombo {
        get {
            // Based on the miss count, not on the combo value.
            return GetJudgmentCount(CommonDefine.Judgment.Miss) == 0;
        }
    }

    public int JudgmentNoteCount {
        get { return gameData.judgmentNoteCount.Int; }
    }

    public bool IsSuccessGame {
        // The game counts as a success as soon as at least one star is reached.
        get { return StarCount > 0; }
    }

    public float ComboScoreBonus {
        // Example: a combo of 250 gives 2.5.
        get { return gameData.combo.Int / 100f; }
    }

    public int GameCharacterCount {
        get { return m_gameCharacterCount; }
    }

    public GameData Gamedata {
        get { return gameData; }
    }

    //------------------//

    public class GameCharacterTurn {
        public int Idx { get; private set; }

        /// <summary>
        /// Starts at 0, so IsLive is false until ResetHp runs. Damage and Heal keep it between 0
        /// and HpMax.
        /// </summary>
        float m_hp;

        AccountGameCharacter m_accountGameCharacter;

        bool m_isTurn;

        public GameCharacterTurn(int idx, AccountGameCharacter accountGameCharacter) {
            Idx = idx;            
            m_accountGameCharacter = accountGameCharacter;            
        }

        public float Hp { get { return m_hp; } }
        /// <summary>
        /// Recomputed on every read from the current stats and SkillManager.skillHp, truncated to
        /// an int. A change to skillHp moves the max without changing m_hp. Example: skillHp 0.2
        /// multiplies the base by 1.2.
        /// </summary>
        public int HpMax {
            get {
                int hp = (m_accountGameCharacter.StatHp + m_accountGameCharacter.StatRecommendPlusHP) * (int)CommonDefine.character_hp_to_realhp;
                hp = (int)(hp * (1f + Singleton<SkillManager>.Instance.skillHp));
                return hp;
            }
        }
        public int Sing { get { return m_accountGameCharacter.StatSing + m_accountGameCharacter.StatRecommendPlusSing; } }
        public int Mental { get { return m_accountGameCharacter.StatMental; } }
        public float PotenRate { get { return m_accountGameCharacter.StatPotenRate; } }
        public float PotenValue { get { return m_accountGameCharacter.StatPotenValue; } }
        public int AttrValue { get { return m_accountGameCharacter.AttributeValue; } }
        public int RecommendPlusSing { get { return m_accountGameCharacter.StatRecommendPlusSing; } }
        public int RecommendPercentSing { get { return m_accountGameCharacter.StatRecommendPercentSing; } }
        public int RecommendPlusHP { get { return m_accountGameCharacter.StatRecommendPlusHP; } }
        public int RecommendPercentHP { get { return m_accountGameCharacter.StatRecommendPercentHP; } }
        public bool IsTurn { get { return m_isTurn; } }
        public bool IsLive { get { return Hp > 0; } }
        /// <summary>
        /// Clamped to 0 to 1, so HP above a lowered max still reads as 1.
        /// </summary>
        public float HP01 { get { return Mathf.Clamp01(Hp / HpMax); } }

        public AccountGameCharacterSkill Skill {
            get {
                AccountGameCharacterSkill skill = m_accountGameCharacter.GetAccountGameCharacterSkill();
                return skill;
            }
        }

        public void TurnOn() {
            m_isTurn = true;
        }

        public void TurnOff() {
            m_isTurn = false;
        }

        public void Damage(float ap) {            
            // Floors at 0. Once HP reaches 0 the character is dead, and Heal will no longer raise
            // it.
            m_hp = Mathf.Max(0, m_hp - ap);
        }

        public void Heal(float value) {
            // Only live characters heal, and the result is capped at HpMax.
            if (IsLive) {
                m_hp = Mathf.Min(HpMax, value + m_hp);
            }
        }

        public bool IsNoteAttr(CommonDefine.AddEquipType noteAttr) {
            // True only when the character's attribute equals the note attribute and the note
            // attribute is not None.
            return!(m_accountGameCharacter.Attribute != noteAttr || noteAttr == CommonDefine.AddEquipType.None);
        }

        public void ResetHp() {
            // Uses the HpMax at the moment of the call, including any skillHp bonus active then.
            m_hp = HpMax;
        }
    }
}
