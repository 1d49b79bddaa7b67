/*
 * Shop screen that shows which bottles are bought, from the PlayerPrefs keys birdbought0,
 * birdbought1 and so on, and which bucket items are unlocked by GameScene's total of unlocked
 * levels. SetupScene builds that state and can replay it as a staggered pop-in, NewBoughtItem
 * plays the unlock animation for one index, and Back leaves through a transition. m_CanBuy is
 * false while either animation runs, and Back is refused then. m_listText, m_objectBottles,
 * m_objectBoxOpen and m_objectBoxClosed all use the same item index and must line up.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ShopScene : ZGameScene {
	public static ShopScene instance;

    /// <summary>
    /// Cleared at the start of ItemsAppear and NewBoughtItemSequence, and set again at their ends.
    /// </summary>
    public bool m_CanBuy { get; set; }
    [SerializeField] private Button m_BackButton;

    public Color m_colorBird;
	public Color m_colorNotbought;
	public Color m_colorBalls;
	public Color m_colorNotboughBalls;
	public Color m_colorTextColorBought;

	public AudioClip m_audioButton;
	public AudioClip m_audioUnlocking;

	// Level Price Texts
	public List<Text> m_listText;
	// All Branches Price Texts
	public List<Text> m_listTextBalls;

	public GameObject m_objectUnlockNow;

	public List<GameObject> m_listObjectShadow;

	public List<GameObject> m_objectBottles;

	public List<GameObject> m_objectBoxOpen;

	public List<Image> m_objectBoxClosed;

	// Content RectTransform for objects!
	public RectTransform m_rectTransformContent;

	[Space]
    [SerializeField] private ZBucketShopItem[] m_BucketItems;

    [SerializeField] private GameObject m_NewBoughtParticle;
    [SerializeField] private AudioClip m_NewItemSound;

	private void Awake () {
		instance = this;

        // Yeah, we can buy new things!
        m_CanBuy = true;
	}

    private void OnEnable()
    {
		ZSingleton<ZAudioMgr>.Instance.StopSFX(m_audioButton);
        m_NewBoughtParticle.SetActive(false);
    }

    // Back button function
    public void Back()
    {
        // Leaving is refused while an animation runs or while GameScene still reports a new ball
        // waiting, a flag that NewBoughtItemSequence clears when it finishes.
        if (m_CanBuy && !GameScene.instance.NewBallAvaliable)
        {

            foreach (var item in m_objectBottles)
            {
                item.SetActive(false);
            }

            foreach (var item in m_BucketItems)
            {
                item.BucketObject.SetActive(false);
            }

            // Items are hidden first; ForceBack then closes the shop when the transition calls
            // back.
            TransitionController.instance.TransitionTo(() => ForceBack());
        }
    }

    private void ForceBack()
    {
        gameObject.SetActive(false);
        ZSingleton<ZAudioMgr>.Instance.PlaySFX(m_audioButton);

        GameScene.instance.m_eState = GAME_STATE.IDLE;
    }

	public void NewBoughtItem(int _GetIndex){
		Debug.LogWarning("Animate Item with " + _GetIndex + "!");
		StartCoroutine(NewBoughtItemSequence(_GetIndex));
	}

	/// <summary>
	/// Timed unlock for item _GetIndex: a 0.35 s wait, one second of small case shaking, then one
	/// second of larger shaking. After that the bottle appears, the closed box turns transparent,
	/// and a particle and a scale pulse play. Buying and the back button are allowed again 1.5 s
	/// later.
	/// </summary>
	IEnumerator NewBoughtItemSequence(int _GetIndex) {
		float _ShakeTime = 0f;

		m_CanBuy = false;

		// DEACTIVATE THIS THING
		m_listText[_GetIndex].gameObject.SetActive(false);

		var _GetCaseTransform = m_objectBoxOpen[_GetIndex].transform.parent;

		yield return new WaitForSeconds(0.35f);

		ZSingleton<ZAudioMgr> .Instance.PlaySFX(m_audioUnlocking);

		_ShakeTime = 1f;
		while(_ShakeTime > 0f){
			yield return new WaitForEndOfFrame();

			// Random.Range with ints excludes the upper bound, so the tilt is a whole number from
			// -5 to 4 degrees, picked again every frame.
			_GetCaseTransform.eulerAngles = new Vector3(
				0f,
				0f,
				Random.Range(-5, 5)
				);

			// Counts down by frame time, so the loop lasts about one second at any frame rate.
			_ShakeTime = Mathf.MoveTowards(_ShakeTime, 0f, Time.deltaTime);
		}

		_ShakeTime = 1f;
		while(_ShakeTime > 0f){
			yield return new WaitForEndOfFrame();

			_GetCaseTransform.eulerAngles = new Vector3(
				0f, 
				0f, 
				Random.Range(-15, 15)
				);

			_ShakeTime = Mathf.MoveTowards(_ShakeTime, 0f, Time.deltaTime);
		}

		ZSingleton<ZAudioMgr> .Instance.StopSFX(m_audioUnlocking);

		m_objectBottles[_GetIndex].SetActive(true);

		m_objectBoxClosed[_GetIndex].GetComponent<Image>().color = Color.clear;
		// Toggles the open box rather than forcing it on, so the result depends on its state
		// before the animation.
		m_objectBoxOpen[_GetIndex].SetActive(!m_objectBoxOpen[_GetIndex].activeInHierarchy);

		_GetCaseTransform.eulerAngles = Vector3.zero;

        m_NewBoughtParticle.SetActive(true);
        // Reparenting puts the particle on the case that was just opened.
        m_NewBoughtParticle.transform.SetParent(_GetCaseTransform);
        m_NewBoughtParticle.transform.localPosition = new Vector3(0, 0, -20);

        float _SetScale = 0.2f;

        LeanTween.scale(_GetCaseTransform.gameObject, _GetCaseTransform.localScale + new Vector3(_SetScale, _SetScale, _SetScale), 0.2f)
            .setLoopCount(2)
            .setLoopPingPong()
            .setEase(LeanTweenType.easeInOutCubic);

        ZSingleton<ZAudioMgr> .Instance.PlaySFX(m_NewItemSound);

        yield return new WaitForSeconds(1.5f);
        m_NewBoughtParticle.SetActive(false);

        // reached end!
		    m_CanBuy = true;

        m_objectUnlockNow.SetActive(false);

        m_BackButton.interactable = true;

		    GameScene.instance.NewBallAvaliable = false;

		yield return null;
	}

	/// <summary>
	/// Rebuilds the shop from saved state: a bucket item unlocks when the unlocked-level total
	/// reaches its level amount, and a bottle shows as bought when its birdbought key is above 0.
	/// With isNormal false, the unlock-now panel is shown and the back button disabled until
	/// NewBoughtItemSequence re-enables it. With _SetItemsTransition, the bought bottles and
	/// unlocked buckets are hidden again and popped back in by ItemsAppear.
	/// </summary>
	public void SetupScene(bool isNormal = true, bool isUnlock = false, bool _SetItemsTransition = true) {
		
		int _GetAmount = GameScene.instance.GetTotalUnlockedLevels;

		List<int> _GetBallIndexes = new List<int>();
        List<int> _GetUnlockedBuckets = new List<int>();

        // Setup Shop Items
        for (int i = 0; i < m_BucketItems.Length; i++)
        {
            m_BucketItems[i].SetBucketItem(_GetAmount >= m_BucketItems[i].GetLevelAmount);

            if (m_BucketItems[i].isUnlocked)
            {
                _GetUnlockedBuckets.Add(i);
            }
        }

        for (int i = 0; i < m_objectBottles.Count; i++) {

			// Checking if the item is bought
			if(PlayerPrefs.GetInt("birdbought"+i) > 0){
				m_objectBottles[i].SetActive(true);
				m_objectBoxOpen[i].SetActive(true);
				m_objectBoxClosed[i].GetComponent<Image>().color = Color.clear;

				_GetBallIndexes.Add(i);
			}else{
				m_objectBottles[i].SetActive(false);
				m_objectBoxOpen[i].SetActive(false);
				m_objectBoxClosed[i].GetComponent<Image>().color = Color.white;
			}
		}

        ForceRefreshPrice();

		m_objectUnlockNow.SetActive(!isNormal);
		if (m_objectUnlockNow.activeInHierarchy)
		{
			m_BackButton.interactable = false;
		}


		GameScene.instance.m_objectReadyUnlock.SetActive(false);

        if (_SetItemsTransition)
        {
            StartCoroutine(ItemsAppear(_GetBallIndexes, _GetUnlockedBuckets));
        }
	}

    /// <summary>
    /// Hides the given items, waits 0.5 s, then shows them one every 0.03 s with a scale bump,
    /// bottles before buckets, and waits 0.5 s more before allowing buying. With 3 bottles and 2
    /// buckets that is about 0.5 + 5 × 0.03 + 0.5 = 1.15 s.
    /// </summary>
    IEnumerator ItemsAppear(List<int> _GetBallIndexes, List<int> _GetUnlockedBuckets) {

        m_CanBuy = false;
        float _SetScale = 0f;
		foreach(var _BallIndexes in _GetBallIndexes){
			m_objectBottles[_BallIndexes].SetActive(false);
		}

        foreach (var _BucketIndexes in _GetUnlockedBuckets)
        {
            m_BucketItems[_BucketIndexes].BucketObject.SetActive(false);
        }

        yield return new WaitForSeconds(0.5f);

		// Now check every item

			_SetScale = 75.5f;
		foreach(var _BallIndexes in _GetBallIndexes){
			yield return new WaitForSeconds(0.03f);

			// Only way to activate!
			m_objectBottles[_BallIndexes].SetActive(true);

			LeanTween.scale(m_objectBottles[_BallIndexes], m_objectBottles[_BallIndexes].transform.localScale + new Vector3(_SetScale, _SetScale, _SetScale), 0.2f)
				.setLoopCount(2)
				.setLoopPingPong()
				.setEase(LeanTweenType.easeInOutBounce);
		}

        // BUCKET ITEMS
        _SetScale = 35.5f;
        foreach (var _BucketIndexes in _GetUnlockedBuckets)
        {
            yield return new WaitForSeconds(0.03f);

            // Only way to activate!
            m_BucketItems[_BucketIndexes].BucketObject.SetActive(true);

            LeanTween.scale(m_BucketItems[_BucketIndexes].BucketObject, m_BucketItems[_BucketIndexes].BucketObject.transform.localScale + new Vector3(_SetScale, _SetScale, _SetScale), 0.2f)
                .setLoopCount(2)
                .setLoopPingPong()
                .setEase(LeanTweenType.easeInOutBounce);
        }


        yield return new WaitForSeconds(0.5f);

        m_CanBuy = true;

        yield return null;
    }

	/// <summary>
	/// The running counter pairs each text with the birdbought key of the same index; every
	/// unbought item shows the same current price from GameScene.
	/// </summary>
	public void ForceRefreshPrice(){
		int i = 0;

		foreach (var item in m_listText) {
			if(PlayerPrefs.GetInt("birdbought"+ i) > 0){
                item.text = "";
			}else{
				// show the current shop price
				item.text = GameScene.instance.GetCurrentShopPrice() + string.Empty;
			}

			i++;
		}
	}


	public override void OnButtonUp(ZButton button)
	{
		if (button.name == "btn_play")
		{
			ZGameMgr.instance.ShowScene("HomeScene");
		}
	}


	public override void OnButtonDown(ZButton button)
	{

	}
}
