/*
 * Bobs a UI element up and down about its starting anchored height, offsetting y by Amplitude ×
 * sin(time × Magnitude) each frame while keeping x.
 */
using UnityEngine;

public class ZSineWaveUpDown : MonoBehaviour {
	
	float m_CurrentTime;
	[SerializeField]
	float m_Amplitude;
	[SerializeField]
	float m_Magnitude;
	
	[SerializeField]
	RectTransform m_RectTransform;

	float m_NormalYpos;

	void Start()
	{
		// The rest height is read once, so any later change to the element's height by other code
		// is overwritten on the next frame.
		m_NormalYpos = m_RectTransform.anchoredPosition.y;
	}

	float GetSineWaveTime
	{
		get 
		{
			return Mathf.Sin (m_CurrentTime * m_Magnitude) * m_Amplitude;
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		
		m_CurrentTime += Time.deltaTime;
		
		m_RectTransform.anchoredPosition = new Vector2 (m_RectTransform.anchoredPosition.x, m_NormalYpos + GetSineWaveTime);
	}
}
