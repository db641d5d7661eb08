/*
 * Shows the network alarm object while the websocket manager reports trouble, syncing on enable
 * and then following its change event until disabled.
 */
using UnityEngine;

public class PanelNetworkLoading : MonoBehaviour {
	public GameObject	goNetworkAlarm;

	void OnEnable()
	{
		goNetworkAlarm.SetActive(MonoSingleton<RWebSocketClientManager>.Instance.IsNetworkUnHappyed);
		MonoSingleton<RWebSocketClientManager>.Instance.eventNetworlUnHappyed += OnCheckUnHappy;
	}

	void OnDisable()
	{
		MonoSingleton<RWebSocketClientManager>.Instance.eventNetworlUnHappyed -= OnCheckUnHappy;
	}
	
	void OnCheckUnHappy(bool isUnHappy)
	{
		goNetworkAlarm.SetActive(isUnHappy);
	}
	
}
