// Stand-in for UnityEngine.Screen, Resolution and QualitySettings (a 1280x720 window by default).
namespace UnityEngine
{
	public struct Resolution
	{
		public int width, height, refreshRate;
		public override string ToString() { return width + " x " + height + " @ " + refreshRate + "Hz"; }
	}

	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation, Landscape = 3 }

	public static class Screen
	{
		static int w = 1280, h = 720;
		public static int width { get { return w; } }
		public static int height { get { return h; } }
		public static bool fullScreen;
		public static bool showCursor = true;
		/// <summary>
		/// Fixed at 96 here, while Unity reports the display's own value, or 0 when it is unknown.
		/// </summary>
		public static float dpi { get { return 96f; } }
		public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;
		public static Resolution[] resolutions
		{
			get { return new[] { Res(1024, 768), Res(1280, 720), Res(1366, 768), Res(1600, 900), Res(1920, 1080) }; }
		}
		public static Resolution currentResolution { get { return Res(w, h); } }
		static Resolution Res(int x, int y) { return new Resolution { width = x, height = y, refreshRate = 60 }; }

		public static void SetResolution(int width, int height, bool full) { w = width; h = height; fullScreen = full; }
		public static void SetResolution(int width, int height, bool full, int refreshRate) { SetResolution(width, height, full); }

		internal static void Clear()
		{
			w = 1280; h = 720;
			fullScreen = false;
			showCursor = true;
			orientation = ScreenOrientation.LandscapeLeft;
		}
	}

	public static class QualitySettings
	{
		public static int vSyncCount = 1;
	}
}
