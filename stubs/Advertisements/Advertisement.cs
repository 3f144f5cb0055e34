// Stand-in for the Unity Ads service (UnityEngine.Advertisements), which is not served here: no ad
// is fetched; an ad is ready once the service has started, and showing one prints an "ads:" line.
// A rewarded ad always reports that it was watched to the end.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed, Skipped, Finished
	}

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement
	{
		public static bool isInitialized { get; internal set; }

		public static void Initialize (string gameId)
		{
			isInitialized = true;
			Console.WriteLine ("ads: Unity Ads started");
		}

		public static bool IsReady () => isInitialized;

		public static void Show () => Console.WriteLine ("ads: Unity Ads video shown");

		public static void Show (string placementId, ShowOptions showOptions)
		{
			Console.WriteLine ("ads: Unity Ads " + placementId + " shown");
			showOptions.resultCallback (ShowResult.Finished);
		}
	}
}
