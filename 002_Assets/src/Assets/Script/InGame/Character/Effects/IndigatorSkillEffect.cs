/*
 * Shows an effect for five seconds when a JudgmentTimeUp skill is used, by moving its transform to
 * the local origin and later back to a far-off hiding position.
 */
using UnityEngine;

public class IndigatorSkillEffect : MonoBehaviour
{
    public Transform tEffect;
    /// <summary>
    /// The effect is hidden by moving it far away rather than by deactivating it, so it stays
    /// active while out of view.
    /// </summary>
    Vector3 hidePos = new Vector3(-1000000f, 0f, 0f);

    void OnEnable()
    {
        tEffect.localPosition = hidePos;
    }

    void OnDisable()
    {
        
    }

    void SkillOn(int _charIdx, AccountGameCharacterSkill _skill)
    {
        if (_skill.SkillEffect == CommonDefine.SkillType.JudgmentTimeUp)
        {
            tEffect.localPosition = Vector3.zero;
            // Cancelling the pending SkillOff first means a second activation restarts the
            // five-second timer instead of hiding early.
            CancelInvoke("SkillOff");
            Invoke("SkillOff", 5f);
        }
    }

    void SkillOff()
    {
        tEffect.localPosition = hidePos;
    }
}
