/*
 * Plays a full-screen wipe: an image fills in with a random fill method, the queued callbacks run
 * while the screen is covered, then the image is mirrored and empties again. isTransitioning is
 * the image's enabled flag, so TransitionTo ignores calls during a wipe. Each wipe takes the next
 * colour from m_Colors.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TransitionController : MonoBehaviour
{
	#region Members
	public static TransitionController  instance;

	public delegate void TransitionSetDelegate();
	/// <summary>
	/// Holds the callbacks added for one wipe; they are invoked once at full cover, then reset to
	/// null at the end.
	/// </summary>
	private TransitionSetDelegate TransitionInit { get; set; }

	[SerializeField] private Color [] m_Colors;
	int m_CurrentIndex = 0;

	[Space]
	[SerializeField] private AnimationCurve m_AnimationCurve;
	[SerializeField] private Image m_ImageComponent;
	[SerializeField] private RectTransform m_RectTransform;

	public AudioClip m_audioTransition;
	#endregion

	#region Methods
	public bool isTransitioning {
		get { return m_ImageComponent.enabled; }
	}

	void Awake()
	{
		instance = this;
	}
	
	void OnDestroy()
	{
		instance = null;
	}

	void Start ()
	{
		m_ImageComponent.enabled = false;	
	}

	public void TransitionTo(TransitionSetDelegate _SetDelegate)
	{
		if (isTransitioning) {
			return;
		}


		TransitionInit += _SetDelegate;
		StartCoroutine ("TransitionSequence");
	}

	IEnumerator TransitionSequence()
	{
		float _TransitionSpeed = 1.5f;
		m_ImageComponent.enabled = true;
		// Integer Random.Range excludes 5, so this picks one of the five fill methods from
		// Horizontal to Radial360.
		m_ImageComponent.fillMethod = (Image.FillMethod) Random.Range(0, 5);

		m_ImageComponent.color = m_Colors[m_CurrentIndex];
		// Advances with wrap-around: with three colours the index runs 0, 1, 2, 0.
		m_CurrentIndex = (int)Mathf.Repeat (++m_CurrentIndex, m_Colors.Length);

		float _CurrentTime = 0;
		ZSingleton<ZAudioMgr>.Instance.PlaySFX(m_audioTransition);

		// Undoes the mirroring left by the previous wipe before filling.
		m_RectTransform.localScale = Vector3.one;
        while (m_ImageComponent.fillAmount < 1)
        {
            yield return new WaitForEndOfFrame();
            m_ImageComponent.fillAmount = Mathf.Lerp(m_ImageComponent.fillAmount, 1, m_AnimationCurve.Evaluate(_CurrentTime));
            _CurrentTime = Mathf.MoveTowards(_CurrentTime, 1, Time.deltaTime * _TransitionSpeed);
        }

        _CurrentTime = 0;
		ZSingleton<ZAudioMgr>.Instance.PlaySFX(m_audioTransition);

		if(TransitionInit != null)
	        TransitionInit();
		else 
			Debug.LogWarning("No Transition!");

		// Mirrors the image before it empties: along x for Horizontal fills, along y for every
		// other method.
		if (m_ImageComponent.fillMethod != Image.FillMethod.Horizontal) {
			m_RectTransform.localScale = new Vector3(1, -1, 1);
		} else {
			m_RectTransform.localScale = new Vector3(-1, 1, 1);
		}
		
		while (m_ImageComponent.fillAmount > 0)
        {
            yield return new WaitForEndOfFrame();
            m_ImageComponent.fillAmount = Mathf.Lerp(m_ImageComponent.fillAmount, 0, m_AnimationCurve.Evaluate(_CurrentTime));
            _CurrentTime = Mathf.MoveTowards(_CurrentTime, 1, Time.deltaTime * _TransitionSpeed);
        }

        m_ImageComponent.enabled = false;	
        TransitionInit = null;

        yield return null;
	}
	#endregion
}
