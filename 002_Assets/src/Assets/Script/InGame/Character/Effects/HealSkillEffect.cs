/*
 * While enabled, listens for the player's heal event and, 1.5 seconds after each heal, restarts a
 * particle or effect object by switching it off and back on.
 */
using UnityEngine;

public class HealSkillEffect : MonoBehaviour
{
    public GameObject goEffect;

    void OnEnable()
    {
        // Instance_noneCreate is checked first so that enabling or disabling this object never
        // makes the player singleton exist when it is absent.
        if (MonoSingleton<InGamePlayer>.Instance_noneCreate != null)
        {
            MonoSingleton<InGamePlayer>.Instance.eventHeal += EffectOn;
        }
    }

    void OnDisable()
    {
        if (MonoSingleton<InGamePlayer>.Instance_noneCreate != null)
        {
            MonoSingleton<InGamePlayer>.Instance.eventHeal -= EffectOn;
        }
    }

    void EffectOn(InGamePlayer.EventHeal evt)
    {
        Invoke("WaitAndPlay", 1.5f);
    }

    void WaitAndPlay()
    {
        // Turning the object off before on restarts it even if it is still active from an earlier
        // heal.
        goEffect.SetActive(false);
        goEffect.SetActive(true);
    }
}
