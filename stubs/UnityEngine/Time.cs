// Stands in for the Unity engine: UnityEngine.Time, advanced by the Engine's frames.
namespace UnityEngine
{
	public static class Time
	{
		static float s_timeScale = 1f;

		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
		public static int frameCount { get; internal set; }

		public static float timeScale
		{
			get { return s_timeScale; }
			set { s_timeScale = value; }
		}

		internal static void Advance(float realDelta)
		{
			frameCount++;
			deltaTime = realDelta * s_timeScale;
			time += deltaTime;
			realtimeSinceStartup += realDelta;
		}

		internal static void Clear()
		{
			time = 0f;
			deltaTime = 0f;
			realtimeSinceStartup = 0f;
			frameCount = 0;
			s_timeScale = 1f;
		}
	}
}
