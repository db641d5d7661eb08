/*
 * Plays a group of particle systems at once; when none are assigned, Start collects every
 * ParticleSystem in the children, inactive ones included.
 */
#region

using UnityEngine;

#endregion

public class InGameCharacterObjectSkillEffect : MonoBehaviour
{
    public ParticleSystem[] particleSystems;

    // Use this for initialization
    private void Start()
    {
        if (particleSystems == null || particleSystems.Length == 0)
            particleSystems = GetComponentsInChildren<ParticleSystem>(true);
    }

    public void Play()
    {
        foreach (ParticleSystem x in particleSystems)
        {
            x.Play();
        }
    }
}
