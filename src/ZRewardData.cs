using UnityEngine;

/// <summary>
/// One reward offer: its timers in seconds, its coins, and how its button looks.
/// </summary>
[System.Serializable]
public class ZRewardData
{
	public float timeInitial;
	public float timeReccuring;
	public int rewardValue;
	public string displayName;
	public Sprite icon;
	public Color baseColor;
	public Color highlightColor;
}
