using UnityEngine;

public class ZCameraMgr : MonoBehaviour {


	public static ZCameraMgr instance;

	public bool Shaking;
	private float ShakeDecay;
	private float ShakeIntensity;
	private Vector3 OriginalPos;
	private Quaternion OriginalRot;
	// Use this for initialization
    void Start () 
    {
		instance = this;
		Shaking = false;
	}
	
	// Update is called once per frame
    void Update () 
    {
		// Intensity starts at 0.1 and drops 0.01 per frame, so a shake lasts about 10 frames at
		// any frame rate.
		if (ShakeIntensity > 0){
			transform.position = OriginalPos + Random.insideUnitSphere * ShakeIntensity;
			
			// Each raw quaternion component is jittered by up to ±0.2 × intensity.
			transform.rotation = new Quaternion(
				OriginalRot.x + Random.Range(-ShakeIntensity,ShakeIntensity)*.2f,
				OriginalRot.y + Random.Range(-ShakeIntensity,ShakeIntensity)*.2f,
				OriginalRot.z + Random.Range(-ShakeIntensity,ShakeIntensity)*.2f,
				OriginalRot.w + Random.Range(-ShakeIntensity,ShakeIntensity)*.2f);
			
			ShakeIntensity -= ShakeDecay;
		} 
		else if (Shaking)
		{
			// When the shake ends, the exact pose from DoShake is restored.
			Shaking=false;
			transform.position = OriginalPos;
			transform.rotation = OriginalRot;
		}
	}
	public void DoShake()
	{
		// The pose at call time is what gets restored; mid-shake, the saved rest pose is kept.
		if (!Shaking) {
			OriginalPos = transform.position;
			OriginalRot = transform.rotation;
		}
		
		ShakeIntensity = .1f;
		ShakeDecay = 0.01f;
		Shaking = true;
	} 
}
