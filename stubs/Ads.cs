// Stand-ins for the ad SDKs that the scripts call: Unity Ads, AdMob, Heyzap and StartApp. No ad
// network is here: each call prints itself with its arguments, and a readiness call answers false
// unless a test sets the flag beside it.
using System;

namespace UnityEngine.Advertisements {

	public static class Advertisement {
		public static bool ready;

		public static bool IsReady () {
			Console.WriteLine ("Advertisement.IsReady()");
			return ready;
		}

		public static void Show () {
			Console.WriteLine ("Advertisement.Show()");
		}
	}
}

namespace admob {

	public enum AdSize { Banner, MediumRectangle }

	public enum AdPosition { TOP_RIGHT, BOTTOM_LEFT }

	public class Admob {
		static readonly Admob instance = new Admob ();
		public bool interstitialReady;

		public static Admob Instance () {
			return instance;
		}

		public void showBannerRelative (AdSize size, AdPosition position, int marginY, string instanceName) {
			Console.WriteLine ("Admob.showBannerRelative(" + size + ", " + position + ", " + marginY + ", " + instanceName + ")");
		}

		public bool isInterstitialReady () {
			Console.WriteLine ("Admob.isInterstitialReady()");
			return interstitialReady;
		}

		public void showInterstitial () {
			Console.WriteLine ("Admob.showInterstitial()");
		}

		public void loadInterstitial () {
			Console.WriteLine ("Admob.loadInterstitial()");
		}

		public void removeNativeBanner (string instanceName) {
			Console.WriteLine ("Admob.removeNativeBanner(" + instanceName + ")");
		}
	}
}

namespace Heyzap {

	public static class HZInterstitialAd {
		public static bool available;

		public static bool IsAvailable () {
			Console.WriteLine ("HZInterstitialAd.IsAvailable()");
			return available;
		}

		public static void fetch () {
			Console.WriteLine ("HZInterstitialAd.fetch()");
		}

		public static void show () {
			Console.WriteLine ("HZInterstitialAd.show()");
		}
	}
}

namespace StartApp {

	public static class StartAppWrapper {
		public static void loadAd () {
			Console.WriteLine ("StartAppWrapper.loadAd()");
		}

		public static void showAd () {
			Console.WriteLine ("StartAppWrapper.showAd()");
		}
	}
}
