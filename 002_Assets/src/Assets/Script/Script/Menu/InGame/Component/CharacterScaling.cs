/*
 * Pulses this object's scale with the beat, but only while the game is in the Play state; the loop
 * starts on enable and stops on disable.
 */
using UnityEngine;
using System.Collections;

public class CharacterScaling : MonoBehaviour {
    public float scaleSize;
    
    void OnEnable()
    {
        StartCoroutine("scaling");
    }
    
    void OnDisable()
    {
        StopCoroutine("scaling");
    }
    
    IEnumerator scaling()
    {
        while(true)
        {
            yield return null;
            
            if (Singleton<GameStateManager>.Instance.CurrentInGameState == INGAMESTATE.Play)
            {
                // With scaleSize 0.2, the scale is 1.2 at CurBeat01 0 and 1.0 at CurBeat01 1.
                transform.localScale = Vector3.one * (1 + scaleSize * (1 - MonoSingleton<PatternPlayer>.Instance.CurBeat01));
            }
        }
    }
}
