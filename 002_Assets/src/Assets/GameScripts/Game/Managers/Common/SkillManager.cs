/*
 * Collects the character skills activated during play and answers gameplay queries about their
 * combined effects. SetSkill routes each skill by its effect type to an Add method. That method
 * either adds to a number or flag field, fires a recovery event, or appends a timed entry to a
 * dictionary keyed by character index, using key -1 for skills that target every character.
 * Queries backed by a dictionary re-time every entry against PatternPlayer.TotalPlayTime, remove
 * expired entries and sum or OR the rest, so reading them changes state. Several flag getters also
 * consume their flag or count on each read. Clear resets all of this, including the three static
 * events.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// All state lives in the instance fields of the single Singleton&lt;SkillManager&gt; instance,
/// except the three events, which are static and shared the same way.
/// </summary>
public class SkillManager : Singleton<SkillManager>
{
    /// <summary>
    /// A timed numeric effect: it holds a skill's SkillEffectValue and the play time at which the
    /// effect started, and switches off once its remaining time has run out.
    /// </summary>
    private class SkillValueData
    {
        public bool isOn;
        public float startTime;
        /// <summary>
        /// remainTime is a duration on the same scale as PatternPlayer.TotalPlayTime, counted from
        /// startTime.
        /// </summary>
        public float remainTime;
        public float skillValue;
        public AccountGameCharacterSkill skill;

        /// <summary>
        /// remainTime comes from _remainTime when one is given, otherwise from the skill's
        /// ApplyTime. If the skill is null and no _remainTime is given, both remainTime and
        /// skillValue stay 0.
        /// </summary>
        public SkillValueData(AccountGameCharacterSkill _skill, float? _remainTime)
        {
            skill = _skill;
            if (_remainTime.HasValue)
            {
                remainTime = _remainTime.Value;
            }
            else if (skill != null)
            {
                remainTime = _skill.ApplyTime;
            }

            // skillValue is always taken from the skill, even when _remainTime overrides the
            // skill's own duration.
            if (skill != null)
            {
                skillValue = _skill.SkillEffectValue;
            }

            // The start time is stamped at creation, so the countdown runs from the moment the
            // skill was added, not from the first query.
            startTime = MonoSingleton<PatternPlayer>.Instance.TotalPlayTime;
            this.isOn = true;
        }

        /// <summary>
        /// Turns isOn off once elapsed play time reaches remainTime, and never turns it back on.
        /// Example: startTime 10, remainTime 5 and TotalPlayTime 16 give leaveTime max(0, 5 - 6) =
        /// 0, so the entry goes off. An entry with remainTime 0 goes off on its first refresh.
        /// </summary>
        public void RefreshSkill()
        {
            float currTime = MonoSingleton<PatternPlayer>.Instance.TotalPlayTime - startTime;

            float leaveTime = Mathf.Max(0, remainTime - currTime);

            if (leaveTime == 0)
            {
                this.isOn = false;
            }
        }
    }
    /// <summary>
    /// Each dictionary maps a character index to that character's entries, with key -1 holding
    /// all-target skills. The Full variants hold entries added with isFullSkill set; they are kept
    /// apart from the normal ones and read through their own query methods.
    /// </summary>
    private Dictionary<int, List<SkillValueData>> m_dictJudgmentTime = new Dictionary<int, List<SkillValueData>>();
    private Dictionary<int, List<SkillValueData>> m_dictAttriScore = new Dictionary<int, List<SkillValueData>>();
    private Dictionary<int, List<SkillValueData>> m_dictFullAttriScore = new Dictionary<int, List<SkillValueData>>();
    private Dictionary<int, List<SkillValueData>> m_dictHeartScore = new Dictionary<int, List<SkillValueData>>();
    private Dictionary<int, List<SkillValueData>> m_dictFullHeartScore = new Dictionary<int, List<SkillValueData>>();

    /// <summary>
    /// A timed on/off effect. Unlike SkillValueData it carries no value, and it only switches on
    /// for certain apply types.
    /// </summary>
    private class SkillBoolData
    {
        public bool isOn;
        public float startTime;
        public float remainTime;
        public AccountGameCharacterSkill skill;

        /// <summary>
        /// skill must not be null, because it is read without a check. isOn starts true for
        /// OnceType and FullType, and for TimeType only when remainTime is nonzero. In every other
        /// case isOn and startTime keep their defaults of false and 0, so the first RefreshBool
        /// pass removes the entry.
        /// </summary>
        public SkillBoolData(AccountGameCharacterSkill _skill, float? _remainTime)
        {
            if (_remainTime.HasValue)
            {
                remainTime = _remainTime.Value;
            }
            else
            {
                remainTime = _skill.ApplyTime;
            }
            skill = _skill;

            if (remainTime != 0 && _skill.SkillEffectApplyType == (int)CommonDefine.SkillEffectType.TimeType)
            {
                startTime = MonoSingleton<PatternPlayer>.Instance.TotalPlayTime;
                isOn = true;
            }
            else if (_skill.SkillEffectApplyType == (int)CommonDefine.SkillEffectType.FullType || _skill.SkillEffectApplyType == (int)CommonDefine.SkillEffectType.OnceType)
            {
                startTime = MonoSingleton<PatternPlayer>.Instance.TotalPlayTime;
                isOn = true;
            }
        }

        /// <summary>
        /// Uses the same countdown as SkillValueData.RefreshSkill, measured from startTime.
        /// </summary>
        public void RefreshSkill()
        {
            float currTime = MonoSingleton<PatternPlayer>.Instance.TotalPlayTime - startTime;

            float leaveTime = Mathf.Max(0, remainTime - currTime);

            if (leaveTime == 0)
            {
                this.isOn = false;
            }
        }
    }

    /// <summary>
    /// These are the on/off counterparts of the value dictionaries and are keyed the same way.
    /// </summary>
    private Dictionary<int, List<SkillBoolData>> m_dictPassMiss = new Dictionary<int, List<SkillBoolData>>();
    private Dictionary<int, List<SkillBoolData>> m_dictPassDamage = new Dictionary<int, List<SkillBoolData>>();

    private Dictionary<int, List<SkillValueData>> m_dictLongScore = new Dictionary<int, List<SkillValueData>>();
    private Dictionary<int, List<SkillValueData>> m_dictFullLongScore = new Dictionary<int, List<SkillValueData>>();

    private Dictionary<int, List<SkillValueData>> m_dictPotenScore = new Dictionary<int, List<SkillValueData>>();
    private Dictionary<int, List<SkillValueData>> m_dictFullPotenScore = new Dictionary<int, List<SkillValueData>>();
    
    private Dictionary<int, List<SkillValueData>> m_dictPotenRate = new Dictionary<int, List<SkillValueData>>();

    private Dictionary<int, List<SkillBoolData>> m_dictMissAutoInput = new Dictionary<int, List<SkillBoolData>>();
    private Dictionary<int, List<SkillBoolData>> m_dictGoodToPerfect = new Dictionary<int, List<SkillBoolData>>();
    /// <summary>
    /// eventHpPlusRecovery receives a flat integer amount and eventHpPercentRecovery the raw
    /// SkillEffectValue, each when its skill is set. eventSkillOn receives the character index and
    /// the skill whenever a non-full skill takes effect.
    /// </summary>
    public static Action<int> eventHpPlusRecovery = null;
    public static Action<float> eventHpPercentRecovery = null;
    public static Action<int,AccountGameCharacterSkill> eventSkillOn = null;
    /// <summary>
    /// These totals and flags apply for the whole play and are not timed; only Clear resets them.
    /// </summary>
    private float m_expUpValue = 0;
    private float m_hpUpValue = 0;
    private int m_playTimeUpValue = 0;
    private bool m_bComboPoten = false;
    private int m_ComboPotenStep = 0;
    /// <summary>
    /// MissGood and GoodPerfect each use three fields: a flag, a read counter, and the number of
    /// reads allowed before the flag turns off.
    /// </summary>
    private bool m_bMissGood = false;
    private int m_missGoodCount = 0;
    private int m_missGoodMax = 0;
    private bool m_bFirstRevival = false;
    private float m_revivalHpRegen = 0.0f;
    private bool m_bGoodPerfect = false;
    private int m_goodPerfectCount = 0;
    private int m_goodPerfectMax = 0;

    /// <summary>
    /// A PassIngameEffect skill is not applied when it is set. Its character and skill are kept
    /// here so that eventSkillOn can fire when skillPassIngameEffect is read.
    /// </summary>
    private int m_PassIngameSaveCharIdx = 0;
    private AccountGameCharacterSkill m_PassIngameSaveSkill = null;
    private bool m_bPassIngameEffect = false;

    private float m_singerUpValue = 0;

    private int m_comboMissionCount = 0;
    private int m_missMissionCount = 0;
    private int m_perfectMissionCount = 0;
    private int m_startScore = 0;

    private float m_goldGainValue = 0;
    private float m_userExpValue = 0;

    /// <summary>
    /// Resets every total, flag, counter and dictionary. The saved PassIngameEffect character and
    /// skill are left as they are, but because the flag is cleared the getter will not fire them.
    /// </summary>
    public void Clear()
    {
        m_expUpValue = 0;
        m_hpUpValue = 0;

        m_dictJudgmentTime.Clear();
        m_playTimeUpValue = 0;
        m_bComboPoten = false;
        m_ComboPotenStep = 0;
        m_bMissGood = false;
        m_missGoodCount = 0;
        m_missGoodMax = 0;
        m_bFirstRevival = false;
        m_revivalHpRegen = 0.0f;
        m_bGoodPerfect = false;
        m_goodPerfectCount = 0;
        m_goodPerfectMax = 0;
        m_dictAttriScore.Clear();
        m_dictFullAttriScore.Clear();
        m_dictHeartScore.Clear();
        m_dictFullHeartScore.Clear();
        m_dictPassMiss.Clear();
        m_dictPassDamage.Clear();
        m_bPassIngameEffect = false;
        m_dictLongScore.Clear();
        m_dictFullLongScore.Clear();
        m_dictPotenScore.Clear();
        m_dictFullPotenScore.Clear();
        m_dictPotenRate.Clear();
        m_singerUpValue = 0;

        m_comboMissionCount = 0;
        m_missMissionCount = 0;
        m_perfectMissionCount = 0;
        m_startScore = 0;

        m_goldGainValue = 0;
        m_userExpValue = 0;

        m_dictMissAutoInput.Clear();
        m_dictGoodToPerfect.Clear();

        // Setting the static events to null drops every subscriber, so listeners must subscribe
        // again after each Clear.
        eventSkillOn = null;
        eventHpPlusRecovery = null;
        eventHpPercentRecovery = null;
    }

    /// <summary>
    /// This is the entry point for activating a skill. It casts SkillEffect to SkillType and passes
    /// the skill to the matching Add method; an effect with no matching case is ignored.
    /// isFullSkill is passed along, and most Add methods do nothing when it is true.
    /// </summary>
    public void SetSkill(int charIdx, AccountGameCharacterSkill skill, bool isFullSkill = false)
    {
        switch ((CommonDefine.SkillType)skill.SkillEffect)
        {
            case CommonDefine.SkillType.ExpUp:
                AddExp(charIdx, skill, isFullSkill);
                break;

            case CommonDefine.SkillType.HpUp:
                AddHp(charIdx, skill, isFullSkill);
                break;

            case CommonDefine.SkillType.JudgmentTimeUp:
                AddJudgmentTime(charIdx, skill, isFullSkill);
                break;

            case CommonDefine.SkillType.PlayTimeUp:
                AddPlayTime(charIdx, skill, isFullSkill);
                break;

            case CommonDefine.SkillType.ComboPoten:
                AddComboPoten(charIdx, skill, isFullSkill);
                break;

            case CommonDefine.SkillType.MissToGood:
                AddMissToGood(charIdx, skill, isFullSkill);
                break;

            case CommonDefine.SkillType.FirstRevival:
                AddFirstRevival(charIdx, skill, isFullSkill);
                break;

            case CommonDefine.SkillType.GoodToPerfectCount:
                AddGoodToPerfectCount(charIdx, skill, isFullSkill);
                break;

            case CommonDefine.SkillType.AttriScoreUp:
                AddAttriScore(charIdx, skill, isFullSkill);
                break;

            case CommonDefine.SkillType.HeartScoreUp:
                AddHeartScore(charIdx, skill, isFullSkill);
                break;

            case CommonDefine.SkillType.PassMiss:
                AddPassMiss(charIdx, skill, isFullSkill);
                break;

            case CommonDefine.SkillType.PassDamage:
                AddPassDamage(charIdx, skill, isFullSkill);
                break;

            case CommonDefine.SkillType.PassIngameEffect:
                // Only the latest PassIngameEffect skill is kept; setting a second one before the
                // getter is read overwrites the first.
                m_PassIngameSaveCharIdx = charIdx;
                m_PassIngameSaveSkill = skill;
                m_bPassIngameEffect = true;
                break;

            case CommonDefine.SkillType.LongScoreUp:
                AddLongScore(charIdx, skill, isFullSkill);
                break;

            case CommonDefine.SkillType.PotenScoreUp:
                AddPotenScore(charIdx, skill, isFullSkill);
                break;

            case CommonDefine.SkillType.PotenRateUp:
                AddPotenRate(charIdx, skill, isFullSkill);
                break;

            case CommonDefine.SkillType.SingerUp:
                AddSingerScore(charIdx, skill, isFullSkill);
                break;

            case CommonDefine.SkillType.ComboMissionReduce:
                AddComboMissionCount(charIdx, skill, isFullSkill);
                break;

            case CommonDefine.SkillType.MissMissionReduce:
                AddMissMissionCount(charIdx, skill, isFullSkill);
                break;

            case CommonDefine.SkillType.PerfectMissionReduce:
                AddPerfectMissionCount(charIdx, skill, isFullSkill);
                break;

            case CommonDefine.SkillType.StartScore:
                AddStartScore(charIdx, skill, isFullSkill);
                break;

            case CommonDefine.SkillType.GoldGainUp:
                AddGoldGain(charIdx, skill, isFullSkill);
                break;

            case CommonDefine.SkillType.UserExpUp:
                AddUserExp(charIdx, skill, isFullSkill);
                break;

            case CommonDefine.SkillType.HpRecoveryPlus:
                AddHpPlus(charIdx, skill, isFullSkill);
                break;

            case CommonDefine.SkillType.HpRecoveryRate:
                AddHpPercent(charIdx, skill, isFullSkill);
                break;

            case CommonDefine.SkillType.AutoInputRate:
                AddMissAutoInput(charIdx, skill, isFullSkill);
                break;

            case CommonDefine.SkillType.GoodToPerfect:
                AddGoodToPerfect(charIdx, skill, isFullSkill);
                break;
        }
    }
    /// <summary>
    /// Appends a new entry under key -1 when the skill targets everyone, otherwise under _charIdx,
    /// and creates the list on first use. Entries are never merged, so the same skill added twice
    /// counts twice in RefreshValue.
    /// </summary>
    private void AddValueData(int _charIdx, float? _remainTime, AccountGameCharacterSkill _skill, ref Dictionary<int, List<SkillValueData>> _dict)
    {
        if (_skill.IsAllTarget)
        {
            if (_dict.ContainsKey(-1))
            {
                SkillValueData newData = new SkillValueData(_skill, _remainTime);
                _dict[-1].Add(newData);
            }
            else
            {
                List<SkillValueData> searchSkill = new List<SkillValueData>();
                searchSkill.Add(new SkillValueData(_skill, _remainTime));

                _dict.Add(-1, searchSkill);
            }
        }
        else
        {
            if (_dict.ContainsKey(_charIdx))
            {
                SkillValueData newData = new SkillValueData(_skill, _remainTime);
                _dict[_charIdx].Add(newData);
            }
            else
            {
                List<SkillValueData> searchSkill = new List<SkillValueData>();
                searchSkill.Add(new SkillValueData(_skill, _remainTime));

                _dict.Add(_charIdx, searchSkill);
            }
        }
    }
    /// <summary>
    /// Sums the values of active entries for _charIdx together with all-target entries under -1,
    /// removing expired entries from both lists, so every call changes the lists. With the default
    /// _charIdx of -1, only all-target entries count. Example: character 2 holds 0.1 (active) and
    /// 0.2 (expired), and key -1 holds 0.05. The result is 0.1 + 0.05, and character 2 is left with
    /// one entry.
    /// </summary>
    private float RefreshValue(Dictionary<int, List<SkillValueData>> _dict, int _charIdx = -1)
    {
        if (_dict.Count == 0)
        {
            return 0.0f;
        }

        float returnValue = 0;

        // An index of -1 skips this block so that the all-target list below is not summed twice.
        if (_charIdx != -1 && _dict.ContainsKey(_charIdx))
        {
            for (int i = 0; i < _dict[_charIdx].Count; i++)
            {
                _dict[_charIdx][i].RefreshSkill();
                if (_dict[_charIdx][i].isOn)
                {
                    returnValue += _dict[_charIdx][i].skillValue;
                }
                else
                {
                    // RemoveAt shifts later entries down one slot, so i steps back to visit the
                    // entry that moved into slot i.
                    _dict[_charIdx].RemoveAt(i);
                    i--;
                }
            }
        }

        if (_dict.ContainsKey(-1))
        {
            for (int i = 0; i < _dict[-1].Count; i++)
            {
                _dict[-1][i].RefreshSkill();
                if (_dict[-1][i].isOn)
                {
                    returnValue += _dict[-1][i].skillValue;
                }
                else
                {
                    _dict[-1].RemoveAt(i);
                    i--;
                }
            }
        }

        return returnValue;
    }
    /// <summary>
    /// Follows the same placement rules as AddValueData, but for on/off entries.
    /// </summary>
    private void AddBoolData(int _charIdx, float? _remainTime, AccountGameCharacterSkill _skill, ref Dictionary<int, List<SkillBoolData>> _dict)
    {
        if (_skill.IsAllTarget)
        {
            if (_dict.ContainsKey(-1))
            {
                SkillBoolData newData = new SkillBoolData(_skill, _remainTime);
                _dict[-1].Add(newData);
            }
            else
            {
                List<SkillBoolData> searchSkill = new List<SkillBoolData>();
                searchSkill.Add(new SkillBoolData(_skill, _remainTime));

                _dict.Add(-1, searchSkill);
            }
        }
        else
        {
            if (_dict.ContainsKey(_charIdx))
            {
                SkillBoolData newData = new SkillBoolData(_skill, _remainTime);
                _dict[_charIdx].Add(newData);
            }
            else
            {
                List<SkillBoolData> searchSkill = new List<SkillBoolData>();
                searchSkill.Add(new SkillBoolData(_skill, _remainTime));

                _dict.Add(_charIdx, searchSkill);
            }
        }
    }
    /// <summary>
    /// Returns true if any entry for _charIdx or under -1 is still on, and removes expired entries
    /// from both lists. It does not stop at the first active entry, so every call prunes all
    /// expired ones. An empty dictionary returns false at once.
    /// </summary>
    private bool RefreshBool(Dictionary<int, List<SkillBoolData>> _dict, int _charIdx = -1)
    {
        if (_dict.Count == 0)
        {
            return false;
        }

        bool returnValue = false;

        if (_charIdx != -1 && _dict.ContainsKey(_charIdx))
        {
            for (int i = 0; i < _dict[_charIdx].Count; i++)
            {
                _dict[_charIdx][i].RefreshSkill();
                if (_dict[_charIdx][i].isOn)
                {
                    returnValue = true;
                }
                else
                {
                    _dict[_charIdx].RemoveAt(i);
                    i--;
                }
            }
        }

        if (_dict.ContainsKey(-1))
        {
            for (int i = 0; i < _dict[-1].Count; i++)
            {
                _dict[-1][i].RefreshSkill();
                
                if (_dict[-1][i].isOn)
                {
                    returnValue = true;
                }
                else
                {
                    _dict[-1].RemoveAt(i);
                    i--;
                }
            }
        }

        return returnValue;
    }
    public float skillExp
    {
        get { return m_expUpValue; }
    }
    /// <summary>
    /// A non-full skill adds its raw SkillEffectValue to the running total and fires eventSkillOn;
    /// a full skill is ignored.
    /// </summary>
    public void AddExp(int charIdx, AccountGameCharacterSkill skill, bool isFullSkill)
    {
        if (!isFullSkill)
        {
            m_expUpValue += skill.SkillEffectValue;

            Utility.SafeInvoke<int,AccountGameCharacterSkill>(eventSkillOn, charIdx, skill);
        }
    }
    public float skillHp
    {
        get { return m_hpUpValue; }
    }
    public void AddHp(int charIdx, AccountGameCharacterSkill skill, bool isFullSkill)
    {
        if (!isFullSkill)
        {
            m_hpUpValue += skill.SkillEffectValue;

            Utility.SafeInvoke<int, AccountGameCharacterSkill>(eventSkillOn, charIdx, skill);
        }
    }

    /// <summary>
    /// Unlike the per-character score queries, this sums active judgment-time entries across every
    /// character key, removing expired ones as it goes.
    /// </summary>
    public float skillJudgmentTime
    {
        get { return RefreshValueAll(m_dictJudgmentTime); }
    }
    /// <summary>
    /// Walks every list in the dictionary, summing active entries and removing expired ones, and
    /// returns 0 when the dictionary is empty. Lists emptied by pruning stay in the dictionary.
    /// </summary>
    private float RefreshValueAll(Dictionary<int, List<SkillValueData>> _dict)
    {
        float returnValue = 0;
        foreach (List<SkillValueData> list in _dict.Values)
        {
            for (int i = 0; i < list.Count; i++)
            {
                list[i].RefreshSkill();
                if (list[i].isOn)
                {
                    returnValue += list[i].skillValue;
                }
                else
                {
                    list.RemoveAt(i);
                    i--;
                }
            }
        }
        return returnValue;
    }
    /// <summary>
    /// OnceType and TimeType entries last for the skill's ApplyTime of play time. FullType entries
    /// get float.MaxValue, which elapsed time can never use up, so they never expire. Any other
    /// apply type adds nothing and fires no event.
    /// </summary>
    public void AddJudgmentTime(int charIdx, AccountGameCharacterSkill skill, bool isFullSkill)
    {
        if (!isFullSkill)
        {
            switch ((CommonDefine.SkillEffectType)skill.SkillEffectApplyType)
            {
                case CommonDefine.SkillEffectType.OnceType:
                case CommonDefine.SkillEffectType.TimeType:
                {
                    AddValueData(charIdx, skill.ApplyTime, skill, ref m_dictJudgmentTime);

                    Utility.SafeInvoke<int, AccountGameCharacterSkill>(eventSkillOn, charIdx, skill);
                }
                break;
                case CommonDefine.SkillEffectType.FullType:
                {
                    AddValueData(charIdx, float.MaxValue, skill, ref m_dictJudgmentTime);

                    Utility.SafeInvoke<int, AccountGameCharacterSkill>(eventSkillOn, charIdx, skill);
                }
                break;
            }
        }
    }
    public int PlayTimeUp
    {
        get { return m_playTimeUpValue; }
    }
    /// <summary>
    /// Adds SkillEffectValue scaled by 100 and floored, so a value of 0.25 adds 25.
    /// </summary>
    public void AddPlayTime(int charIdx, AccountGameCharacterSkill skill, bool isFullSkill)
    {
        if (!isFullSkill)
        {
            m_playTimeUpValue += Mathf.FloorToInt(skill.SkillEffectValue * 100);

            Utility.SafeInvoke<int, AccountGameCharacterSkill>(eventSkillOn, charIdx, skill);
        }
    }
    /// <summary>
    /// Returns true when the next combo count, _combo + 1, is a multiple of the step and the flag
    /// is set. Example: a step of 10 gives true for _combo 9, 19 and 29 but false for 10. A combo
    /// or step of 0 returns false.
    /// </summary>
    public bool ComboPoten(int _combo)
    {
        if (_combo == 0 || m_ComboPotenStep == 0)
            return false;

        if ((_combo + 1) % m_ComboPotenStep == 0)
        {
            return m_bComboPoten;
        }
        return false;
    }
    /// <summary>
    /// Overwrites the step rather than adding to it, so the last ComboPoten skill set decides it.
    /// The flag is set for a positive step but is not cleared by a later zero step; ComboPoten
    /// still returns false in that case because a step of 0 is checked first.
    /// </summary>
    public void AddComboPoten(int charIdx, AccountGameCharacterSkill skill, bool isFullSkill)
    {
        if (!isFullSkill)
        {
            m_ComboPotenStep = Mathf.FloorToInt(skill.SkillEffectValue * 100.0f);

            if (m_ComboPotenStep > 0)
            {
                m_bComboPoten = true;
            }

            Utility.SafeInvoke<int, AccountGameCharacterSkill>(eventSkillOn, charIdx, skill);
        }
    }
    /// <summary>
    /// Each read counts as one use. The counter is compared before it is incremented, so with a max
    /// of 3 the first four reads (counter 0 to 3) return true. The fifth read turns the flag off
    /// until another MissToGood skill is added.
    /// </summary>
    public bool MissGood
    {
        get
        {
            if (m_missGoodCount++ > m_missGoodMax)
            {
                m_bMissGood = false;
            }

            return m_bMissGood;
        }
    }
    /// <summary>
    /// Adds to the allowed count (0.05 adds 5) and restarts the counter. Example: with a max of 3
    /// and 2 uses spent, a skill adding 2 sets the max to 5 and the counter to 0, giving six more
    /// true reads.
    /// </summary>
    public void AddMissToGood(int charIdx, AccountGameCharacterSkill skill, bool isFullSkill)
    {
        if (!isFullSkill)
        {
            m_missGoodMax += Mathf.FloorToInt(skill.SkillEffectValue * 100);

            if (m_missGoodMax > 0)
            {
                m_bMissGood = true;
            }
            else
            {
                m_bMissGood = false;
            }
            m_missGoodCount = 0;

            Utility.SafeInvoke<int, AccountGameCharacterSkill>(eventSkillOn, charIdx, skill);
        }
    }
    /// <summary>
    /// Read once: the first read after a FirstRevival skill returns true and clears the flag. Later
    /// reads return false until another such skill is added.
    /// </summary>
    public bool FirstRevival
    {
        get
        {
            if (m_bFirstRevival)
            {
                m_bFirstRevival = false;

                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// Holds the SkillEffectValue of the most recent FirstRevival skill, whether or not that skill
    /// set the flag.
    /// </summary>
    public float RevivalHp
    {
        get { return m_revivalHpRegen; }
    }

    /// <summary>
    /// Overwrites the regen value. The flag is set only when the value is positive, and a
    /// non-positive value does not clear a flag that is already set.
    /// </summary>
    public void AddFirstRevival(int charIdx, AccountGameCharacterSkill skill, bool isFullSkill)
    {
        if (!isFullSkill)
        {
            m_revivalHpRegen = skill.SkillEffectValue;

            if (m_revivalHpRegen > 0.0f)
            {
                m_bFirstRevival = true;
            }

            Utility.SafeInvoke<int, AccountGameCharacterSkill>(eventSkillOn, charIdx, skill);
        }
    }
    /// <summary>
    /// Counts reads the same way as MissGood: it returns true for max + 1 reads after the last
    /// GoodToPerfectCount skill, then stays false.
    /// </summary>
    public bool GoodPerfectCount
    {
        get
        {
            if (m_goodPerfectCount++ > m_goodPerfectMax)
            {
                m_bGoodPerfect = false;
            }

            return m_bGoodPerfect;
        }
    }
    public void AddGoodToPerfectCount(int charIdx, AccountGameCharacterSkill skill, bool isFullSkill)
    {
        if (!isFullSkill)
        {
            // Unlike MissToGood, this keeps the larger of the current and new counts instead of
            // adding them, so new counts of 5 and then 3 leave a max of 5, not 8.
            m_goodPerfectMax = Mathf.Max(m_goodPerfectMax, Mathf.FloorToInt(skill.SkillEffectValue * 100));
            m_goodPerfectCount = 0;

            if (m_goodPerfectMax > 0)
            {
                m_bGoodPerfect = true;
            }
            else
            {
                m_bGoodPerfect = false;
            }

            Utility.SafeInvoke<int, AccountGameCharacterSkill>(eventSkillOn, charIdx, skill);
        }
    }

    /// <summary>
    /// Returns the attribute score bonus for _charIdx from active non-full entries, including
    /// all-target ones; each read removes expired entries.
    /// </summary>
    public float skillAttriScore(int _charIdx)
    {
        return RefreshValue(m_dictAttriScore, _charIdx);
    }
    /// <summary>
    /// Works like skillAttriScore, but reads the entries that were added with isFullSkill set.
    /// </summary>
    public float skillFullAttriScore(int _charIdx)
    {
        return RefreshValue(m_dictFullAttriScore, _charIdx);
    }

    /// <summary>
    /// A non-full skill goes to m_dictAttriScore and fires eventSkillOn; a full skill goes to
    /// m_dictFullAttriScore without firing it. OnceType and TimeType pass null, so the entry takes
    /// the skill's ApplyTime; FullType passes float.MaxValue.
    /// </summary>
    private void AddAttriScore(int charIdx, AccountGameCharacterSkill skill, bool isFullSkill)
    {
        if (!isFullSkill)
        {
            switch ((CommonDefine.SkillEffectType)skill.SkillEffectApplyType)
            {
                case CommonDefine.SkillEffectType.OnceType:
                case CommonDefine.SkillEffectType.TimeType:
                {
                    AddValueData(charIdx, null, skill, ref m_dictAttriScore);

                    Utility.SafeInvoke<int, AccountGameCharacterSkill>(eventSkillOn, charIdx, skill);
                }
                break;
                case CommonDefine.SkillEffectType.FullType:
                {
                    AddValueData(charIdx, float.MaxValue, skill, ref m_dictAttriScore);

                    Utility.SafeInvoke<int, AccountGameCharacterSkill>(eventSkillOn, charIdx, skill);
                }
                break;
            }
        }
        else
        {
            switch ((CommonDefine.SkillEffectType)skill.SkillEffectApplyType)
            {
                case CommonDefine.SkillEffectType.OnceType:
                case CommonDefine.SkillEffectType.TimeType:
                {
                    AddValueData(charIdx, null, skill, ref m_dictFullAttriScore);
                }
                break;
                case CommonDefine.SkillEffectType.FullType:
                {
                    AddValueData(charIdx, float.MaxValue, skill, ref m_dictFullAttriScore);
                }
                break;
            }
        }
    }

    public float skillHeartScore(int _charIdx)
    {
        return RefreshValue(m_dictHeartScore, _charIdx);
    }
    public float skillFullHeartScore(int _charIdx)
    {
        return RefreshValue(m_dictFullHeartScore, _charIdx);
    }

    /// <summary>
    /// Routes skills the same way as AddAttriScore, but into the heart score dictionaries.
    /// </summary>
    private void AddHeartScore(int charIdx, AccountGameCharacterSkill skill, bool isFullSkill)
    {
        if (!isFullSkill)
        {
            switch ((CommonDefine.SkillEffectType)skill.SkillEffectApplyType)
            {
                case CommonDefine.SkillEffectType.OnceType:
                case CommonDefine.SkillEffectType.TimeType:
                {
                    AddValueData(charIdx, null, skill, ref m_dictHeartScore);

                    Utility.SafeInvoke<int, AccountGameCharacterSkill>(eventSkillOn, charIdx, skill);
                }
                break;
                case CommonDefine.SkillEffectType.FullType:
                {
                    AddValueData(charIdx, float.MaxValue, skill, ref m_dictHeartScore);

                    Utility.SafeInvoke<int, AccountGameCharacterSkill>(eventSkillOn, charIdx, skill);
                }
                break;
            }
        }
        else
        {
            switch ((CommonDefine.SkillEffectType)skill.SkillEffectApplyType)
            {
                case CommonDefine.SkillEffectType.OnceType:
                case CommonDefine.SkillEffectType.TimeType:
                {
                    AddValueData(charIdx, null, skill, ref m_dictFullHeartScore);
                }
                break;
                case CommonDefine.SkillEffectType.FullType:
                {
                    AddValueData(charIdx, float.MaxValue, skill, ref m_dictFullHeartScore);
                }
                break;
            }
        }
    }
    /// <summary>
    /// Returns true while any PassMiss entry for idx, or any all-target entry, is still on; expired
    /// entries are removed.
    /// </summary>
    public bool skillPassMiss(int idx)
    {
        return RefreshBool(m_dictPassMiss, idx);
    }

    /// <summary>
    /// Full skills are ignored; PassMiss has no full dictionary.
    /// </summary>
    private void AddPassMiss(int charIdx, AccountGameCharacterSkill skill, bool isFullSkill)
    {
        if (!isFullSkill)
        {
            switch ((CommonDefine.SkillEffectType)skill.SkillEffectApplyType)
            {
                case CommonDefine.SkillEffectType.OnceType:
                case CommonDefine.SkillEffectType.TimeType:
                {
                    AddBoolData(charIdx, skill.ApplyTime, skill, ref m_dictPassMiss);

                    Utility.SafeInvoke<int, AccountGameCharacterSkill>(eventSkillOn, charIdx, skill);
                }
                break;
                case CommonDefine.SkillEffectType.FullType:
                {
                    AddBoolData(charIdx, float.MaxValue, skill, ref m_dictPassMiss);

                    Utility.SafeInvoke<int, AccountGameCharacterSkill>(eventSkillOn, charIdx, skill);
                }
                break;
            }
        }
    }
    public bool skillPassDamage(int idx)
    {
        return RefreshBool(m_dictPassDamage, idx);
    }

    /// <summary>
    /// Same as AddPassMiss, applied to the PassDamage dictionary.
    /// </summary>
    private void AddPassDamage(int charIdx, AccountGameCharacterSkill skill, bool isFullSkill)
    {
        if (!isFullSkill)
        {
            switch ((CommonDefine.SkillEffectType)skill.SkillEffectApplyType)
            {
                case CommonDefine.SkillEffectType.OnceType:
                case CommonDefine.SkillEffectType.TimeType:
                {
                    AddBoolData(charIdx, (float?)skill.ApplyTime, skill, ref m_dictPassDamage);

                    Utility.SafeInvoke<int, AccountGameCharacterSkill>(eventSkillOn, charIdx, skill);
                }
                break;
                case CommonDefine.SkillEffectType.FullType:
                {
                    AddBoolData(charIdx, (float?)float.MaxValue, skill, ref m_dictPassDamage);

                    Utility.SafeInvoke<int, AccountGameCharacterSkill>(eventSkillOn, charIdx, skill);
                }
                break;
            }
        }
    }
    /// <summary>
    /// Read-and-clear: returns true once per PassIngameEffect skill and fires eventSkillOn for the
    /// saved character and skill at the time of the read, not when the skill was set.
    /// </summary>
    public bool skillPassIngameEffect
    {
        get
        {
            // The flag is copied and cleared before the event fires, so a listener that reads the
            // property again gets false.
            bool returnValue = m_bPassIngameEffect;
            m_bPassIngameEffect = false;

            if (returnValue)
            {
                Utility.SafeInvoke<int, AccountGameCharacterSkill>(eventSkillOn, m_PassIngameSaveCharIdx, m_PassIngameSaveSkill);
            }
            return returnValue;
        }
    }

    public float skillLongScore(int idx)
    {
        return RefreshValue(m_dictLongScore, idx);
    }
    public float skillFullLongScore(int idx)
    {
        return RefreshValue(m_dictFullLongScore, idx);
    }

    /// <summary>
    /// Routes skills the same way as AddAttriScore, but into the long score dictionaries.
    /// </summary>
    private void AddLongScore(int charIdx, AccountGameCharacterSkill skill, bool isFullSkill)
    {
        if (!isFullSkill)
        {
            switch ((CommonDefine.SkillEffectType)skill.SkillEffectApplyType)
            {
                case CommonDefine.SkillEffectType.OnceType:
                case CommonDefine.SkillEffectType.TimeType:
                {
                    AddValueData(charIdx, null, skill, ref m_dictLongScore);

                    Utility.SafeInvoke<int, AccountGameCharacterSkill>(eventSkillOn, charIdx, skill);
                }
                break;
                case CommonDefine.SkillEffectType.FullType:
                {
                    AddValueData(charIdx, float.MaxValue, skill, ref m_dictLongScore);

                    Utility.SafeInvoke<int, AccountGameCharacterSkill>(eventSkillOn, charIdx, skill);
                }
                break;
            }
        }
        else
        {
            switch ((CommonDefine.SkillEffectType)skill.SkillEffectApplyType)
            {
                case CommonDefine.SkillEffectType.OnceType:
                case CommonDefine.SkillEffectType.TimeType:
                {
                    AddValueData(charIdx, null, skill, ref m_dictFullLongScore);
                }
                break;
                case CommonDefine.SkillEffectType.FullType:
                {
                    AddValueData(charIdx, float.MaxValue, skill, ref m_dictFullLongScore);
                }
                break;
            }
        }
    }
    public float skillPotenScore(int _charIdx)
    {
        return RefreshValue(m_dictPotenScore, _charIdx);
    }
    public float skillFullPotenScore(int _charIdx)
    {
        return RefreshValue(m_dictFullPotenScore, _charIdx);
    }

    /// <summary>
    /// Routes skills the same way as AddAttriScore, but into the poten score dictionaries.
    /// </summary>
    private void AddPotenScore(int charIdx, AccountGameCharacterSkill skill, bool isFullSkill)
    {
        if (!isFullSkill)
        {
            switch ((CommonDefine.SkillEffectType)skill.SkillEffectApplyType)
            {
                case CommonDefine.SkillEffectType.OnceType:
                case CommonDefine.SkillEffectType.TimeType:
                {
                    AddValueData(charIdx, null, skill, ref m_dictPotenScore);

                    Utility.SafeInvoke<int, AccountGameCharacterSkill>(eventSkillOn, charIdx, skill);
                }
                break;
                case CommonDefine.SkillEffectType.FullType:
                {
                    AddValueData(charIdx, float.MaxValue, skill, ref m_dictPotenScore);

                    Utility.SafeInvoke<int, AccountGameCharacterSkill>(eventSkillOn, charIdx, skill);
                }
                break;
            }
        }
        else
        {
            switch ((CommonDefine.SkillEffectType)skill.SkillEffectApplyType)
            {
                case CommonDefine.SkillEffectType.OnceType:
                case CommonDefine.SkillEffectType.TimeType:
                {
                    AddValueData(charIdx, null, skill, ref m_dictFullPotenScore);
                }
                break;
                case CommonDefine.SkillEffectType.FullType:
                {
                    AddValueData(charIdx, float.MaxValue, skill, ref m_dictFullPotenScore);
                }
                break;
            }
        }
    }

    public float skillPotenRate(int idx)
    {
        return RefreshValue(m_dictPotenRate, idx);
    }

    /// <summary>
    /// PotenRate has no full variant, so a full skill adds nothing.
    /// </summary>
    private void AddPotenRate(int charIdx, AccountGameCharacterSkill skill, bool isFullSkill)
    {
        if (!isFullSkill)
        {
            switch ((CommonDefine.SkillEffectType)skill.SkillEffectApplyType)
            {
                case CommonDefine.SkillEffectType.OnceType:
                case CommonDefine.SkillEffectType.TimeType:
                    {
                        AddValueData(charIdx, null, skill, ref m_dictPotenRate);

                        Utility.SafeInvoke<int, AccountGameCharacterSkill>(eventSkillOn, charIdx, skill);
                    }
                    break;
                case CommonDefine.SkillEffectType.FullType:
                    {
                        AddValueData(charIdx, float.MaxValue, skill, ref m_dictPotenRate);

                        Utility.SafeInvoke<int, AccountGameCharacterSkill>(eventSkillOn, charIdx, skill);
                    }
                    break;
            }
        }
    }

    public float skillSingerScore
    {
        get { return m_singerUpValue; }
    }
    /// <summary>
    /// Adds up raw values in the same way as AddExp.
    /// </summary>
    private void AddSingerScore(int charIdx, AccountGameCharacterSkill skill, bool isFullSkill)
    {
        if (!isFullSkill)
        {
            m_singerUpValue += skill.SkillEffectValue;

            Utility.SafeInvoke<int, AccountGameCharacterSkill>(eventSkillOn, charIdx, skill);
        }
    }

    public int skillComboMissionReduce
    {
        get { return m_comboMissionCount; }
    }
    /// <summary>
    /// Mission-reduce counts are scaled by 100, floored and summed over skills, as in AddPlayTime.
    /// </summary>
    private void AddComboMissionCount(int charIdx, AccountGameCharacterSkill skill, bool isFullSkill)
    {
        if (!isFullSkill)
        {
            m_comboMissionCount += Mathf.FloorToInt(skill.SkillEffectValue * 100);

            Utility.SafeInvoke<int, AccountGameCharacterSkill>(eventSkillOn, charIdx, skill);
        }
    }
    public int skillMissMissionReduce
    {
        get { return m_missMissionCount; }
    }
    private void AddMissMissionCount(int charIdx, AccountGameCharacterSkill skill, bool isFullSkill)
    {
        if (!isFullSkill)
        {
            m_missMissionCount += Mathf.FloorToInt(skill.SkillEffectValue * 100);

            Utility.SafeInvoke<int, AccountGameCharacterSkill>(eventSkillOn, charIdx, skill);
        }
    }
    public int skillPerfectMissionReduce
    {
        get { return m_perfectMissionCount; }
    }
    private void AddPerfectMissionCount(int charIdx, AccountGameCharacterSkill skill, bool isFullSkill)
    {
        if (!isFullSkill)
        {
            m_perfectMissionCount += Mathf.FloorToInt(skill.SkillEffectValue * 100);

            Utility.SafeInvoke<int, AccountGameCharacterSkill>(eventSkillOn, charIdx, skill);
        }
    }

    public int skillStartScore
    {
        get { return m_startScore; }
    }
    /// <summary>
    /// The start score is also scaled by 100 and floored, so a value of 0.25 adds 25.
    /// </summary>
    private void AddStartScore(int charIdx, AccountGameCharacterSkill skill, bool isFullSkill)
    {
        if (!isFullSkill)
        {
            m_startScore += Mathf.FloorToInt(skill.SkillEffectValue * 100);

            Utility.SafeInvoke<int, AccountGameCharacterSkill>(eventSkillOn, charIdx, skill);
        }
    }

    public float skillGoldGain
    {
        get { return m_goldGainValue; }
    }
    public void AddGoldGain(int charIdx, AccountGameCharacterSkill skill, bool isFullSkill)
    {
        if (!isFullSkill)
        {
            m_goldGainValue += skill.SkillEffectValue;

            Utility.SafeInvoke<int, AccountGameCharacterSkill>(eventSkillOn, charIdx, skill);
        }
    }

    public float skillUserExp
    {
        get { return m_userExpValue; }
    }
    public void AddUserExp(int charIdx, AccountGameCharacterSkill skill, bool isFullSkill)
    {
        if (!isFullSkill)
        {
            m_userExpValue += skill.SkillEffectValue;

            Utility.SafeInvoke<int, AccountGameCharacterSkill>(eventSkillOn, charIdx, skill);
        }
    }

    /// <summary>
    /// Nothing is stored: recovery is sent at once through the static event as SkillEffectValue
    /// scaled by 100 and floored to an int. A listener that subscribes after this call never
    /// receives it.
    /// </summary>
    public void AddHpPlus(int charIdx, AccountGameCharacterSkill skill, bool isFullSkill)
    {
        if (!isFullSkill)
        {
            Utility.SafeInvoke<int>(eventHpPlusRecovery, Mathf.FloorToInt(skill.SkillEffectValue * 100.0f));

            Utility.SafeInvoke<int, AccountGameCharacterSkill>(eventSkillOn, charIdx, skill);
        }
    }
    /// <summary>
    /// Passes SkillEffectValue without scaling, unlike AddHpPlus; nothing is stored.
    /// </summary>
    public void AddHpPercent(int charIdx, AccountGameCharacterSkill skill, bool isFullSkill)
    {
        if (!isFullSkill)
        {
            Utility.SafeInvoke<float>(eventHpPercentRecovery, skill.SkillEffectValue);

            Utility.SafeInvoke<int, AccountGameCharacterSkill>(eventSkillOn, charIdx, skill);
        }
    }

    /// <summary>
    /// Same per-character on/off query as skillPassMiss, reading the auto-input dictionary.
    /// </summary>
    public bool skillMissAutoInput(int idx)
    {
        return RefreshBool(m_dictMissAutoInput, idx);
    }
    public void AddMissAutoInput(int charIdx, AccountGameCharacterSkill skill, bool isFullSkill)
    {
        if (!isFullSkill)
        {
            switch ((CommonDefine.SkillEffectType)skill.SkillEffectApplyType)
            {
                case CommonDefine.SkillEffectType.OnceType:
                case CommonDefine.SkillEffectType.TimeType:
                    {
                        AddBoolData(charIdx, (float?)skill.ApplyTime, skill, ref m_dictMissAutoInput);

                        Utility.SafeInvoke<int, AccountGameCharacterSkill>(eventSkillOn, charIdx, skill);
                    }
                    break;
                case CommonDefine.SkillEffectType.FullType:
                    {
                        AddBoolData(charIdx, (float?)float.MaxValue, skill, ref m_dictMissAutoInput);

                        Utility.SafeInvoke<int, AccountGameCharacterSkill>(eventSkillOn, charIdx, skill);
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Checks every character's entries rather than one character's, so any active GoodToPerfect
    /// entry makes this true.
    /// </summary>
    public bool skillGoodToPerfect
    {
        get
        {
            return RefreshBoolAll(m_dictGoodToPerfect);
        }
    }
    /// <summary>
    /// The on/off counterpart of RefreshValueAll: returns true if any entry in any list is on, and
    /// removes expired entries.
    /// </summary>
    private bool RefreshBoolAll(Dictionary<int, List<SkillBoolData>> _dict)
    {
        bool returnValue = false;
        foreach (List<SkillBoolData> list in _dict.Values)
        {
            for (int i = 0; i < list.Count; i++)
            {
                list[i].RefreshSkill();
                if (list[i].isOn)
                {
                    returnValue = true;
                }
                else
                {
                    list.RemoveAt(i);
                    i--;
                }
            }
        }
        return returnValue;
    }
    /// <summary>
    /// Routes skills the same way as AddMissAutoInput; each entry keeps its own ApplyTime
    /// countdown.
    /// </summary>
    public void AddGoodToPerfect(int charIdx, AccountGameCharacterSkill skill, bool isFullSkill)
    {
        if (!isFullSkill)
        {
            switch ((CommonDefine.SkillEffectType)skill.SkillEffectApplyType)
            {
                case CommonDefine.SkillEffectType.OnceType:
                case CommonDefine.SkillEffectType.TimeType:
                    {
                        AddBoolData(charIdx, (float?)skill.ApplyTime, skill, ref m_dictGoodToPerfect);

                        Utility.SafeInvoke<int, AccountGameCharacterSkill>(eventSkillOn, charIdx, skill);
                    }
                    break;
                case CommonDefine.SkillEffectType.FullType:
                    {
                        AddBoolData(charIdx, (float?)float.MaxValue, skill, ref m_dictGoodToPerfect);

                        Utility.SafeInvoke<int, AccountGameCharacterSkill>(eventSkillOn, charIdx, skill);
                    }
                    break;
            }
        }
    }
}
