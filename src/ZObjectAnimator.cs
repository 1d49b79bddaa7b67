using UnityEngine;

public class ZObjectAnimator : MonoBehaviour 
{
	public ANIM_TYPE animType;

	public float value;

	public float time;

	public LeanTweenType tweenType;

	// Use this for initialization
	void OnEnable () 
	{
		// Runs on every enable, so each enable starts a new tween. NONE starts nothing.
		switch (animType) 
		{
		case ANIM_TYPE.LOOP_ALPHA_INOUT:
			LeanTween.alpha (gameObject, value, time).setEase (tweenType).setLoopPingPong (); 
			break;
		// Rotates to value degrees and back once, since the ping-pong loop count is 2.
		case ANIM_TYPE.SHAKE_ONCE:
			LeanTween.rotateZ (gameObject, value, time).setEase (LeanTweenType.easeInOutElastic).setLoopPingPong ().setLoopCount (2);
			break;
		}
	}

	// The looping alpha never ends by itself, so it stops here and the next enable starts it anew.
	void OnDisable () 
	{
		if (animType == ANIM_TYPE.LOOP_ALPHA_INOUT)
			LeanTween.cancel (gameObject);
	}
}
public enum ANIM_TYPE
{
	SHAKE_ONCE,
	LOOP_ALPHA_INOUT,
	NONE
}
