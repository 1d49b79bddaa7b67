/*
 * Swings the object's Z rotation between +30 and -30 degrees without end, each one-second tween
 * starting the opposite one when it completes.
 */
using UnityEngine;

public class Rotator : MonoBehaviour
{

	// Use this for initializations
	void Start () 
    {
        RotateTo();
	}

    void RotateTo()
    {
        LeanTween.rotateZ(gameObject , 30f , 1f).setOnComplete(RotateFrom).setEase(LeanTweenType.easeInOutCubic);
    }

    void RotateFrom()
    {
        LeanTween.rotateZ(gameObject , -30f , 1f).setOnComplete(RotateTo).setEase(LeanTweenType.easeInOutCubic);
    }
}
