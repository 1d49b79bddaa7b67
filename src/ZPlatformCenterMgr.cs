using UnityEngine;

/// <summary>
/// Sign-in, leaderboards and achievements over UnityEngine.Social.
/// </summary>
public class ZPlatformCenterMgr : ZSingleton<ZPlatformCenterMgr>
{
	public void Login ()
	{
		Social.localUser.Authenticate (_success => Debug.Log ("Login " + (_success ? "succeeded" : "failed")));
	}

	public void PostScore (int score, string leaderboardId)
	{
		if (Social.localUser.authenticated) {
			Social.ReportScore (score, leaderboardId, null);
		}
	}

	public void AchievementWithCondition (Achievement achievement, bool condition)
	{
		if (condition) {
			AchievementForceGive (achievement);
		}
	}

	public void AchievementForceGive (Achievement achievement)
	{
		if (!Social.localUser.authenticated) {
			return;
		}
		foreach (AchievementStruct _achievement in GameScene.instance.m_AchievementIds) {
			if (_achievement.m_AchievementEnum == achievement.ToString ()) {
				Social.ReportProgress (_achievement.m_AndroidId, 100.0, null);
			}
		}
	}

	public void ShowLeaderboardUI (string leaderboardId)
	{
		Social.ShowLeaderboardUI ();
	}
}
