/*
 * Serializable records for a level card (an accessible flag and stars keyed by string), star
 * thresholds by fewest bounces and tries, and a shop bird's UI parts and trail color.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class LevelCard
{
	public bool Accessible;
	public Dictionary<string, int> StarsDictionary = new Dictionary<string, int>();

	public LevelCard(bool _Accessible, Dictionary<string, int> _StarsDictionary){
		Accessible = _Accessible;
		// Stores the caller's dictionary itself, replacing the empty one from the field
		// initializer.
		StarsDictionary = _StarsDictionary;
	}
}

[System.Serializable]
public struct LevelStarsCheck
{
	public int LeastBounces;
	public int LeastTries;

	public LevelStarsCheck(int _LeastBounces, int _LeastTries){
		LeastBounces = _LeastBounces;
		LeastTries = _LeastTries;
	}
}

// Shop Datas
[System.Serializable]
public class ShopBird
{
	public GameObject objectImage;
	public UnityEngine.UI.Image imageButtons;
	public GameObject objectPrice;
	public string m_textName;
	public Color m_TrailColor;
}
