// Stand-in for the local notification plugin's LocalPushManager (notifications the phone shows while the game is
// closed). No notification is ever scheduled here, so ClearPush has nothing to clear.
using UnityEngine;

public class LocalPushManager : MonoBehaviour
{
	public static void ClearPush()
	{
	}
}
