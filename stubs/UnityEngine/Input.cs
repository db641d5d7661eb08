// Stands in for the Unity engine: Input, Touch, Random, LayerMask, AnimationCurve. The touches and the keys are the
// ones the start puts in (AddTouch, PressKey, from the player's typed commands).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		class Finger
		{
			public Touch touch;
			public float liftAt;
			public bool seen;
		}

		static readonly List<Finger> s_fingers = new List<Finger>();

		public static Touch[] touches
		{
			get { return s_fingers.FindAll(f => f.seen).ConvertAll(f => f.touch).ToArray(); }
		}

		// Ours: a finger put down at a screen point and held for that long: Began in the next frame, Stationary while
		// held, Ended in the frame it is lifted.
		public static void AddTouch(Vector2 position, float seconds)
		{
			Finger finger = new Finger();
			finger.touch.position = position;
			finger.liftAt = Time.realtimeSinceStartup + seconds;
			s_fingers.Add(finger);
		}

		static readonly List<KeyCode> s_pressed = new List<KeyCode>();
		static readonly List<KeyCode> s_down = new List<KeyCode>();

		// Ours: a key (the phone's back key is Escape) pressed: down in the next frame.
		public static void PressKey(KeyCode key)
		{
			s_pressed.Add(key);
		}

		// Each frame, before the scripts run.
		internal static void Advance()
		{
			s_down.Clear();
			s_down.AddRange(s_pressed);
			s_pressed.Clear();
			s_fingers.RemoveAll(f => f.touch.phase == TouchPhase.Ended);
			foreach (Finger f in s_fingers)
			{
				if (!f.seen)
					f.touch.phase = TouchPhase.Began;
				else
					f.touch.phase = Time.realtimeSinceStartup >= f.liftAt ? TouchPhase.Ended : TouchPhase.Stationary;
				f.seen = true;
			}
		}

		internal static void Clear()
		{
			s_fingers.Clear();
			s_pressed.Clear();
			s_down.Clear();
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return s_down.Contains(key);
		}
	}

	public enum KeyCode
	{
		Escape = 27
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public struct Touch
	{
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Random
	{
		static readonly System.Random s_random = new System.Random();

		// max is excluded.
		public static int Range(int min, int max)
		{
			return max > min ? s_random.Next(min, max) : min;
		}

		// max is included.
		public static float Range(float min, float max)
		{
			return min + (float)s_random.NextDouble() * (max - min);
		}
	}

	public struct LayerMask
	{
		static readonly string[] s_builtIn = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };

		// Only Unity's built-in layers are named here; any other name is -1, as an unknown layer is in Unity.
		public static int NameToLayer(string layerName)
		{
			int i = Array.IndexOf(s_builtIn, layerName);
			return string.IsNullOrEmpty(layerName) ? -1 : i;
		}
	}

	[Serializable]
	public class AnimationCurve
	{
		float m_timeStart, m_valueStart, m_timeEnd, m_valueEnd;

		public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
		{
			AnimationCurve curve = new AnimationCurve();
			curve.m_timeStart = timeStart;
			curve.m_valueStart = valueStart;
			curve.m_timeEnd = timeEnd;
			curve.m_valueEnd = valueEnd;
			return curve;
		}

		public float Evaluate(float time)
		{
			if (m_timeEnd <= m_timeStart)
				return m_valueStart;
			return Mathf.Lerp(m_valueStart, m_valueEnd, (time - m_timeStart) / (m_timeEnd - m_timeStart));
		}
	}

	// No Android here: the Java side does nothing, and an object it would hand back is another such object.
	public class AndroidJavaObject : IDisposable
	{
		public AndroidJavaObject(string className, params object[] args)
		{
		}

		static T Nothing<T>()
		{
			return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject("") : default(T);
		}

		public void Call(string methodName, params object[] args) { }
		public T Call<T>(string methodName, params object[] args) { return Nothing<T>(); }
		public void CallStatic(string methodName, params object[] args) { }
		public T CallStatic<T>(string methodName, params object[] args) { return Nothing<T>(); }
		public T GetStatic<T>(string fieldName) { return Nothing<T>(); }
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}
	}
}
