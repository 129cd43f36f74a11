// Stand-ins for the three ad networks that AdsManager calls: StartApp (banner and interstitial),
// Google Mobile Ads and Unity Ads (rewarded videos). No network: each prints what it shows, and a
// video is watched to its end only when the example's `watch` calls Watch.
using System;

namespace StartApp
{
	public static class BannerAd
	{
		public static void ShowAtTop () { Console.WriteLine ("StartApp banner shown at top"); }

		public static void Hide () { Console.WriteLine ("StartApp banner hidden"); }
	}

	public static class InterstitialAd
	{
		public static void Show () { Console.WriteLine ("StartApp interstitial shown"); }
	}
}

namespace GoogleMobileAds.Api
{
	public class RewardBasedVideoAd
	{
		public static readonly RewardBasedVideoAd Instance = new RewardBasedVideoAd ();
		public event EventHandler OnAdRewarded;
		bool showing;

		public void Show ()
		{
			showing = true;
			Console.WriteLine ("Google rewarded video shown");
		}

		public void Watch ()
		{
			if (!showing)
				return;
			showing = false;
			Console.WriteLine ("Google rewarded video watched");
			OnAdRewarded (this, EventArgs.Empty);
		}
	}
}

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		static ShowOptions showing;

		public static void Show (string placementId, ShowOptions options)
		{
			showing = options;
			Console.WriteLine ("Unity Ads video shown: " + placementId);
		}

		public static void Watch ()
		{
			ShowOptions options = showing;
			if (options == null)
				return;
			showing = null;
			Console.WriteLine ("Unity Ads video watched");
			options.resultCallback (ShowResult.Finished);
		}
	}
}
