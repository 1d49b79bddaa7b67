/*
 * Judges platform contacts for the bottle through a separate collider. A platform numbered above
 * the current level sets WaterBottle.Instance.isFlipped to 2, and any other platform ends the run
 * through GameScene.Die. Unlike the bottle's own handler, it does this whatever the current flip
 * state is.
 */
using UnityEngine;

public class WaterBottleChecker : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnCollisionEnter2D(Collision2D coll) 
    {
        if (coll.gameObject.GetComponent<PlatformObject>())
        {
            if(coll.gameObject.GetComponent<PlatformObject>().currentNumber > GameScene.instance.GetLevel())
            {
                WaterBottle.Instance.isFlipped = 2;    
                Debug.Log("Flip 2 Checker");
            }
            else
            {
                GameScene.instance.Die();
                Debug.Log("Flip 0 CHecker");
            }
        }
    }

    void OnCollisionExit2D(Collision2D coll)
    {
    }
}
