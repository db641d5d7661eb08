/*
 * Forwards each LightOn index to the static eventLightOn subscribers.
 */
using UnityEngine;

public class MyRoomRotation : MonoBehaviour {

    public static System.Action<int> eventLightOn;

    void LightOn(int _index)
    {
        Utility.SafeInvoke<int>(eventLightOn, _index);
    }
}
