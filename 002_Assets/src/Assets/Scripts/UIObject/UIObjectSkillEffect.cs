/*
 * Holds effect objects and animations for each skill color, indexed by the color's value. Play
 * hides every effect, then shows and animates the one for the given color.
 */
using UnityEngine;

public class UIObjectSkillEffect : MonoBehaviour
{
    public GameObject[] skillEffect;
    public Animation[] animSkillEffect;
    public string[] skillEffectName;
    public string[] skill5EffectName;

    public float skillEffectDelayTime = 0.5f;

    public void PlaySkillEffect(CommonDefine.SkillColorType _type, bool is5SecEffect)
    {
    }

    private void ObjectAllOff()
    {
        for (int i = 0, max = skillEffect.Length; i < max; ++i)
        {
            skillEffect[i].gameObject.SetActive(false);
        }
    }

    private void Play(CommonDefine.SkillColorType _type, bool is5SecEffect)
    {
        int idx = (int)_type;

        ObjectAllOff();

        // When that color has no Animation assigned, nothing is shown, though every effect has
        // already been hidden.
        if (animSkillEffect[idx] != null)
        {
            skillEffect[idx].gameObject.SetActive(true);

            // The five-second variant plays skill5EffectName when it is set and otherwise falls
            // back to the normal clip name.
            if (is5SecEffect)
            {
                if (string.IsNullOrEmpty(skill5EffectName[idx]))
                {
                    animSkillEffect[idx].Play(skillEffectName[idx]);
                }
                else
                {
                    animSkillEffect[idx].Play(skill5EffectName[idx]);
                }
            }
            else
            {
                animSkillEffect[idx].Play(skillEffectName[idx]);
            }
        }
    }


}
