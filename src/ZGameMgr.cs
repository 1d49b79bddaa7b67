using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class LeaderboardData
{
	public string name;
	// PlayerPrefs key of this mode's level
	public string saveName;
	public string leaderboardAndroid;
}

/// <summary>
/// Holds the game's links and modes, and switches between its ZGameScenes by name.
/// </summary>
public class ZGameMgr : MonoBehaviour
{
	public static ZGameMgr instance;

	public List<ZGameScene> m_listScenes;
	public List<LeaderboardData> m_listLeaderboard;

	public string FOLLOWUS_URL_ANDROID;
	public string LIKEUS_URL_ANDROID;
	public string RATEUS_URL_ANDROID;
	public string MOREGAMES_URL_ANDROID;
	public string GAME_HASHTAG;
	public int UPDATE_NUMBER = 1;

	public bool m_startInterrupt;

	public bool isPause {
		get { return m_listScenes.Exists (_scene => _scene.name == "PauseScene" && _scene.gameObject.activeSelf); }
	}

	public bool isOnline {
		get { return Application.internetReachability != NetworkReachability.NotReachable; }
	}

	void Awake ()
	{
		instance = this;
	}

	public void ShowScene (string name)
	{
		foreach (ZGameScene _scene in m_listScenes) {
			_scene.gameObject.SetActive (_scene.name == name);
		}
	}

	public void Resume ()
	{
		ShowScene ("GameScene");
	}
}
