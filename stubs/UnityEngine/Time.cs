// Stand-in for UnityEngine.Time (fixed frames of 1/60 s).
namespace UnityEngine
{
	public static class Time
	{
		const float frame = 1f / 60f;
		internal static double now, real, levelStart;
		static int frames;
		public static float timeScale = 1f;
		public static float time { get { return (float)now; } }
		public static float deltaTime { get { return frame * timeScale; } }
		public static float unscaledDeltaTime { get { return frame; } }
		/// <summary>
		/// Advances by whole simulated frames here, not by wall-clock time as in Unity.
		/// </summary>
		public static float realtimeSinceStartup { get { return (float)real; } }
		public static float timeSinceLevelLoad { get { return (float)(now - levelStart); } }
		public static int frameCount { get { return frames; } }

		internal static void Advance()
		{
			now += frame * timeScale;
			real += frame;
			frames++;
		}
		internal static void Clear()
		{
			now = real = levelStart = 0;
			frames = 0;
			timeScale = 1f;
		}
	}
}
