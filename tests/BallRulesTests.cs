/*
 * Pins down the rules under the ball game's features: page size, prices, coin payouts, reward
 * order, the try cap, bounce speed and debounce, and which contacts end a shot. Each case starts
 * from chosen prefs or cards through GameTest, plays with the same host commands, and reads
 * displayed text and saved prefs.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>The rules, branches and error paths that the ball game's features rest on.</summary>
public class BallRulesTests : GameTest
{
	/// <summary>
	/// Twenty levels to a page: level 20 is page 1, 21 is page 2, and 81 is page 5; 150 would be
	/// page 8 but is held at 5.
	/// </summary>
	[Theory]
	[InlineData(20, "1 / 5")]
	[InlineData(21, "2 / 5")]
	[InlineData(81, "5 / 5")]
	[InlineData(150, "5 / 5")]
	public void LevelSelect_OpensOnThePageOfTheLevel_TwentyAPage_AtMostPageFive(int level, string page)
	{
		Start("ball", 3f, Prefs(("Level", level)));
		Run("click LevelsButton", "wait 3");
		Assert.Equal(page, Text("PageNumber"));
	}

	[Fact]
	public void Replay_RecordsStarsOnce_PaysOnlyNewStars_OneTryBonusOnce_PracticeBonus()
	{
		// The first clear pays 40 coins. Replaying level 1 and clearing it again adds only 2, the
		// card still holds just three star keys, and FirstAttempt_0 is saved as 1.
		Start("ball");
		Play();
		Shoot();
		Run("hit Ball Can", "wait 6");
		Assert.Equal("40/50", Text("Coins"));
		Run("click PrevLevel");
		Shoot();
		Run("hit Ball Can", "wait 6");
		Assert.Equal("42/50", Text("Coins"));
		Assert.Equal(3, GameScene.instance.m_LevelCards[0].StarsDictionary.Count);
		Assert.Equal(1, PlayerPrefs.GetInt("FirstAttempt_0"));
	}

	[Fact]
	public void Prices_StepUpWithEachPurchase_AndAPurchaseNeedsTheCoins()
	{
		// With 49 coins, one short of the first price of 50, nothing is bought. With 200, the
		// first purchase costs 50 and the second 100, leaving 50, and the display's second figure
		// moves to 150.
		Start("ball", 3f, Prefs(("Hit", 49)));
		Run("click ShopButton", "wait 3", "click Bird1", "wait 4");
		Assert.Equal(0, PlayerPrefs.GetInt("birdbought1"));
		Assert.Equal("49/50", Text("Coins"));
		Start("ball", 3f, Prefs(("Hit", 200)));
		Run("click ShopButton", "wait 3", "click Bird1", "wait 4", "click Bird2", "wait 4");
		Assert.Equal(1, PlayerPrefs.GetInt("birdbought2"));
		Assert.Equal("50/150", Text("Coins"));
	}

	[Fact]
	public void Buckets_UnlockAtTheirAmountOfUnlockedLevels()
	{
		// Three open cards reach bucket 1's threshold, so it is offered; choosing it swaps the
		// skin and saves SavedBucket 1.
		Start("ball", 3f, null, Cards("", "", ""));
		Run("click ShopButton", "wait 3");
		Assert.True(Shown("BucketItem1"));
		Run("click Bucket1");
		Assert.True(Shown("Bucket1Skin") && !Shown("Bucket0Skin"));
		Assert.Equal(1, PlayerPrefs.GetInt("SavedBucket"));
	}

	[Fact]
	public void RewardOffers_ComeInTheirOrder_AndShowingOneRestartsTheOthers()
	{
		// After 40 seconds of play a shot shows RATE US, and the next shot still shows it; 61 more
		// seconds bring LIKE US.
		Start("ball", 3f, Prefs(("Level", 3)));
		Play();
		Run("wait 40");
		Shoot();
		Assert.Equal("RATE US", Text("RewardDisplay"));
		Shoot();
		Assert.Equal("RATE US", Text("RewardDisplay"));
		Run("wait 61");
		Shoot();
		Assert.Equal("LIKE US", Text("RewardDisplay"));
	}

	[Fact]
	public void VideoOffer_PaysItsCoinsWhenTheVideoFinishes_ThenTheChangeModeOfferChangesTheMode()
	{
		// With the four link rewards already claimed, the offer after 20 seconds is WATCH VIDEO,
		// and its video pays 25 coins a second later. After 29 more seconds, the next offer,
		// clicked 2 seconds after a shot, switches to quick mode.
		Start("ball", 3f, Prefs(("Level", 3), ("rewardRateUs", 1), ("rewardLikeUs", 1), ("rewardFollowUs", 1), ("rewardMoreGames", 1)));
		Play();
		Run("wait 20");
		Shoot();
		Assert.Equal("WATCH VIDEO", Text("RewardDisplay"));
		Assert.Contains("[Ads] show rewardedVideo", Run("click RewardButton"));
		Run("wait 1");
		Assert.Equal("25/50", Text("Coins"));
		Run("wait 29");
		Shoot();
		Run("wait 2", "click RewardButton");
		Assert.Equal("QUICK MODE", Text("Mode"));
	}

	[Fact]
	public void Reward_WhenOffline_ShowsTheNoInternetPanel_AndPaysNothing()
	{
		// online false sets reachability to none, so the reward action shows NoInternet on return
		// and coins stay at 0.
		Start("ball", 3f, Prefs(("Level", 3)));
		Run("online false");
		Play();
		Run("wait 10");
		Shoot();
		Run("click RewardButton", "focus false", "wait 1");
		Assert.True(Shown("NoInternet"));
		Assert.Equal("0/50", Text("Coins"));
	}

	[Fact]
	public void Transition_RequestedWhileOneRuns_IsDropped()
	{
		// ShopButton clicked during Play's 2-second transition is dropped: 3 seconds later play
		// has taken over, with neither the shop nor home shown.
		Start("ball");
		Run("click Play", "click ShopButton", "wait 3");
		Assert.False(Shown("Shop"));
		Assert.False(Shown("Home"));
	}

	[Fact]
	public void Tries_AreCappedAt999()
	{
		// With 999 tries saved for the first level, one more tap still shows 999.
		Start("ball", 3f, Prefs(("Level_0_Attempts_0", 999)));
		Play();
		Run("down 100 300", "up 100 300");
		Assert.Equal("999/3", Text("Tries"));
	}

	[Fact]
	public void PaidPurchases_RemoveAdsForGood_AndAddTheCoinPack()
	{
		// With Paid set, RemoveAds hides the banner and saves Removeads 1, and BuyCoins adds 100.
		// After a relaunch no banner shows, and eleven taps after 35 seconds never show the
		// interstitial.
		Start("ball", 3f, Prefs(("Level", 4)));
		BillingService.Paid = true;
		Assert.Contains("Banner hidden", Run("click RemoveAds"));
		Assert.Equal(1, PlayerPrefs.GetInt("Removeads"));
		Run("click BuyCoins");
		Assert.Equal("100/50", Text("Coins"));
		Assert.DoesNotContain("Banner shown", Start("ball"));
		Play();
		Run("wait 35");
		for (int i = 0; i < 11; i++) Assert.DoesNotContain("[Ads] show video", Run("down 100 300", "up 100 300"));
	}

	[Fact]
	public void Bounce_CountsOnlyFastHits_OnceWithinItsDebounce()
	{
		// Two wall hits in a row count once. After 0.3 seconds, a hit at speed 1 is not counted,
		// so a bounce also needs speed.
		Start("ball");
		Play();
		Shoot();
		Run("hit Ball Wall(Clone)", "hit Ball Wall(Clone)");
		Assert.Equal("1/1", Text("Bounces"));
		Run("wait 0.3");
		Find("Ball").GetComponent<Rigidbody2D>().velocity = new Vector2(1, 0);
		Run("wait 0.1", "hit Ball Wall(Clone)");
		Assert.Equal("1/1", Text("Bounces"));
	}

	[Theory]
	[InlineData(1, "Ball", "Floor")]
	[InlineData(2, "Ball", "Harmful(Clone)")]
	[InlineData(3, "Ball", "Spikes(Clone)")]
	[InlineData(1, "BallTop", "Wall(Clone)")]
	public void Shot_IsEndedByHarmfulDieMissAndCheckerContacts(int level, string a, string b)
	{
		// Each row is a contact that ends the shot: the ball on the floor, on a harmful obstacle
		// or on spikes, and the wall on BallTop; every one shows the burn and hides the ball.
		Start("ball", 3f, Prefs(("Level", level)));
		Play();
		Shoot();
		Run("hit " + a + " " + b);
		Assert.True(Shown("BallBurn") && !Shown("Ball"));
	}

	[Fact]
	public void Teleporter_MovesTheBall_AndMovingObstaclesOscillate()
	{
		// The teleporter moves the ball to (25,20,50). Level 2's mover changes x within half a
		// second while staying between 8 and 12.
		Start("ball", 3f, Prefs(("Level", 3)));
		Play();
		Shoot();
		Run("hit Ball Teleporter(Clone)");
		Assert.Equal(new Vector3(25, 20, 50), Find("Ball").transform.position);
		Start("ball", 3f, Prefs(("Level", 2)));
		float x = Find("Mover(Clone)").transform.position.x;
		Run("wait 0.5");
		Assert.InRange(Find("Mover(Clone)").transform.position.x, 8f, 12f);
		Assert.NotEqual(x, Find("Mover(Clone)").transform.position.x);
	}

	[Fact]
	public void Landing_OnAPlatformNumberedAboveTheLevel_SlowsTheBall()
	{
		// Landing on level 3's platform sets isFlipped to 2 and cuts the ball's speed below 60% of
		// its speed before.
		Start("ball", 3f, Prefs(("Level", 3)));
		Play();
		Shoot();
		Vector2 before = Find("Ball").GetComponent<Rigidbody2D>().velocity;
		Run("hit Ball Platform(Clone)");
		Assert.Equal(2, WaterBottle.Instance.isFlipped);
		Assert.True(Find("Ball").GetComponent<Rigidbody2D>().velocity.magnitude < before.magnitude * 0.6f);
	}
}
