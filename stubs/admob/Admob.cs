// Stand-in for the AdMob plug-in (namespace admob), whose ad service is not served here: no ad is
// fetched. A load makes that ad ready and raises onAdLoaded on its handler; a show prints an "ads:"
// line and uses the ready ad up, a rewarded one raising onRewarded; banners print where they go.
using System;

namespace admob
{
	public delegate void AdmobEventHandler (string eventName, string msg);

	public enum AdmobGender
	{
		MALE
	}

	public enum AdSize
	{
		Banner, SmartBanner, MediumRectangle
	}

	public enum AdPosition
	{
		TOP_CENTER, TOP_RIGHT, MIDDLE_RIGHT, BOTTOM_CENTER
	}

	public static class AdmobEvent
	{
		public const string onAdLoaded = "onAdLoaded";
		public const string onRewarded = "onRewarded";
	}

	public class Admob
	{
		internal static Admob instance;
		bool interstitialReady, rewardedVideoReady;

		public AdmobEventHandler bannerEventHandler, interstitialEventHandler, rewardedVideoEventHandler, nativeBannerEventHandler;

		public static Admob Instance () => instance ??= new Admob ();

		public void initAdmob (string bannerID, string fullID) => Console.WriteLine ("ads: AdMob started");

		public void setGender (AdmobGender gender)
		{
		}

		public void loadInterstitial ()
		{
			interstitialReady = true;
			interstitialEventHandler?.Invoke (AdmobEvent.onAdLoaded, "");
		}

		public bool isInterstitialReady () => interstitialReady;

		public void showInterstitial ()
		{
			if (!interstitialReady)
				return;
			interstitialReady = false;
			Console.WriteLine ("ads: AdMob interstitial shown");
		}

		public void loadRewardedVideo (string rewardedVideoID)
		{
			rewardedVideoReady = true;
			rewardedVideoEventHandler?.Invoke (AdmobEvent.onAdLoaded, "");
		}

		public bool isRewardedVideoReady () => rewardedVideoReady;

		public void showRewardedVideo ()
		{
			if (!rewardedVideoReady)
				return;
			rewardedVideoReady = false;
			Console.WriteLine ("ads: AdMob rewarded video shown");
			rewardedVideoEventHandler?.Invoke (AdmobEvent.onRewarded, "");
		}

		public void showBannerRelative (AdSize size, AdPosition position, int marginY, string instanceName) =>
			Console.WriteLine ("ads: banner " + size + " at " + position);

		public void removeBanner (string instanceName) => Console.WriteLine ("ads: banner removed");
	}
}
