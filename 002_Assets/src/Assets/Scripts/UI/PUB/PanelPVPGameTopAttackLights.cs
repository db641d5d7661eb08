/*
 * Plays attack lights from a fixed pool of five clones, reused in turn and tweened toward a point
 * on the attack line set by the gauge.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PanelPVPGameTopAttackLights : MonoBehaviour
{
    public GameObject	originalObject;
    public Transform	attackPointStart;
	public Transform	attackPointEnd;

	const int objectCount = 5;
	Queue<GameObject> 	m_qLightObject = new Queue<GameObject>();


	void Start()
	{
		MakeObject();
	}

	private void MakeObject()
	{
		originalObject.SetActive(false);
		m_qLightObject.Clear();
		for (int i = 0; i < objectCount; i++)
		{
			GameObject newObject = (GameObject)Instantiate(originalObject);
			
			Utility.SetParentSaveChildLocalTranform(transform, newObject.transform);
			m_qLightObject.Enqueue(newObject);
		}
	}

	private GameObject GetObject()
	{
		// The dequeued object goes straight to the back, so a sixth Play reuses the first light
		// even if its tween is still running.
		GameObject go = m_qLightObject.Dequeue();
		m_qLightObject.Enqueue(go);
		return go;
	}




	public void Play(Vector3 from, float curGauge01)
	{
		GameObject go = GetObject();
		
		go.transform.position = from;
		// Toggling off and on restarts the reused object's enable-driven behavior.
		go.SetActive(false);
		go.SetActive(true);
		
		// Interpolates from end toward start by the gauge: 0 lands on attackPointEnd, 1 on
		// attackPointStart, and 0.5 at the midpoint.
		Vector3 destination = (attackPointStart.position - attackPointEnd.position) * curGauge01 + attackPointEnd.position;
		
		TweenPosition.Begin(go, 0.5f, destination, true).method = UITweener.Method.EaseIn;
	}


	void OnTweenComplete(GameObject go)
	{
		go.SetActive(false);
	}
}
