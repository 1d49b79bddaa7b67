using UnityEngine;

public class ZScaler : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
		 // Stretches the height by 0.05 and back every 0.8 s, starting from the scale at Start.
		 LeanTween.scale(gameObject, 
		                 gameObject.transform.localScale + new Vector3(0f, 0.05f, 0f), 
		                 0.8f).setLoopPingPong().setEase(LeanTweenType.easeInOutQuad);
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
