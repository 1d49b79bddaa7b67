using System.Collections.Generic;
using UnityEngine.Analytics;

/// <summary>
/// Sends the game's events, one named event with its values each.
/// </summary>
public class ZAnalytics : ZSingleton<ZAnalytics>
{
	void Send (string eventName, Dictionary<string, object> values = null)
	{
		Analytics.CustomEvent (eventName, values ?? new Dictionary<string, object> ());
	}

	public void SendLevelStart (string mode, int level, int attempts)
	{
		Send ("levelStart", new Dictionary<string, object> { { "mode", mode }, { "level", level }, { "attempts", attempts } });
	}

	public void SendLevelComplete (string mode, int level, int attempts)
	{
		Send ("levelComplete", new Dictionary<string, object> { { "mode", mode }, { "level", level }, { "attempts", attempts } });
	}

	public void SendLevelFail (string mode, int level, int score)
	{
		Send ("levelFail", new Dictionary<string, object> { { "mode", mode }, { "level", level }, { "score", score } });
	}

	public void SendEarnCoinsEvent (string source, int coins)
	{
		Send ("earnCoins", new Dictionary<string, object> { { "source", source }, { "coins", coins } });
	}

	public void SendSpendShopItemEvent (string item, int price)
	{
		Send ("spendCoins", new Dictionary<string, object> { { "item", item }, { "price", price } });
	}

	public void SendCharComplete (string type, int count)
	{
		Send ("charComplete", new Dictionary<string, object> { { "type", type }, { "count", count } });
	}

	public void SendCurrentCoins (int coins)
	{
		Send ("currentCoins", new Dictionary<string, object> { { "coins", coins } });
	}

	public void SendUseChar (int index)
	{
		Send ("useChar", new Dictionary<string, object> { { "index", index } });
	}

	public void SendModesButton () { Send ("modesButton"); }
	public void SendNoAdsButton () { Send ("noAdsButton"); }
	public void SendShareButton () { Send ("shareButton"); }
	public void SendShopButton () { Send ("shopButton"); }
	public void SendRateUsButton () { Send ("rateUsButton"); }
	public void SendRestoreIAPButton () { Send ("restoreIAPButton"); }
	public void SendMoreGamesButton () { Send ("moreGamesButton"); }
	public void SendSkipComplete () { Send ("skipComplete"); }
	public void SendShareComplete () { Send ("shareComplete"); }
	public void SendShopComplete () { Send ("shopComplete"); }
	public void SendFollowUsComplete () { Send ("followUsComplete"); }
	public void SendLikeUsComplete () { Send ("likeUsComplete"); }
	public void SendMoreGamesComplete () { Send ("moreGamesComplete"); }
	public void SendRateUsComplete () { Send ("rateUsComplete"); }
	public void SendEarnComplete () { Send ("earnComplete"); }
}
