using UnityEngine;

/// <summary>
/// 게임 코드가 쓰는 시간 값을 한 곳에서 준다.
/// </summary>
public static class TimeHelper
{
	public static float time
	{
		get { return Time.time; }
	}

	public static float realtimeSinceStartup
	{
		get { return Time.realtimeSinceStartup; }
	}

	// 프레임마다 더해 가는 시간(코루틴이 한 프레임씩 쓰는 값)
	public static float fixedDeltaTime
	{
		get { return Time.deltaTime; }
	}
}
