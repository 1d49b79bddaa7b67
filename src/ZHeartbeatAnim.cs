/*
 * Pulses the object forever with chained LeanTween calls: scale up, scale back down, wait
 * timeHeartbeat, then repeat, with each step's completion starting the next; the defaults give 0.2
 * + 0.2 + 2 = 2.4 s per beat.
 */
using UnityEngine;

public class ZHeartbeatAnim : MonoBehaviour {

    public float scaleUp = 1.3f;
    public float defaultScale = 1f;

    public float timeScale = 0.2f;
    public float timeHeartbeat = 2f;

	void Start ()
	{
        transform.localScale = new Vector3(defaultScale, defaultScale, defaultScale);

        Heartbeat();
    }
	
	void Update ()
	{
	
	}

    void Heartbeat()
    {
        LeanTween.scale(gameObject, new Vector3(scaleUp, scaleUp, scaleUp), timeScale).setOnComplete(HeartbeatDown);
    }

    void HeartbeatDown()
    {
        LeanTween.scale(gameObject, new Vector3(defaultScale, defaultScale, defaultScale), timeScale).setOnComplete(Wait);
    }

    void Wait()
    {
        LeanTween.delayedCall(timeHeartbeat, Heartbeat);
    }
}
