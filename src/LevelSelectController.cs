/*
 * Animates the level-select panel in and out. Showing (from Start, or from OnEnable after Start)
 * jumps the tab view to the page that holds the current level, fades the canvas group to 0.9, then
 * slides the panel from (0, 800) to its stored resting position. Closing slides the panel out
 * first, then fades it and deactivates the object. isTransitioning covers each run, and the levels
 * group stays non-interactive until the run ends. The levels button is disabled while this object
 * is enabled, and the page counter text is rewritten every frame from the tab view.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.UI;
using MaterialUI;

public class LevelSelectController : MonoBehaviour
{
	#region Members
	public static LevelSelectController instance;
	private Vector2 m_NormalSelectionPos;

	public AudioClip m_audioTransition;

	[SerializeField] private AnimationCurve m_AnimationCurve;

	[SerializeField] private Button m_LevelsButton;
	[SerializeField] private TabView m_TabView;
	[SerializeField] private Text m_PageNumText;

	[Header("UI Elements")]
	[SerializeField] private RectTransform m_LevelsRectTransform;
	[SerializeField] CanvasGroup m_LevelsGroup;
	[SerializeField] CanvasGroup m_CanvasGroup;

	/// <summary>
	/// Set once Start has stored the resting position; before that, OnEnable leaves the first
	/// transition to Start.
	/// </summary>
	private bool m_isInit = false;

	float m_NormalAlpha = 0.9f;

	#endregion Members

	#region Methods
	public bool isTransitioning { get; set; }

	/// <summary>
	/// TabView pages are zero-based, so page index 0 shows as 1.
	/// </summary>
	private int GetCurrentPage {
	    get { return m_TabView.currentPage + 1; }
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
		UpdatePageNum();
		// Captured before the first transition moves the panel, since the slide in ends at this
		// position and the slide out starts from it.
		m_NormalSelectionPos = m_LevelsRectTransform.anchoredPosition;

		SetTransition(true);

		m_isInit = true;
    }

    void Update()
    {
        UpdatePageNum();
    }

	public void SetTransition(bool _isIn)
	{
	    StartCoroutine(LevelSelectTransition(_isIn));
	}

	void OnEnable()
	{
		m_LevelsButton.interactable = false;
		if(m_isInit)
			SetTransition(true);
	}

	void OnDisable()
	{
		m_LevelsButton.interactable = true;
	}

	private void UpdatePageNum()
	{
	    m_PageNumText.text = string.Format("{0} / {1}", GetCurrentPage, m_TabView.pages.Length); 
	}

    public void SequenceButton(bool _ToNext)
	{
	    int _desiredPage = _ToNext ? m_TabView.currentPage + 1 : m_TabView.currentPage - 1;
	    m_TabView.SetPage(_desiredPage);
	}

	
	public void CloseLevelSelect(){
		if(!isTransitioning)
			StartCoroutine(LevelSelectTransition(false));
	}

	private IEnumerator LevelSelectTransition(bool _isIn)
    {
		float _AnimSpeed = 1.5f;
		ZSingleton<ZAudioMgr>.Instance.PlaySFX(GameScene.instance.m_audioButton);
		isTransitioning = true;

		if (_isIn) {
			int _CurrentLevel = GameScene.instance.GetCurrentLevel;
			int _PageIndex = 0;
			int _PageLastLevel = 20;
			// Pages hold 20 levels: level 20 stays on page 0, 21 goes to page 1 and 45 to page 2;
			// anything above 80 stops at page 4.
			while (_PageLastLevel < 100) {
				if (_CurrentLevel > _PageLastLevel) {
					_PageLastLevel += 20;
					_PageIndex ++;
				} else {
					break;
				}
			}

			m_TabView.SetPage(_PageIndex, false);

		}

        m_LevelsGroup.interactable = false;

		m_LevelsRectTransform.anchoredPosition = _isIn ? new Vector2(0, 800) : m_NormalSelectionPos;
        float _CurrentTime = 0;
		m_CanvasGroup.alpha = _isIn ? 0 : m_NormalAlpha;

        if (!_isIn)
        {
            while (_CurrentTime < 1)
            {
                yield return new WaitForEndOfFrame();
				// The curve sets the lerp factor from the current position, and _CurrentTime
				// reaches 1 after about 0.67 s at speed 1.5.
				m_LevelsRectTransform.anchoredPosition = Vector2.Lerp(m_LevelsRectTransform.anchoredPosition, new Vector2(0, 800), m_AnimationCurve.Evaluate(_CurrentTime));
                _CurrentTime = Mathf.MoveTowards(_CurrentTime, 1, Time.deltaTime * _AnimSpeed);
            }
        }

        if (_isIn)
        {
            while (m_CanvasGroup.alpha < m_NormalAlpha)
            {
                yield return new WaitForEndOfFrame();
				m_CanvasGroup.alpha = Mathf.MoveTowards(m_CanvasGroup.alpha, m_NormalAlpha, Time.deltaTime * _AnimSpeed);
            }
        }

        else {
            while (m_CanvasGroup.alpha > 0.0f)
            {
                yield return new WaitForEndOfFrame();
				m_CanvasGroup.alpha = Mathf.MoveTowards(m_CanvasGroup.alpha, 0.0f, Time.deltaTime * _AnimSpeed);
            }
        }

		ZSingleton<ZAudioMgr>.Instance.PlaySFX(m_audioTransition);

        // Only the out path advanced _CurrentTime, so it is still 0 here for the slide in.
        if (_isIn)
        {
            while (_CurrentTime < 1)
            {
                yield return new WaitForEndOfFrame();
				m_LevelsRectTransform.anchoredPosition = Vector2.Lerp(m_LevelsRectTransform.anchoredPosition, m_NormalSelectionPos, m_AnimationCurve.Evaluate(_CurrentTime));
                 _CurrentTime = Mathf.MoveTowards(_CurrentTime, 1, Time.deltaTime * _AnimSpeed);
            }
        }

		isTransitioning = false;
        m_LevelsGroup.interactable = true;

		if (!_isIn) {
			// Deactivating runs OnDisable, which makes the levels button interactable again.
			gameObject.SetActive(false);
		}
    }
	#endregion
	
}
