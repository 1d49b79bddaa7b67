using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Banner, interstitial and rewarded video over Unity Ads; no banner or interstitial while ads are
/// removed.
/// </summary>
public class ZAdsMgr : ZSingleton<ZAdsMgr>
{
	public delegate void RewardedVideoDelegate ();

	public static event RewardedVideoDelegate didCompleteRewardedVideo;

	public int removeAds {
		get { return PlayerPrefs.GetInt ("Removeads"); }
	}

	public void ShowBanner (BANNER_TYPE type)
	{
		if (removeAds > 0) {
			return;
		}
		Debug.Log ("Banner shown: " + type);
	}

	public void HideBanner ()
	{
		Debug.Log ("Banner hidden");
	}

	public void RequestInterstitial ()
	{
		// Unity Ads loads its placements by itself; there is nothing to request.
	}

	public bool IsInterstitialAvailable ()
	{
		return removeAds <= 0 && Advertisement.IsReady ("video");
	}

	public void ShowInsterstitial ()
	{
		if (IsInterstitialAvailable ()) {
			Advertisement.Show ("video");
		}
	}

	public bool HasRewardedVideoAd ()
	{
		return Advertisement.IsReady ("rewardedVideo");
	}

	public void ShowRewardedVideoAds ()
	{
		ShowOptions _options = new ShowOptions ();
		_options.resultCallback = OnRewardedVideoResult;
		Advertisement.Show ("rewardedVideo", _options);
	}

	void OnRewardedVideoResult (ShowResult result)
	{
		if (result == ShowResult.Finished && didCompleteRewardedVideo != null) {
			didCompleteRewardedVideo ();
		}
	}
}
