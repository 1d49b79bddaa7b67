// Ad-service stand-in for Unity Ads (UnityEngine.Advertisements): every placement is ready while the
// device is online, Show prints the placement and reports a finished view to the callback; offline,
// Show prints nothing and reports a failed view, as a service that cannot reach its server does.
// No ad is shown.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement
	{
		public static bool IsReady(string placementId) => Application.internetReachability != NetworkReachability.NotReachable;

		public static void Show(string placementId) => Show(placementId, null);

		public static void Show(string placementId, ShowOptions options)
		{
			if (!IsReady(placementId)) { options?.resultCallback?.Invoke(ShowResult.Failed); return; }
			Console.WriteLine("[Ads] show " + placementId);
			options?.resultCallback?.Invoke(ShowResult.Finished);
		}
	}
}
