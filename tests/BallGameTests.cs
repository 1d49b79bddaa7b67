/*
 * Exercises the ball game end to end through the GameTest host. Each test calls Start, which
 * resets the engine in its own data folder and seeds PlayerPrefs. It then feeds text commands
 * (click, wait, down/move/up, hit, key, focus, online) through Run and asserts on active scene
 * objects, saved prefs and the console lines printed since the call. Play and Shoot chain the
 * usual opening moves, so most tests leave home and launch the ball before simulating contacts. A
 * second Start in one test saves PlayerPrefs before resetting, which is how these tests check what
 * survives a relaunch.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One test for each feature of the splash and the ball game, driven as a user would.</summary>
public class BallGameTests : GameTest
{
	/// <summary>
	/// A star image counts as lit only at full opacity, so any alpha below 1, such as a dimmed
	/// star, reads as unlit; Find skips inactive objects, so the image must also be shown.
	/// </summary>
	static bool Lit(string image) => Find(image).GetComponent<Image>().color.a >= 1f;

	[Fact]
	public void Splash_AnimatesFadesAndLoadsTheGame()
	{
		// A 1.5-second skip stops mid-splash, so the clouds have moved, the ball has turned and
		// the fade alpha sits strictly between 0 and 1; the extra 0.7 seconds carries it past the
		// splash to home.
		string printed = Start("ball", 1.5f);
		Assert.True(Find("CloudLeft").GetComponent<RectTransform>().anchoredPosition.x > -950f);
		Assert.NotEqual(0f, Find("SplashBall").transform.eulerAngles.z);
		Assert.InRange(Find("Splash").GetComponent<CanvasGroup>().alpha, 0.01f, 0.99f);
		Assert.Contains("[sound] m_AudioClips1", printed);
		Run("wait 0.7");
		Assert.False(Shown("Splash"));
		Assert.True(Shown("Home"));
	}

	[Fact]
	public void Start_LaysOutTheLevel_AndASecondStartResumesWithItsStars()
	{
		// A start with no saved cards builds three level cards and saves LevelQuick as 1; the
		// wall's position and the LED prompt come from the first level.
		Start("ball", 5f);
		Assert.Equal(3, GameScene.instance.m_LevelCards.Count);
		Assert.Equal(new LevelStarsCheck(1, 3), GameScene.instance.m_ListLevelStarsCheck[0]);
		Assert.Equal(1, PlayerPrefs.GetInt("LevelQuick"));
		Assert.Equal(new Vector3(16, 20, 50), Find("Wall(Clone)").transform.position);
		Assert.Equal("SWIPE SCREEN TO SHOOT BALL", Text("LED"));

		// Cards("Level Tries", "", null) saves three cards: the first accessible with the Level
		// and Tries keys, the second accessible with none, the third locked. Going back to level 1
		// lights Star1 and Star3 but not Star2, which matches the missing Bounces key.
		Start("ball", 3f, Prefs(("Level", 2)), Cards("Level Tries", "", null));
		Assert.Equal("2", Text("Score"));
		Run("click PrevLevel");
		Assert.True(Lit("Star1") && !Lit("Star2") && Lit("Star3"));
	}

	[Fact]
	public void Play_SlidesTheHomeAway_EscapeReturns_HowToToggles()
	{
		Start("ball");
		Run("click Play", "wait 2");
		Assert.False(Shown("Home"));
		// After Play's 2-second slide, the first left-side object rests at x -650 to one decimal
		// place; Escape during play brings home back after its own 2 seconds.
		Assert.Equal(-650f, GameScene.instance.m_listLeftObjects[0].transform.localPosition.x, 1);
		Run("key Escape", "wait 2");
		Assert.True(Shown("Home"));
		Run("click HowToButton");
		Assert.True(Shown("HowTo"));
		Run("click HowToClose");
		Assert.False(Shown("HowTo"));
	}

	[Fact]
	public void Swipe_AimsLaunchesAlongTheSwipe_TapOnlyCountsATry()
	{
		Start("ball");
		Play();
		// Dragging from (100,300) to (300,500) moves 200 by 200, a 45-degree swipe, and the
		// indicator reads 315 degrees; after release, x and y velocity are within 1 of each other
		// with x above 10, so the ball flies along the swipe.
		Run("down 100 300", "move 300 500");
		Assert.Equal(315f, GameScene.instance.m_directionIndicator.eulerAngles.z, 1);
		Run("up 300 500");
		Rigidbody2D body = Find("Ball").GetComponent<Rigidbody2D>();
		Assert.True(body.velocity.x > 10f && System.Math.Abs(body.velocity.x - body.velocity.y) < 1f);
		Assert.Equal("1/3", Text("Tries"));
		// After 3.1 seconds the ball is back at rest at (5,10,50); a 5-pixel drag then counts as a
		// tap, which adds a try (2/3) but leaves the ball still.
		Run("wait 3.1");
		Assert.Equal(new Vector3(5, 10, 50), Find("Ball").transform.position);
		Run("down 100 300", "up 105 305");
		Assert.Equal("2/3", Text("Tries"));
		Assert.Equal(0f, body.velocity.x);
	}

	[Fact]
	public void Contacts_CountBouncesAndPickUpCoins()
	{
		Start("ball");
		Play();
		Shoot();
		// hit names the two objects in contact; one wall contact shows 1/1 bounces, and touching
		// the coin adds one coin and hides it.
		Run("hit Ball Wall(Clone)");
		Assert.Equal("1/1", Text("Bounces"));
		Run("hit Ball Coin");
		Assert.Equal("1/50", Text("Coins"));
		Assert.False(Shown("Coin"));
	}

	[Fact]
	public void Miss_CriesShakesBurnsAndPutsTheBallBack()
	{
		Start("ball");
		Play();
		Shoot();
		// The camera pose is recorded before the miss so that the end of the test can check the
		// shake leaves it exactly as it was.
		Transform camera = Find("Main Camera").transform;
		Vector3 rest = camera.position;
		Quaternion restRotation = camera.rotation;
		Run("hit Ball Floor");
		// The LED's last line must be one of the miss phrases. Calling DoShake directly runs the
		// shake while the burn replaces the ball, and after 1.5 seconds both the ball and the
		// camera are back at rest.
		Assert.Contains(GameScene.instance.m_ledAnnouncements.Last(), new[] { "Miss!", "Woops!", "Oh no!", "No!", "Argh!", "Nooo!", "Ow!" });
		Assert.True(ZCameraMgr.instance.Shaking);
		ZCameraMgr.instance.DoShake();
		Assert.True(Shown("BallBurn") && !Shown("Ball"));
		Run("wait 1.5");
		Assert.Equal(new Vector3(5, 10, 50), Find("Ball").transform.position);
		Assert.Equal(rest, camera.position);
		Assert.Equal(restRotation, camera.rotation);
	}

	[Fact]
	public void Score_GivesStarsCoinsAndTheNextLevel()
	{
		Start("ball");
		Play();
		Shoot();
		// Hitting the can scores, with a crowd flash at 30 particles per second and applause.
		// After 6 seconds level 2 is current, coins have gone from 0 to 40, the second card is
		// open, and the first level's one bounce and one try are in the LevelCards JSON.
		string printed = Run("hit Ball Can");
		Assert.True(Shown("CrowdFlash"));
		Assert.Equal(30f, Find("CrowdFlash").GetComponent<ParticleSystem>().emission.rateOverTime);
		Assert.Contains("[sound] m_SndApplause0", printed);
		Run("wait 6");
		Assert.Equal("2", Text("Score"));
		Assert.Equal("40/50", Text("Coins"));
		Assert.Equal(2, PlayerPrefs.GetInt("Level"));
		Assert.True(GameScene.instance.m_LevelCards[1].Accessible);
		Assert.Contains("\"Level\":1,\"Bounces\":1,\"Tries\":1", PlayerPrefs.GetString("LevelCards"));
		// Level 2 places its harmful obstacle at (16,40,50); scoring there too opens the third
		// card.
		Assert.Equal(new Vector3(16, 40, 50), Find("Harmful(Clone)").transform.position);
		Shoot();
		Run("hit Ball Can", "wait 6");
		Assert.True(GameScene.instance.m_LevelCards[2].Accessible);
	}

	[Fact]
	public void LevelNavigation_StaysWithinUnlockedLevels_ThenMoreLevels()
	{
		// With cards 1 and 2 open and card 3 locked, PrevLevel is hidden on level 1 and NextLevel
		// is hidden once on level 2; a saved Level 4, beyond the three cards, shows MoreLevels.
		Start("ball", 3f, null, Cards("Level", "", null));
		Assert.False(Shown("PrevLevel"));
		Run("click NextLevel");
		Assert.Equal("2", Text("Score"));
		Assert.False(Shown("NextLevel"));
		Run("click PrevLevel");
		Assert.Equal("1", Text("Score"));
		Start("ball", 3f, Prefs(("Level", 4)));
		Assert.True(Shown("MoreLevels"));
	}

	[Fact]
	public void LevelSelect_ShowsLocksAndStars_PagesStartsALevelAndCloses()
	{
		// The panel opens on page 1 of 5, and card 1's Level and Bounces keys light its first two
		// stars. Locked level 3 ignores the click, leaving the panel open and Level at 1, while
		// open level 2 starts and closes the panel.
		Start("ball", 3f, null, Cards("Level Bounces", "", null));
		Run("click LevelsButton", "wait 3");
		Assert.Equal("1 / 5", Text("PageNumber"));
		Assert.True(Lit("LevelStar1_1") && Lit("LevelStar1_2") && !Lit("LevelStar1_3"));
		Assert.True(Shown("Lock3") && !Shown("Lock1"));
		Run("click PageNext");
		Assert.Equal("2 / 5", Text("PageNumber"));
		Run("click PagePrev", "click Level3", "wait 2");
		Assert.True(Shown("LevelSelect"));
		Assert.Equal(1, PlayerPrefs.GetInt("Level"));
		Run("click Level2", "wait 2");
		Assert.Equal("2", Text("Score"));
		Assert.False(Shown("LevelSelect"));
		Run("click LevelsButton", "wait 3", "click CloseLevels", "wait 2");
		Assert.False(Shown("LevelSelect"));
	}

	[Fact]
	public void Shop_BuysEquipsAndUsesBuckets()
	{
		// Starting with 60 in Hit, buying the first ball at 50 leaves 10, and the coin display's
		// second figure moves from 50 to 100.
		Start("ball", 3f, Prefs(("Hit", 60)));
		Run("click ShopButton", "wait 3");
		Assert.Equal("50", Text("Price1"));
		Run("click Bird1", "wait 4");
		Assert.Equal("10/100", Text("Coins"));
		Assert.True(Shown("ShopBall1"));
		// Clicking a ball that is already owned equips it: the shop closes, Skin1 replaces Skin0
		// and the trail takes that ball's green.
		Run("click Bird1");
		Assert.False(Shown("Shop"));
		Assert.True(Shown("Skin1") && !Shown("Skin0"));
		Assert.Equal(new Color(0.2f, 0.8f, 0.2f), Find("Ball").GetComponent<TrailRenderer>().startColor);
		Run("click ShopButton", "wait 3");
		// With only one open card, bucket 1 stays hidden and its label shows 3; choosing bucket 0
		// swaps the bucket skin at once.
		Assert.True(Shown("BucketItem0") && !Shown("BucketItem1"));
		Assert.Equal("3", Text("BucketLevel1"));
		Run("click Bucket0");
		Assert.True(Shown("Bucket0Skin") && !Shown("Bucket1Skin"));
		// ShopBack 1.5 seconds into the shop's 3-second opening is dropped and the shop stays; a
		// second later the same click closes it.
		Run("click ShopButton", "wait 1.5", "click ShopBack");
		Assert.True(Shown("Shop"));
		Run("wait 1", "click ShopBack", "wait 2");
		Assert.False(Shown("Shop"));
	}

	[Fact]
	public void NewItem_OpensTheShopWithThePrompt_AndBackWaitsForTheItem()
	{
		// 49 coins plus one picked up reaches the first price, so ReadyUnlock appears and 4
		// seconds later the shop opens with UnlockNow. Back is refused until a ball is bought, and
		// after that purchase the shop closes.
		Start("ball", 3f, Prefs(("Hit", 49)));
		Play();
		Shoot();
		Run("hit Ball Coin");
		Assert.True(Shown("ReadyUnlock"));
		Run("wait 4");
		Assert.True(Shown("Shop") && Shown("UnlockNow"));
		Run("click ShopBack", "wait 2");
		Assert.True(Shown("Shop"));
		Run("click Bird2", "wait 4", "click ShopBack", "wait 2");
		Assert.False(Shown("Shop"));
		Assert.Equal(1, PlayerPrefs.GetInt("birdbought2"));
	}

	[Fact]
	public void Sound_TogglesIsSavedAndSilencesTheGame()
	{
		Start("ball");
		// Turning sound off before Play saves soundSetting 0 and prints no [sound] lines; after a
		// relaunch it is still off, and turning it back on plays the button sound.
		string off = Run("click SoundButton", "click Play", "wait 2");
		Assert.Equal(0, PlayerPrefs.GetInt("soundSetting"));
		Assert.DoesNotContain("[sound]", off);
		Start("ball");
		Assert.False(GameScene.instance.m_SoundsEnabled);
		Assert.Contains("[sound] m_audioButton", Run("click SoundButton"));
	}

	[Fact]
	public void Rewards_OfferRateUs_ItsActionRuns_AndComingBackPays()
	{
		// At level 3, a shot after 10 seconds of play brings the RATE US offer, and its button
		// opens the store link. A focus change followed by a second's wait then pays 50 coins,
		// saves rewardRateUs and shows GetCash.
		Start("ball", 3f, Prefs(("Level", 3)));
		Play();
		Run("wait 10");
		Shoot();
		Assert.Equal("RATE US", Text("RewardDisplay"));
		Assert.Contains("[OpenURL] https://play.example.com/store/apps/ballshot", Run("click RewardButton"));
		Run("focus false", "wait 1");
		Assert.Equal("50/50", Text("Coins"));
		Assert.Equal(1, PlayerPrefs.GetInt("rewardRateUs"));
		Assert.True(Shown("GetCash"));
	}

	[Fact]
	public void Ads_BannerInterstitialAfterShotsAndTime_RewardedVideoContinues()
	{
		// Level 4 shows the banner from the start. After 35 seconds, ten taps (each counted as a
		// shot) announce a break and the eleventh shows the interstitial. After Escape, the video
		// button plays a rewarded video and LevelLabel reads Continue.
		Assert.Contains("Banner shown: BOTTOM_BANNER", Start("ball", 3f, Prefs(("Level", 4))));
		Play();
		Run("wait 35");
		for (int i = 0; i < 10; i++) Run("down 100 300", "up 100 300");
		Assert.Contains("Incoming commercial break...", GameScene.instance.m_ledAnnouncements);
		Assert.Contains("[Ads] show video", Run("down 100 300"));
		Run("up 100 300", "key Escape", "wait 2");
		Assert.Contains("[Ads] show rewardedVideo", Run("click VideoButton"));
		Assert.Equal("Continue", Text("LevelLabel"));
	}

	[Fact]
	public void Purchases_AreUnpaid_AndGrantNothing()
	{
		Start("ball");
		// BillingService.Paid is false from the GameTest constructor, so each of the three
		// purchases prints one unpaid line and changes nothing.
		string printed = Run("click RemoveAds", "click Restore", "click BuyCoins");
		Assert.Equal(3, printed.Split(": unpaid").Length - 1);
		Assert.Equal(0, PlayerPrefs.GetInt("Removeads"));
		Assert.Equal("0/50", Text("Coins"));
	}

	[Fact]
	public void PlatformCenter_LogsInPostsScoresGivesAchievementsAndOpensScreens()
	{
		// Signing in posts the saved level as score 2 and the bought-balls achievement. Each
		// repeated string holds two commands that Run splits at the newline; ten harmful hits,
		// each followed by 1.6 seconds for the ball to return, report FriedBall exactly once.
		string printed = Start("ball", 3f, Prefs(("Level", 2), ("birdbought1", 1), ("birdbought2", 1), ("birdbought3", 1)), Cards("", "", null));
		Assert.Contains("[Social] signed in", printed);
		Assert.Contains("[Social] score 2 to YOUR_CLASSIC_LEADERBOARD_ID", printed);
		Assert.Contains("[Social] achievement achievement_Bought4Balls 100%", printed);
		Play();
		string hits = Run(Enumerable.Repeat("hit Ball Harmful(Clone)\nwait 1.6", 10).ToArray());
		Assert.Equal(1, hits.Split("achievement_FriedBall").Length - 1);
		Assert.Contains("leaderboard screen opened", Run("key Escape", "wait 2", "click Leaderboard"));
		Assert.Contains("achievements screen opened", Run("click Achievements"));
	}

	[Fact]
	public void Share_CapturesAScreenshotAndSharesItThroughTheIntent()
	{
		Start("ball");
		// Within 0.1 seconds Share writes the PNG under persistentDataPath and starts an Android
		// intent carrying a file URI to that path and the image/png type.
		string printed = Run("click Share", "wait 0.1");
		string path = Path.Combine(Application.persistentDataPath, "archereagle_screenshot.png");
		Assert.True(File.Exists(path));
		Assert.Contains("[Android] startActivity", printed);
		Assert.Contains("putExtra(EXTRA_STREAM, parse(file://" + path + "))", printed);
		Assert.Contains("setType(image/png)", printed);
	}

	[Fact]
	public void Links_OpenTheirUrls()
	{
		Start("ball");
		// Each link button prints one [OpenURL] line; Substring(10) strips that 10-character
		// prefix, and the four URLs must come in click order.
		string printed = Run("click FollowUs", "click LikeUs", "click RateUs", "click MoreGames");
		Assert.Equal(new[] { "https://social.example.com/ballshot", "https://like.example.com/ballshot",
			"https://play.example.com/store/apps/ballshot", "https://play.example.com/store/apps/dev" },
			printed.Split('\n').Where(l => l.StartsWith("[OpenURL] ")).Select(l => l.Substring(10).Trim()));
	}

	[Fact]
	public void Modes_CycleEachWithItsOwnLevel()
	{
		// Each mode keeps its own level: quick mode shows LevelQuick's 2 and saves Mode 1, and two
		// more clicks, three in all, return to classic at level 1.
		Start("ball", 3f, Prefs(("LevelQuick", 2)), Cards("", "", null));
		Run("click ModeButton");
		Assert.Equal("QUICK MODE", Text("Mode"));
		Assert.Equal("2", Text("Score"));
		Assert.Equal(1, PlayerPrefs.GetInt("Mode"));
		Run("click ModeButton", "click ModeButton");
		Assert.Equal("CLASSIC MODE", Text("Mode"));
		Assert.Equal("1", Text("Score"));
	}

	[Fact]
	public void BackKey_ClosesShopThenLevelSelectThenGoesHomeThenQuits()
	{
		Start("ball");
		// Escape closes the shop at once, closes level select after its 2-second slide, leaves
		// play for home, and from home quits, setting Engine.QuitRequested.
		Run("click ShopButton", "wait 3", "key Escape");
		Assert.False(Shown("Shop"));
		Run("click LevelsButton", "wait 3", "key Escape", "wait 2");
		Assert.False(Shown("LevelSelect"));
		Play();
		Run("key Escape", "wait 2");
		Assert.True(Shown("Home"));
		Assert.Contains("[Application] Quit", Run("key Escape"));
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void Decorations_MoveOnTheirObjects()
	{
		// A 2.1-second skip lands just past the splash, so the decorations are mid-motion;
		// position plus rotation sampled 0.35 seconds apart must differ. The glow's alpha stays
		// the same while it is inactive. The threshold uses integer division: 6 * 320 = 1920, and
		// 1920 / 235 = 8 pixels.
		Start("ball", 2.1f);
		Run("wait 0.05");
		Assert.NotEqual(1f, Find("Play").transform.localScale.x);
		var before = new[] { "Fan", "TapHint", "Clouds", "Balloon" }.ToDictionary(n => n, n => Find(n).transform.localPosition + Find(n).transform.localEulerAngles);
		Run("wait 0.35");
		foreach (var pair in before) Assert.NotEqual(pair.Value, Find(pair.Key).transform.localPosition + Find(pair.Key).transform.localEulerAngles);
		Assert.NotEqual(1f, Find("Crowd").transform.localScale.y);
		Assert.NotEqual(1f, Find("Mascot").transform.localScale.y);
		Assert.NotEqual(0f, Find("Title").transform.eulerAngles.z);
		SpriteRenderer glow = Find("Glow").GetComponent<SpriteRenderer>();
		Assert.NotEqual(1f, glow.color.a);
		glow.gameObject.SetActive(false);
		float alpha = glow.color.a;
		Run("wait 0.3");
		Assert.Equal(alpha, glow.color.a);
		Assert.Null(Find("Clouds").transform.GetChild(0).GetComponent<ZBackgroundScroller>());
		Assert.Equal("Front", Find("Spotlight").GetComponent<SpriteRenderer>().sortingLayerName);
		Assert.Equal(6 * 320 / 235, Find("EventSystem").GetComponent<UnityEngine.EventSystems.EventSystem>().pixelDragThreshold);
	}
}
