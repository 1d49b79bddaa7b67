using UnityEngine;

public class WaterBottleScoreChecker : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


    /// <summary>
    /// Any collision on this collider ends the run.
    /// </summary>
    void OnCollisionEnter2D(Collision2D coll) 
    {
        GameScene.instance.Die();
    }

    void OnCollisionExit2D(Collision2D coll)
    {
    }
}
