using System;
using UnityEngine;

/// <summary>
/// 기준점(target)에서 떨어진 거리를 0~1 로 바꿔 알린다: 0 은 기준점 위, 1 은 maxDistance 이상.
/// 값이 바뀔 때마다 eventChange01.
/// </summary>
public class Value01FromDistance : MonoBehaviour
{
	public Transform target;
	public float maxDistance = 1f;

	public Action<float> eventChange01;

	private float m_value01 = -1f;

	void Update()
	{
		float value01 = Mathf.Clamp01(Vector3.Distance(transform.position, target.position) / maxDistance);
		if (value01 != m_value01)
		{
			m_value01 = value01;
			Utility.SafeInvoke(eventChange01, value01);
		}
	}
}
