/*
 * Shows a passive skill's icon and effect text after a delay. PlaySkillEffect hides the object
 * and, for a skill with a grade above zero, fills both sprites and schedules Play to show the
 * object again after skillEffectDelayTime seconds.
 */
using BaseCommon;
using RCommon;
using UnityEngine;

public class UIObjectPassiveSkill : MonoBehaviour
{
    public tk2dSpriteFromTexture textureSkillIcon;
    public tk2dSprite textureSkillDesc;
    public float skillEffectDelayTime = 0.5f;

    public void PlaySkillEffect(AccountGameCharacterSkill skill)
    {
        gameObject.SetActive(false);

        if (skill != null && skill.SkillGrade > 0)
        {
            // Effect image
            textureSkillIcon.texture = ResourceManager.Instance.GetSkillIconDirect(skill.Skill.SkillIcon);
            textureSkillIcon.ForceBuild();
            // Effect desc
            textureSkillDesc.SetSprite(string.Format("txtSkillEffectID{0}", (int)skill.SkillEffect));
            textureSkillDesc.ForceBuild();
   
            // Invoke finds Play by its name, so renaming Play silently stops the delayed show.
            Invoke("Play", skillEffectDelayTime);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    private void Play()
    {
        gameObject.SetActive(true);
    }
}
