// Stands in for the Unity engine: UnityEngine.Time, advanced by the Engine's frames.
namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
		public static int frameCount { get; internal set; }

		internal static void Advance(float realDelta)
		{
			frameCount++;
			deltaTime = realDelta;
			time += deltaTime;
			realtimeSinceStartup += realDelta;
		}

		internal static void Clear()
		{
			time = 0f;
			deltaTime = 0f;
			realtimeSinceStartup = 0f;
			frameCount = 0;
		}
	}
}
