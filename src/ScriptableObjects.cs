/*
 * Serializable level data: a color set for background, top bar and ground, and a layout of ball,
 * pringle, obstacles and sine-wave movers held as vectors and lists.
 */
using UnityEngine;
using System.Collections.Generic;

// LEVEL SYSTEM
[System.Serializable]
public class LevelColors
{
	public Color background;
	public Color topbar;
	public Color ground;
}

[System.Serializable]
public class LevelData
{
	public Vector3 ballPosition;

	public Vector3 pringlePosition;

	public List<Vector3> obstacleDataPosition;
	public List<float> obstacleDataRotation;

	public List<Vector3> movingSinewaveValues;
}
