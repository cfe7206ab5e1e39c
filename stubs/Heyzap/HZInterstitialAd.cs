// Stand-in for the Heyzap SDK's interstitial ads: none is ever available unless a test says so.
namespace Heyzap {
	public static class HZInterstitialAd {
		public delegate void AdDisplayListener(string adState, string adTag);

		// For tests only: an ad is available and Show plays it at once. Nothing in the game or the
		// start sets it; Engine.Reset clears it.
		public static bool TestOnly_Available;
		static AdDisplayListener listener;

		static HZInterstitialAd() {
			UnityEngine.Engine.OnReset += () => { TestOnly_Available = false; listener = null; };
		}

		public static void SetDisplayListener(AdDisplayListener displayListener) {
			listener = displayListener;
		}

		public static void Fetch() {
			Tell(TestOnly_Available ? "available" : "fetch_failed");
		}

		public static bool IsAvailable() {
			return TestOnly_Available;
		}

		public static void Show() {
			if (TestOnly_Available) {
				Tell("show");
				Tell("hide");
			} else {
				Tell("failed");
			}
		}

		static void Tell(string adState) {
			if (listener != null)
				listener(adState, null);
		}
	}
}
