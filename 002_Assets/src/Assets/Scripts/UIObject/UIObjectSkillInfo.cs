/*
 * Shows one skill's icon, its name with grade and its description, or placeholder texts when given
 * null.
 */
using UnityEngine;

public class UIObjectSkillInfo : MonoBehaviour
{
    [SerializeField]
    private UITexture texSkillIcon;
    [SerializeField]
    private UILabel labelName;
    [SerializeField]
    private UILabel labelDesc;

    public void SetData(AccountGameCharacterSkill accountGameCharacterSkill)
    {
        if (accountGameCharacterSkill == null)
        {
            texSkillIcon.mainTexture = null;
            labelName.text = Localization.Get("UIObjectSkillInfo_NoName");
            labelDesc.text = Localization.Get("UIObjectSkillInfo_NoDesc");
        }
        else 
        {
            texSkillIcon.mainTexture = MonoSingleton<ResourceManager>.Instance.GetSkillIconDirect(accountGameCharacterSkill.Skill.SkillIcon);
            // The name key receives the skill name and then the grade as its arguments.
            labelName.text = Localization.Get("UIObjectSkillInfo_Name",
                                                accountGameCharacterSkill.Skill.SkillName,
                                                accountGameCharacterSkill.SkillGrade);
            float skillValue = accountGameCharacterSkill.SkillEffectValue;
            float skillRate = accountGameCharacterSkill.SkillEffectRate;
            // Skill_Desc is a format string: {0} is the effect value and {1} the rate, both
            // multiplied by 100, and {2} is the condition value. A value of 0.15 appears as 15.
            labelDesc.text = string.Format(accountGameCharacterSkill.Skill.Skill_Desc, skillValue * 100f, skillRate * 100f,
                                                                                       accountGameCharacterSkill.ConditionValue);
        }
    }
}
