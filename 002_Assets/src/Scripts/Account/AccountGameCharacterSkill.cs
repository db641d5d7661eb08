/*
 * Wraps one base skill row, fetched from XtsDataManager by id, together with a grade. It turns the
 * row's raw integer fields into scaled values. Rate and value grow linearly with grade, adding the
 * Add field once per grade above 1, and are capped by the Max field. The properties read m_skill
 * directly, so they rely on the id lookup having succeeded.
 */
using UnityEngine;
using BaseCommon;

/// <summary>
/// Performing counterpart class to BaseCommon.BaseCharacter_Skill_List.
/// </summary>
public class AccountGameCharacterSkill
{
    private BaseCharacter_Skill_List m_skill = null;
    public BaseCharacter_Skill_List Skill { get { return m_skill; } }

    private byte m_skillGrade = (byte)CommonDefine.character_skill_default_grade;
    public byte SkillGrade { get { return m_skillGrade; } set { m_skillGrade = value; }  }

    /// <summary>
    /// Fetches the base row again by the source's Skill.Id and copies its grade.
    /// </summary>
    public AccountGameCharacterSkill(AccountGameCharacterSkill _accountGameCharacterSkill)
    {
        MonoSingleton<XtsDataManager>.Instance.TryGetBaseCharacterSkill(_accountGameCharacterSkill.Skill.Id, out m_skill);
        this.SkillGrade = _accountGameCharacterSkill.SkillGrade;
    }

    /// <summary>
    /// Starts at the default skill grade.
    /// </summary>
    public  AccountGameCharacterSkill(int skillId, int unlockEnchantLevel)
    {        
        MonoSingleton<XtsDataManager>.Instance.TryGetBaseCharacterSkill(skillId, out m_skill);
        this.SkillGrade = (byte)CommonDefine.character_skill_default_grade;
    }

    public AccountGameCharacterSkill(int skillId, int unlockEnchantLevel,byte grade)
    {
        MonoSingleton<XtsDataManager>.Instance.TryGetBaseCharacterSkill(skillId, out m_skill);
        this.SkillGrade = grade;
    }

	public CommonDefine.GameCharacterSkillConditionType ConditionType
    {
        get
        {
            return (CommonDefine.GameCharacterSkillConditionType)m_skill.SkillCondition;
        }
    }

    public int ConditionValue
    {
        get
        {
            return m_skill.SkillConditionValue;
        }
    }

    public CommonDefine.SkillType SkillEffect
    {
        get
        {
            return (CommonDefine.SkillType)Skill.SkillEffect;
        }
    }

    /// <summary>
    /// The skill readings to be applied.
    /// n /10000 so that the value
    /// </summary>
    /// <value>The skill effect rate.</value>
    public float SkillEffectRate
    {
        get
        {
            // Example: SkillEffectRate 500, SkillEffectRateAdd 100, grade 3 and max 1000 give (500
            // + 2 × 100) × 0.0001 = 0.07. That is under the cap of 0.1, so 0.07 is returned.
            return Mathf.Min(m_skill.SkillEffectRateMax * 0.0001f, (m_skill.SkillEffectRate + (SkillGrade - 1) * m_skill.SkillEffectRateAdd) * 0.0001f);
        }
    }

    public float ApplyTime
    {
        get
        {
            return m_skill.ApplyTime;
        }
    }

    public int SkillEffectApplyType
    {
        get
        {
            return m_skill.SkillEffectApplyType;
        }
    }

    public bool IsAllTarget
    {
        get
        {
            // Only SkillApplyType 2 counts as all targets; every other value gives false.
            return Skill.SkillApplyType == 2;
        }
    }

	/// <summary>
	/// Getting a numerical value skills.
	/// n /10000 so that the value
	/// </summary>
	/// <value>The skill effect value.</value>
	public float SkillEffectValue
    {
        get
        {
            // Types in the first group are scaled by 1/10000 and types in the second by 1/1000000,
            // both with the same grade growth and cap; any other type gives 0. Example: a
            // second-group type with value 2000000 and add 0 gives 2.0.
            switch (SkillEffect)
            {
                case CommonDefine.SkillType.ExpUp:
                case CommonDefine.SkillType.HpUp:
                case CommonDefine.SkillType.JudgmentTimeUp:
                case CommonDefine.SkillType.AttriScoreUp:
                case CommonDefine.SkillType.HeartScoreUp:
                case CommonDefine.SkillType.PassMiss:
                case CommonDefine.SkillType.PassDamage:
                case CommonDefine.SkillType.LongScoreUp:
                case CommonDefine.SkillType.PotenScoreUp:
                case CommonDefine.SkillType.PotenRateUp:
                case CommonDefine.SkillType.SingerUp:
                case CommonDefine.SkillType.GoldGainUp:
                case CommonDefine.SkillType.UserExpUp:
                case CommonDefine.SkillType.HpRecoveryRate:
                case CommonDefine.SkillType.AutoInputRate:
                case CommonDefine.SkillType.GoodToPerfect:
					return Mathf.Min( m_skill.SkillEffectValueMax * 0.0001f , (m_skill.SkillEffectValue + (SkillGrade - 1) * m_skill.SkillEffectValueAdd) * 0.0001f );
                case CommonDefine.SkillType.PlayTimeUp:
                case CommonDefine.SkillType.ComboPoten:
                case CommonDefine.SkillType.MissToGood:
                case CommonDefine.SkillType.GoodToPerfectCount:
                case CommonDefine.SkillType.ComboMissionReduce:
                case CommonDefine.SkillType.MissMissionReduce:
                case CommonDefine.SkillType.PerfectMissionReduce:
                case CommonDefine.SkillType.StartScore:
                case CommonDefine.SkillType.HpRecoveryPlus:
					return Mathf.Min( m_skill.SkillEffectValueMax * 0.000001f , (m_skill.SkillEffectValue + (SkillGrade - 1) * m_skill.SkillEffectValueAdd) * 0.000001f );
                default:
                    return 0f;
            }
        }
    }

    public bool IsGradeUpPossible(int characterLevel){
        // The grade can rise only while it is below the character level; for example, level 5
        // allows grades up to 4 to go up.
        return characterLevel > SkillGrade;
    }
}
