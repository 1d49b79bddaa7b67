/*
 * Declares a serializable struct of three strings, one for an achievement's name and one each for
 * its Android and iOS ids, and an enum of sixteen achievement values.
 */
using UnityEngine;
using System;

[Serializable]
public struct AchievementStruct
{
	public string m_AchievementEnum;
	public string m_AndroidId;
	public string m_iOSId;
}

public enum Achievement
{
	Reach25Levels,
	Reach50Levels,
	Reach75Levels,
	Reach100Levels,

	Bought4Balls,
	Bought8Balls,
	Bought12Balls,
	Bought16Balls,

	Bought4buckets,
	FriedBall,
	FirstTransfer,

	ShootAndScoreOffTheFire,
	Levels25_3Stars,
	Levels50_3Stars,
	Levels75_3Stars,
	Levels100_3Stars,
}
