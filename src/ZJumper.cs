using UnityEngine;

public class ZJumper : MonoBehaviour 
{
	public float duration;

	public Vector3 positionChange;

	public LeanTweenType easeType;

	// Use this for initialization
	void Start () 
	{
		Move();
	}

	public void Move()
	{
		// Ping-pongs between the start and start + positionChange with no end. Each call adds
		// another tween.
		LeanTween.moveLocal(gameObject, transform.localPosition + positionChange, duration).setLoopPingPong().setEase(easeType);
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	/// <summary>
	/// Cancelling first stops the tweens from stacking. Move starts from the current position, not
	/// the original one.
	/// </summary>
	public void ResetJumper()
	{
		LeanTween.cancel(gameObject);
		Move();
	}
}
