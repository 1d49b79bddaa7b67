/*
 * Rocks a UI element around its Z axis: each frame adds elapsed time and sets the world rotation
 * to Amplitude degrees times sin(time × Magnitude).
 */
using UnityEngine;

public class ZSineWave : MonoBehaviour {

	float m_CurrentTime;
	[SerializeField]
	float m_Amplitude;
	[SerializeField]
	float m_Magnitude;

	[SerializeField]
	RectTransform m_RectTransform;

	float GetSineWaveTime
	{
		// With Magnitude 2 and Amplitude 10, the angle swings between -10 and 10 degrees, and a
		// full cycle takes about 3.14 seconds.
		get { return Mathf.Sin (m_CurrentTime * m_Magnitude) * m_Amplitude; }
	}

	// Update is called once per frame
	void Update () {
	

		m_CurrentTime += Time.deltaTime;
		
		m_RectTransform.rotation = Quaternion.Euler (0f, 0f, GetSineWaveTime);
	}
}
