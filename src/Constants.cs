/*
 * Exposes leaderboard id strings for the classic, quick and endless modes as constants, repeated
 * in three static classes so that any of the three class names gives the same three values.
 */
using UnityEngine;

public static class Constants
{
	public const string leaderboard_highscore_leaderboard_classic = "YOUR_CLASSIC_LEADERBOARD_ID";
	public const string leaderboard_highscore_leaderboard_quick = "YOUR_QUICK_LEADERBOARD_ID";
	public const string leaderboard_highscore_leaderboard_endless = "YOUR_ENDLESS_LEADERBOARD_ID";
}

/// <summary>
/// These are const, so changing a value here leaves the matching values in the other two classes
/// unchanged.
/// </summary>
public static class HighscoreLeaderboard
{
	public const string leaderboard_highscore_leaderboard_classic = "YOUR_CLASSIC_LEADERBOARD_ID";
	public const string leaderboard_highscore_leaderboard_quick = "YOUR_QUICK_LEADERBOARD_ID";
	public const string leaderboard_highscore_leaderboard_endless = "YOUR_ENDLESS_LEADERBOARD_ID";
}

public static class LeaderboardHighscore
{
	public const string leaderboard_highscore_leaderboard_classic = "YOUR_CLASSIC_LEADERBOARD_ID";
	public const string leaderboard_highscore_leaderboard_quick = "YOUR_QUICK_LEADERBOARD_ID";
	public const string leaderboard_highscore_leaderboard_endless = "YOUR_ENDLESS_LEADERBOARD_ID";
}
