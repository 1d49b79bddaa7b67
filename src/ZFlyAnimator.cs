/*
 * On each enable, fades the object's alpha up to 1 over two seconds using LeanTween.
 */
using UnityEngine;

public class ZFlyAnimator : MonoBehaviour 
{
    public RectTransform canvasRect;
    Vector3 currentPosition;


    public  LeanTweenType tweenType = LeanTweenType.easeInOutCubic;
    public FLYANIMTYPE flyAnimType = FLYANIMTYPE.FLYFROMTOP;
    public float duration = 1f;
    public float moveValue = 2f;

	void OnEnable () 
    {
        LeanTween.alpha(gameObject, 1f, 2f);
	}

	// Update is called once per frame
	void Update () 
    {
	
	}
}
