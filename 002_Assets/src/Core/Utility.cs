using System;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// 공용 도우미: 이벤트 안전 호출, 시간 변환, 메모리 변조 방지 정수.
/// </summary>
public static class Utility
{
	/// <summary>
	/// 메모리에는 키로 섞은 값만 둔다.
	/// </summary>
	public class AntiHackInt
	{
		private int m_key = UnityEngine.Random.Range(1, int.MaxValue);
		private int m_hidden;

		public AntiHackInt()
		{
			m_hidden = m_key;
		}

		public int Int
		{
			get { return m_hidden ^ m_key; }
			set { m_hidden = value ^ m_key; }
		}

		public bool ToBoolean()
		{
			return Int != 0;
		}

		public T ToEnum<T>() where T : struct, Enum
		{
			return (T)Enum.ToObject(typeof(T), Int);
		}
	}

	private static readonly DateTime s_epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

	public static void SafeInvoke(Action action)
	{
		if (action != null)
		{
			action();
		}
	}

	public static void SafeInvoke<T>(Action<T> action, T arg)
	{
		if (action != null)
		{
			action(arg);
		}
	}

	public static void SafeInvoke<T1, T2>(Action<T1, T2> action, T1 arg1, T2 arg2)
	{
		if (action != null)
		{
			action(arg1, arg2);
		}
	}

	public static void SafeInvoke<T1, T2, T3>(Action<T1, T2, T3> action, T1 arg1, T2 arg2, T3 arg3)
	{
		if (action != null)
		{
			action(arg1, arg2, arg3);
		}
	}

	/// <summary>서버의 UTC 초(1970 기준)를 현지 시각으로.</summary>
	public static DateTime FromUtcTime(int utcSeconds)
	{
		return s_epoch.AddSeconds(utcSeconds).ToLocalTime();
	}

	/// <summary>시각을 서버의 UTC 초(1970 기준)로.</summary>
	public static int ToUtcTime(DateTime time)
	{
		return (int)(time.ToUniversalTime() - s_epoch).TotalSeconds;
	}

	/// <summary>부모를 바꾸되 자식의 로컬 위치, 회전, 크기는 그대로 둔다.</summary>
	public static void SetParentSaveChildLocalTranform(this Transform parent, Transform child)
	{
		Vector3 localPosition = child.localPosition;
		Quaternion localRotation = child.localRotation;
		Vector3 localScale = child.localScale;

		child.parent = parent;
		child.localPosition = localPosition;
		child.localRotation = localRotation;
		child.localScale = localScale;
	}

	/// <summary>x 를 바꾼 벡터.</summary>
	public static Vector3 sX(this Vector3 v, float x)
	{
		return new Vector3(x, v.y, v.z);
	}

	/// <summary>x, z 를 바꾼 벡터.</summary>
	public static Vector3 sXZ(this Vector3 v, float x, float z)
	{
		return new Vector3(x, v.y, z);
	}

	/// <summary>y 에 더한 벡터.</summary>
	public static Vector3 pY(this Vector3 v, float y)
	{
		return new Vector3(v.x, v.y + y, v.z);
	}

	/// <summary>정수를 다른 정수형이나 열거형으로.</summary>
	public static T ToType<T>(this int value)
	{
		if (typeof(T).IsEnum)
		{
			return (T)Enum.ToObject(typeof(T), value);
		}
		return (T)Convert.ChangeType(value, typeof(T));
	}

	public static T ToType<T>(this ObscuredInt value)
	{
		return ((int)value).ToType<T>();
	}

	/// <summary>0 이 아니면 true.</summary>
	public static bool BoolToInt(this int value)
	{
		return value != 0;
	}
}
