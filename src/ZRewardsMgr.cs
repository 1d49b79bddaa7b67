/*
 * Schedules and shows one promotional reward button at a time. Update counts nine per-reward
 * timers down every frame. Callers ask a WillShow method whether a timer has run out, then call
 * the matching Show method, which resets timers, records the chosen reward type, fills the shared
 * button through ShowButton and pulses it. ActionButton runs the recorded type; for actions that
 * leave the app it sets an interrupt flag, and OnApplicationFocus later pays coins and stores the
 * completion in PlayerPrefs, while a rewarded video pays through the ad result callback.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.Advertisements;

public class ZRewardsMgr : MonoBehaviour 
{

	/// <summary>
	/// Assigned in Start, so it stays null until this component's Start has run.
	/// </summary>
	public static ZRewardsMgr instance;

	public ZRewardData m_rewardNewChar;

	/// <summary>
	/// Each reward's inspector settings: icon, base and highlight colors, display name, coin value,
	/// and the initial and recurring delays the timers below are reset to.
	/// </summary>
	public ZRewardData m_rewardWatchVideo;

	public ZRewardData m_rewardShare;

	public ZRewardData m_rewardLikeUs;

	public ZRewardData m_rewardFollowUs;

	public ZRewardData m_rewardMoreGames;

	public ZRewardData m_rewardRateUs;

	public ZRewardData m_rewardLeaderboard;

	public ZRewardData m_rewardShop;

	public ZRewardData m_rewardChangeMode;

	/// <summary>
	/// Popup shown after coins are granted, with m_textEarned showing the amount; it hides itself
	/// three seconds later.
	/// </summary>
	public GameObject m_objectGetCash;

	/// <summary>
	/// Shop panel; it must carry a ShopScene component, which ShowShopButtonRoutine fetches.
	/// </summary>
	public GameObject m_objectShop;

	/// <summary>
	/// Container of the single reward button; while it is active in the hierarchy, the color blink
	/// keeps running.
	/// </summary>
	public GameObject m_objectButtons;

	
	public Image m_imageButton;

	public Image m_imageIcon;

	public Text m_text;

	public Text m_textDisplay;

	public Text m_textEarned;

	public AudioClip m_audioButton;

	
	
	/// <summary>
	/// The reward the visible button stands for; ActionButton and OnApplicationFocus both branch on
	/// it, and ShowButton reads it for zero-value labels.
	/// </summary>
	private REWARD_TYPES m_currentRewardType;
	
	private ZRewardData m_currentRewardData;
	
	/// <summary>
	/// The two colors RewardButtonAnimSequence alternates between, copied from the shown reward's
	/// data.
	/// </summary>
	private Color m_colorBase;

	private Color m_colorHighlight;

	/// <summary>
	/// Set when an action sends the player out of the app; the next focus event clears it.
	/// </summary>
	private bool m_startInterrupt;

	/// <summary>
	/// Coins to grant for the shown reward, copied from its rewardValue; zero means no coins.
	/// </summary>
	private int m_currentRewardValue;


	/// <summary>
	/// Seconds left before each reward may be offered again; a value at or below zero means due.
	/// Start replaces these 30-second defaults with each reward's timeInitial.
	/// </summary>
	private float m_currentIncentifiedAdsTime	= 30f;
	
	private float m_currentRateUsTime			= 30f;
	
	private float m_currentLikeUsTime			= 30f;
	
	private float m_currentMoreGamesTime		= 30f;

	private float m_currentFollowUsTime			= 30f;

	private float m_currentShareTime			= 30f;
	
	private float m_currentLeaderboardTime		= 30f;

	private float m_currentShopTime				= 30f;

	private float m_currentChangeModeTime		= 30f;
	
	
	
	
	
	
	void Start () 
	{
		instance = this;

		//DEFAULTS
		if (!PlayerPrefs.HasKey("rewardsShare")) 
		{
			// A stored zero means the one-time action is not yet done; OnApplicationFocus later
			// stores UPDATE_NUMBER under these keys.
			PlayerPrefs.SetInt("rewardsShare", 0);
		}
		if (!PlayerPrefs.HasKey("rewardLikeUs")) 
		{
			PlayerPrefs.SetInt("rewardLikeUs", 0);
		}
		if (!PlayerPrefs.HasKey("rewardFollowUs")) 
		{
			PlayerPrefs.SetInt("rewardFollowUs", 0);
		}
		if (!PlayerPrefs.HasKey("rewardMoreGames")) 
		{
			PlayerPrefs.SetInt("rewardMoreGames", 0);
		}
		if (!PlayerPrefs.HasKey("rewardRateUs")) 
		{
			PlayerPrefs.SetInt("rewardRateUs", 0);
		}

		//INITIALIZE
		m_currentIncentifiedAdsTime 	= m_rewardWatchVideo.timeInitial;
		m_currentRateUsTime				= m_rewardRateUs.timeInitial;
		m_currentLikeUsTime				= m_rewardLikeUs.timeInitial;
		m_currentMoreGamesTime			= m_rewardMoreGames.timeInitial;
		m_currentFollowUsTime			= m_rewardFollowUs.timeInitial;
		m_currentShareTime				= m_rewardShare.timeInitial;
		m_currentLeaderboardTime		= m_rewardLeaderboard.timeInitial;
		m_currentShopTime				= m_rewardShop.timeInitial;
		m_currentChangeModeTime			= m_rewardChangeMode.timeInitial;

			
		// Nothing is pending at start, so the first focus event grants nothing.
		m_startInterrupt				= false;
	}
	
	void Update () 
	{
		// Time.deltaTime is scaled by Time.timeScale, so the timers pause while the game is
		// paused; once due they keep falling below zero, which the <= 0 checks still treat as due.
		m_currentIncentifiedAdsTime 	-= Time.deltaTime;
		m_currentRateUsTime				-= Time.deltaTime;
		m_currentLikeUsTime				-= Time.deltaTime;
		m_currentMoreGamesTime			-= Time.deltaTime;
		m_currentFollowUsTime 			-= Time.deltaTime;
		m_currentShareTime 				-= Time.deltaTime;
		m_currentLeaderboardTime		-= Time.deltaTime;
		m_currentShopTime				-= Time.deltaTime;
		m_currentChangeModeTime			-= Time.deltaTime;
	}

	public bool WillShowShopButton()
	{
		// True once the shop timer has run out; ShowShopButton makes the same check unless forced.
		if (m_currentShopTime <= 0) 
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Uses the same order as ShowReward, so true means ShowReward will show video, leaderboard or
	/// change-mode.
	/// </summary>
	public bool WillShowReward()
	{
		if (m_currentIncentifiedAdsTime <= 0) 
		{
			return true;
		}
		if (m_currentLeaderboardTime <= 0) 
		{
			return true;
		}
		if (m_currentChangeModeTime <= 0) 
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Uses the same order as ShowRewardSuccess. Rate-us stays available while its stored value is
	/// below UPDATE_NUMBER, e.g. stored 2 with UPDATE_NUMBER 3 is still offered; like, more games
	/// and follow are offered only while their stored value is zero or less.
	/// </summary>
	public bool WillShowRewardSuccess()
	{
		if (m_currentRateUsTime <= 0) 
		{
			if (PlayerPrefs.GetInt("rewardRateUs") < ZGameMgr.instance.UPDATE_NUMBER) 
			{
				return true;
			}
		}
		if (m_currentLikeUsTime <= 0) 
		{
			if (PlayerPrefs.GetInt("rewardLikeUs") <= 0) 
			{
				return true;
			}
		}
		if (m_currentMoreGamesTime <= 0) 
		{
			if (PlayerPrefs.GetInt("rewardMoreGames") <= 0) 
			{
				return true;
			}
		}
		if (m_currentFollowUsTime <= 0) 
		{
			if (PlayerPrefs.GetInt("rewardFollowUs") <= 0) 
			{
				return true;
			}
		}	
		if (m_currentIncentifiedAdsTime <= 0) 
		{
			return true;
		}
		if (m_currentShareTime <= 0) 
		{
			return true;
		}
		if (m_currentLeaderboardTime <= 0) 
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// force skips the timer check; the timer resets at once, while the shop opens 2.5 seconds
	/// later.
	/// </summary>
	public void ShowShopButton(bool force = false)
	{
		if (m_currentShopTime <= 0 || force) 
		{
			m_currentShopTime = m_rewardShop.timeReccuring;

			LeanTween.delayedCall(2.5f, ShowShopButtonRoutine);
			
			m_currentRewardType = REWARD_TYPES.SHOP;
		}
	}

	void ShowShopButtonRoutine()
	{
		ZSingleton<ZAudioMgr>.Instance.PlaySFX(m_audioButton);
		GameScene.instance.m_objectReadyUnlock.SetActive(false);

		m_objectShop.SetActive(true);
		m_objectShop.GetComponent<ShopScene>().SetupScene(false, false, true);
	}

	/// <summary>
	/// Shows the first due reward in the order video, leaderboard, change mode and resets only that
	/// reward's timer; if none is due it does nothing.
	/// </summary>
	public void ShowReward()
	{
		if (m_currentIncentifiedAdsTime <= 0) 
		{
			m_currentIncentifiedAdsTime = m_rewardWatchVideo.timeReccuring;
			
			ShowButton(m_rewardWatchVideo);
			AnimateButton();
			
			m_currentRewardType = REWARD_TYPES.WATCHVIDEO;
		}
		else if (m_currentLeaderboardTime <= 0) 
		{
			m_currentLeaderboardTime = m_rewardLeaderboard.timeReccuring;
			
			m_currentRewardType = REWARD_TYPES.LEADERBOARD;
			
			ShowButton(m_rewardLeaderboard);
			AnimateButton();
		}
		else if (m_currentChangeModeTime <= 0) 
		{
			m_currentChangeModeTime = m_rewardChangeMode.timeReccuring;
			
			m_currentRewardType = REWARD_TYPES.CHANGEMODE;
			
			ShowButton(m_rewardChangeMode);
			AnimateButton();
		}
	}

	/// <summary>
	/// Shows the first due reward in the order rate, like, more games, follow, video, share,
	/// leaderboard. The first five branches reset all seven timers used here and add 120 seconds to
	/// the chosen one, e.g. a 60-second recurring rate-us delay becomes 180; the share and
	/// leaderboard branches add nothing and leave the video timer alone. The change-mode timer is
	/// never touched here.
	/// </summary>
	public void ShowRewardSuccess()
	{
		if (m_currentRateUsTime <= 0 && PlayerPrefs.GetInt("rewardRateUs") < ZGameMgr.instance.UPDATE_NUMBER) 
		{
			m_currentRateUsTime = m_rewardRateUs.timeReccuring + 120;
			m_currentLikeUsTime = m_rewardLikeUs.timeReccuring;
			m_currentMoreGamesTime = m_rewardMoreGames.timeReccuring;
			m_currentFollowUsTime = m_rewardFollowUs.timeReccuring;
			m_currentShareTime = m_rewardShare.timeReccuring;
			m_currentLeaderboardTime = m_rewardLeaderboard.timeReccuring;
			m_currentIncentifiedAdsTime = m_rewardWatchVideo.timeReccuring;

			ShowButton(m_rewardRateUs);
			AnimateButton();
			
			m_currentRewardType = REWARD_TYPES.RATEUS;
		}
		else if (m_currentLikeUsTime <= 0 && PlayerPrefs.GetInt("rewardLikeUs") <= 0) 
		{
			m_currentRateUsTime = m_rewardRateUs.timeReccuring;
			m_currentLikeUsTime = m_rewardLikeUs.timeReccuring + 120;
			m_currentMoreGamesTime = m_rewardMoreGames.timeReccuring;
			m_currentFollowUsTime = m_rewardFollowUs.timeReccuring;
			m_currentShareTime = m_rewardShare.timeReccuring;
			m_currentLeaderboardTime = m_rewardLeaderboard.timeReccuring;
			m_currentIncentifiedAdsTime = m_rewardWatchVideo.timeReccuring;
			ShowButton(m_rewardLikeUs);
			AnimateButton();
			
			m_currentRewardType = REWARD_TYPES.LIKEUS;
		}
		else if (m_currentMoreGamesTime <= 0 && PlayerPrefs.GetInt("rewardMoreGames") <= 0) 
		{
			m_currentRateUsTime = m_rewardRateUs.timeReccuring;
			m_currentLikeUsTime = m_rewardLikeUs.timeReccuring;
			m_currentMoreGamesTime = m_rewardMoreGames.timeReccuring + 120;
			m_currentFollowUsTime = m_rewardFollowUs.timeReccuring;
			m_currentShareTime = m_rewardShare.timeReccuring;
			m_currentLeaderboardTime = m_rewardLeaderboard.timeReccuring;
			m_currentIncentifiedAdsTime = m_rewardWatchVideo.timeReccuring;
			ShowButton(m_rewardMoreGames);
			AnimateButton();
			
			m_currentRewardType = REWARD_TYPES.MOREGAMES;
		}
		else if (m_currentFollowUsTime <= 0 && PlayerPrefs.GetInt("rewardFollowUs") <= 0) 
		{
			m_currentRateUsTime = m_rewardRateUs.timeReccuring;
			m_currentLikeUsTime = m_rewardLikeUs.timeReccuring;
			m_currentMoreGamesTime = m_rewardMoreGames.timeReccuring;
			m_currentFollowUsTime = m_rewardFollowUs.timeReccuring + 120;
			m_currentShareTime = m_rewardShare.timeReccuring;
			m_currentLeaderboardTime = m_rewardLeaderboard.timeReccuring;
			m_currentIncentifiedAdsTime = m_rewardWatchVideo.timeReccuring;
			ShowButton(m_rewardFollowUs);
			AnimateButton();
			
			m_currentRewardType = REWARD_TYPES.FOLLOWUS;
		}
		else if (m_currentIncentifiedAdsTime <= 0) 
		{
			m_currentIncentifiedAdsTime = m_rewardWatchVideo.timeReccuring + 120;
			
			m_currentRateUsTime = m_rewardRateUs.timeReccuring;
			m_currentLikeUsTime = m_rewardLikeUs.timeReccuring;
			m_currentMoreGamesTime = m_rewardMoreGames.timeReccuring;
			m_currentFollowUsTime = m_rewardFollowUs.timeReccuring;
			m_currentShareTime = m_rewardShare.timeReccuring;
			m_currentLeaderboardTime = m_rewardLeaderboard.timeReccuring;
			
			ShowButton(m_rewardWatchVideo);
			AnimateButton();
			
			m_currentRewardType = REWARD_TYPES.WATCHVIDEO;
		}
		else if (m_currentShareTime <= 0) 
		{
			m_currentRateUsTime = m_rewardRateUs.timeReccuring;
			m_currentLikeUsTime = m_rewardLikeUs.timeReccuring;
			m_currentMoreGamesTime = m_rewardMoreGames.timeReccuring;
			m_currentFollowUsTime = m_rewardFollowUs.timeReccuring;
			m_currentShareTime = m_rewardShare.timeReccuring;
			m_currentLeaderboardTime = m_rewardLeaderboard.timeReccuring;
			
			m_currentRewardType = REWARD_TYPES.SHARE;
			
			ShowButton(m_rewardShare);
			AnimateButton();
		}
		else if (m_currentLeaderboardTime <= 0) 
		{
			m_currentRateUsTime = m_rewardRateUs.timeReccuring;
			m_currentLikeUsTime = m_rewardLikeUs.timeReccuring;
			m_currentMoreGamesTime = m_rewardMoreGames.timeReccuring;
			m_currentFollowUsTime = m_rewardFollowUs.timeReccuring;
			m_currentShareTime = m_rewardShare.timeReccuring;
			m_currentLeaderboardTime = m_rewardLeaderboard.timeReccuring;
			
			m_currentRewardType = REWARD_TYPES.LEADERBOARD;
			
			ShowButton(m_rewardLeaderboard);
			AnimateButton();
		}
	}

	/// <summary>
	/// Cancelling and resetting the scale to one first stops repeated calls from compounding into
	/// an ever larger button; it then pulses toward 1.2 and back.
	/// </summary>
	void AnimateButton()
	{
		LeanTween.cancel(m_objectButtons);
		m_objectButtons.transform.localScale = Vector3.one;
		LeanTween.scale(m_objectButtons, 
		                m_objectButtons.transform.localScale + new Vector3(0.2f, 0.2f, 0.2f)
		                , 0.2f).setLoopCount(2).setLoopPingPong().setEase(LeanTweenType.easeInOutCubic);
	}

	/// <summary>
	/// With rewardValue 50 the label reads "EARN +50" and the subtitle shows the display name. With
	/// zero value the text depends on m_currentRewardType as it stands on entry: leaderboard and
	/// share get fixed subtitles, and other types keep the previous labels.
	/// </summary>
	void ShowButton(ZRewardData data)
	{
		m_objectButtons.SetActive(true);
		m_imageIcon.overrideSprite = data.icon;
		m_imageButton.color = data.baseColor;
		if (data.rewardValue > 0) 
		{
			m_text.text = "EARN +" + data.rewardValue;
			m_textDisplay.text = data.displayName;
		}
		else
		{
			if (m_currentRewardType == REWARD_TYPES.LEADERBOARD) 
			{
				m_text.text = data.displayName;
				m_textDisplay.text = "HOW GOOD ARE YOU?";
			}
			else if (m_currentRewardType == REWARD_TYPES.SHARE) 
			{
				m_text.text = data.displayName;
				m_textDisplay.text = "TELL YOUR FRIENDS!";
			}
		}

		m_colorBase = data.baseColor;
		m_colorHighlight = data.highlightColor;
		m_currentRewardData = data;
		m_currentRewardValue = data.rewardValue;
		// Stopping by name first keeps two blink loops from running at once; a string-based
		// StopCoroutine only stops coroutines started with the same string.
		StopCoroutine("RewardButtonAnimSequence");
		StartCoroutine("RewardButtonAnimSequence");
		
	}
	
	/// <summary>
	/// Swaps the color every half second and ends once the container is hidden. If the color
	/// matches neither stored color, the first swap sets the base color.
	/// </summary>
	IEnumerator RewardButtonAnimSequence()
	{
		while (m_objectButtons.activeInHierarchy) 
		{
			yield return new WaitForSeconds(0.5f);
			m_imageButton.color = m_imageButton.color == m_colorBase ? m_colorHighlight : m_colorBase;
		}
	}

	/// <summary>
	/// Hides the button and runs the recorded action. Follow, like, more games and rate set both
	/// interrupt flags, because they pay out only when the app regains focus; share and shop send
	/// their analytics at once, and video pays later through AdCallbackhanler.
	/// </summary>
	public void ActionButton()
	{
		m_objectButtons.SetActive(false);
		ZSingleton<ZAudioMgr>.Instance.PlaySFX(m_audioButton);
		switch (m_currentRewardType) 
		{
		case REWARD_TYPES.FOLLOWUS:
			ZSingleton<ZFollowUsMgr>.Instance.FollowUs();
			m_startInterrupt = true;
			ZGameMgr.instance.m_startInterrupt = true;
			break;

		case REWARD_TYPES.LIKEUS:
			ZSingleton<ZFollowUsMgr>.Instance.LikeUs();
			m_startInterrupt = true;
			ZGameMgr.instance.m_startInterrupt = true;
			break;

		case REWARD_TYPES.MOREGAMES:
			ZSingleton<ZFollowUsMgr>.Instance.MoreGames();
			m_startInterrupt = true;
			ZGameMgr.instance.m_startInterrupt = true;
			break;
		case REWARD_TYPES.RATEUS:
			ZSingleton<ZRateUsMgr>.Instance.RateUs();
			m_startInterrupt = true;
			ZGameMgr.instance.m_startInterrupt = true;
			break;
		
		case REWARD_TYPES.SHARE:
			ZSingleton<ZFollowUsMgr>.Instance.Share();
			ZSingleton<ZAnalytics>.Instance.SendShareComplete();
			break;

		case REWARD_TYPES.SHOP:
			m_objectShop.SetActive(true);
			ShopScene.instance.SetupScene(true, false, true);
			ZSingleton<ZAnalytics>.Instance.SendShopComplete();
			break;
		
		case REWARD_TYPES.WATCHVIDEO:
			ShowRewardedVideo();
			break;
		
		case REWARD_TYPES.CHANGEMODE:
			GameScene.instance.ChangeMode();
			break;

		case REWARD_TYPES.LEADERBOARD:
			// Opens the leaderboard only when ZGameMgr reports online; otherwise the no-internet
			// panel is shown.
			if (ZGameMgr.instance.isOnline) 
			{
				GameScene.instance.OpenLeaderboard();
			}
			else
			{
				GameScene.instance.m_objectNoInternet.SetActive(true);
			}
			break;
		}
	}


	/// <summary>
	/// focusStatus is not checked, so the first focus change of either kind after an interrupting
	/// action clears the flag.
	/// </summary>
	void OnApplicationFocus(bool focusStatus)
	{
		if (m_startInterrupt) 
		{
			// Coins are paid only if the shown reward had a value, but the completion below is
			// stored either way.
			if (m_currentRewardValue > 0) 
			{
				RewardPlayer();
			}
			
			m_startInterrupt = false;
			
			switch (m_currentRewardType)
			{
			// Storing UPDATE_NUMBER hides like, more games and follow afterwards, since they need
			// a stored value of zero or less; rate-us needs a stored value below UPDATE_NUMBER, so
			// it comes back only once UPDATE_NUMBER grows.
			case REWARD_TYPES.FOLLOWUS:
				PlayerPrefs.SetInt("rewardFollowUs", ZGameMgr.instance.UPDATE_NUMBER);
				PlayerPrefs.Save();
				ZSingleton<ZAnalytics>.Instance.SendFollowUsComplete();
				break;
			case REWARD_TYPES.LIKEUS:
				PlayerPrefs.SetInt("rewardLikeUs", ZGameMgr.instance.UPDATE_NUMBER);
				PlayerPrefs.Save();
				ZSingleton<ZAnalytics>.Instance.SendLikeUsComplete();
				break;
			case REWARD_TYPES.MOREGAMES:
				PlayerPrefs.SetInt("rewardMoreGames", ZGameMgr.instance.UPDATE_NUMBER);
				PlayerPrefs.Save();
				ZSingleton<ZAnalytics>.Instance.SendMoreGamesComplete();
				break;
			case REWARD_TYPES.RATEUS:
				PlayerPrefs.SetInt("rewardRateUs", ZGameMgr.instance.UPDATE_NUMBER);
				PlayerPrefs.Save();
				ZSingleton<ZAnalytics>.Instance.SendRateUsComplete();
				break;
			}
		}
	}

	/// <summary>
	/// When ZGameMgr reports offline, the no-internet panel is shown and this reward is not paid or
	/// retried.
	/// </summary>
	void RewardPlayer()
	{
		if (ZGameMgr.instance.isOnline) 
		{
			LeanTween.delayedCall(0.5f, RewardPlayerRoutine);
		}
		else
		{
			GameScene.instance.m_objectNoInternet.SetActive(true);
		}
	}

	/// <summary>
	/// Reads the type and value when the delayed call fires, not when it was scheduled; for a video
	/// the event name is "rewardWATCHVIDEO".
	/// </summary>
	void RewardPlayerRoutine()
	{
		ZSingleton<ZAnalytics>.Instance.SendEarnCoinsEvent("reward" + m_currentRewardType, m_currentRewardValue);
		GameScene.instance.AddCoins(m_currentRewardValue, false, false, false);
		m_objectGetCash.SetActive(true);
		m_textEarned.text = "+" + m_currentRewardValue;
		ZSingleton<ZAudioMgr>.Instance.PlaySFX(m_audioButton);
		LeanTween.scale(m_objectGetCash, 
		                m_objectGetCash.transform.localScale + new Vector3(0.2f, 0.2f, 0.2f)
		                , 0.2f).setLoopCount(2).setLoopPingPong().setEase(LeanTweenType.easeInOutCubic);
		// The name-based Invoke hides the popup after three seconds.
		Invoke("SetObjectCashInvisible", 3);
	}

	void SetObjectCashInvisible()
	{
		m_objectGetCash.SetActive(false);
	}

	void ShowShop()
	{
		m_objectShop.SetActive(true);
	}



	/* INCENTIVE ADS ZONES */
	public void ShowRewardedVideo()
	{
		// Uses the Unity Ads placement "rewardedVideo"; if it isn't ready, the no-internet panel
		// is shown instead. ResetAds is called right after Show, before any result arrives.
		if (Advertisement.IsReady("rewardedVideo")) 
		{
			{
				ShowOptions options = new ShowOptions();
				options.resultCallback = AdCallbackhanler;
				Advertisement.Show("rewardedVideo", options);
			}
			GameScene.instance.ResetAds();
		}
		else
		{
			GameScene.instance.m_objectNoInternet.SetActive(true);
		}
	}
	
	public void ShowRewardedAdPopup(string title, string message)
	{
		MobileNativeDialog dialog = new MobileNativeDialog(title, message);
		dialog.OnComplete += OnShowRewardedAdPopUpClose;
	}

	/// <summary>
	/// Only YES plays the ad, through the same callback as ShowRewardedVideo; this path calls
	/// neither IsReady nor ResetAds.
	/// </summary>
	void OnShowRewardedAdPopUpClose (MNDialogResult result) 
	{
		switch (result) 
		{
		case MNDialogResult.YES:
			ShowOptions options = new ShowOptions();
			options.resultCallback = AdCallbackhanler;
			Advertisement.Show("rewardedVideo", options);
			break;
		case MNDialogResult.NO:
			break;
		default:
			break;
		}
	}
	
	/// <summary>
	/// Only a finished view pays; skipped or failed views give nothing. The amount is
	/// m_currentRewardValue, the value of the reward last passed to ShowButton.
	/// </summary>
	void AdCallbackhanler(ShowResult result)
	{
		switch (result)
		{
		case ShowResult.Finished:			
			RewardPlayer();
			ZSingleton<ZAnalytics>.Instance.SendEarnComplete();
			break;
		case ShowResult.Skipped:
			break;
		case ShowResult.Failed:
			break;
		}
	}
}
