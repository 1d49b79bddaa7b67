/*
 * Serializable level tuning values: max, target, range and speed.
 */
using UnityEngine;

[System.Serializable]
public class AELevelData{
	public int max;
	public int target;
	public int range;
	public float speed;
	LeanTweenType type;
}
