using UnityEngine;

public class ZSplash : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
		// Loads build index 1 after 2 s, so the game scene must sit at that index.
		LeanTween.delayedCall(2, LoadGameScene);
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	void LoadGameScene()
	{
		Application.LoadLevel(1);
	}
}
