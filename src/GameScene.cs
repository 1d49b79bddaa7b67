/*
 * Runs one gameplay scene in which the player drags and releases on screen to fling a physics ball
 * at a goal, across authored levels from m_listPlatformLevelData and, past the last one, randomly
 * placed layouts under a "more levels" overlay. Awake builds per-level cards and star targets and
 * seeds PlayerPrefs defaults, and Start loads saved progress and calls SetupLevel. After that,
 * PlayDown and PlayUp aim and launch the ball, Update draws the aim and auto-resets an idle throw,
 * and outside callers report bounces through UpdateBounces and outcomes through Score or Die,
 * which lead back to ResetRoutine or SetupLevel. Progress sits in PlayerPrefs under the current
 * mode's leaderboard saveName plus per-level tries keys, and m_LevelCards is stored as JSON from
 * SetupLevel and Score. Ads, reward buttons, coins and the shop share the timers and counters kept
 * here, while a coroutine scrolls queued messages across an LED text strip.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;
using System.Collections;
using System.Linq;
using LitJson;
using UnityEngine.Advertisements;

/// <summary>
/// Scene controller reached by other scripts through the static instance; most of its state is
/// persisted in PlayerPrefs rather than in the scene.
/// </summary>
public class GameScene : MonoBehaviour
{
	/// <summary>
	/// Assigned in Awake, so other scripts can rely on it only after this object has awoken; if two
	/// copies exist, the one that woke last wins.
	/// </summary>
	public static GameScene instance;

	[Header ("Game Variables")]
	[Space]
	public List<GameObject> m_listPlatformPrefabObjects;
	public bool m_SoundsEnabled;

	[SerializeField]
	private GameObject
		m_LevelTutorialGFX;

	[SerializeField]
	private GameObject
		m_BallBurnParticle;

	[SerializeField]
	private AudioClip
		m_BurnHissSound;

	//List of Custom Levels
	[Space]
	public List<LevelData> m_listPlatformLevelData;

	#region __NEW__ VARIABLES

	[Header ("--- New Variables START")]
	[Header ("For Editor Only")]
	[SerializeField]
	private TextAsset
		m_LevelBouncesCheck;

	public int
		m_ed_SwapLevel;

	public int
		m_ed_ToThisLevel;

	[Space]
	[SerializeField]
	private Sprite[]
		m_SkySprites;

	[SerializeField]
	private SpriteRenderer
		m_SkySpriteRenderer;

	[SerializeField]
	private GameObject
		m_BossFireParticle;

	public int
		m_ed_LevelToEdit;

	/// <summary>
	/// PlayerPrefs key holding m_LevelCards as a JSON array, written by SaveLevelCards and read
	/// back by LoadData.
	/// </summary>
	private const string m_LevelCardsPref = "LevelCards";
	public AchievementStruct[] m_AchievementIds;

	[SerializeField]
	private Text
		m_TriesHeader;

	/// <summary>
	/// Score uses it as the base of the bonus total it passes to the results screen, before adding
	/// the one-try and practice-shot extras.
	/// </summary>
	public int m_StarsAdded {
		get;
		set;
	}

	/// <summary>
	/// Throws left before the watch-video button is hidden: CallRewardButtons sets it to 5 and each
	/// PlayUp counts it down, hiding the button once it reaches 0.
	/// </summary>
	public int m_RewardsButtonToDisappear {
		get;
		set;
	}

	public int GetCurrentLevel {
		get {
			return m_currentLevel;
		}
	}

	/// <summary>
	/// Counts the cards marked Accessible; Awake makes card 0 accessible, so a fresh install
	/// reports 1.
	/// </summary>
	public int GetTotalUnlockedLevels {
		get {
			return m_LevelCards.FindAll (_IfUnlocked => _IfUnlocked.Accessible).Count;
		}
	}

	/// <summary>
	/// A level counts as three-starred when its card holds at least three star keys, whatever their
	/// values.
	/// </summary>
	public int GetLevelsWith3Stars {
		get {
			return m_LevelCards.FindAll (_Has3Stars => _Has3Stars.StarsDictionary.Count >= 3).Count;
		}
	}

	/// <summary>
	/// SharePhoto and OpenLeaderboard do nothing while this is true, so a reward offer on screen
	/// blocks those buttons.
	/// </summary>
	public bool isRewardButtonVisible {
		get {
			return m_objectWatchVideo.activeInHierarchy;
		}
	}

	[SerializeField]
	private ResultsController
		m_ResultsController;

	[Space]
	[SerializeField]
	private GameObject
		m_obj_MoreLevels;

	[SerializeField]
	private AudioClip[]
		m_SndApplause;

	[SerializeField]
	private Text
		m_BouncesText;

	/// <summary>
	/// Bounces in the current throw; UpdateBounces adds to it and zeroes it, and Score compares it
	/// to the level's LeastBounces target.
	/// </summary>
	private int
		m_CurrentBounces;

	[Space]
	[SerializeField]
	private ScrollRect
		m_ledScreenScrollRect;

	[SerializeField]
	private RectTransform
		m_ledTextRectTrans;

	[SerializeField]
	private Text
		m_ledText;

	[Space]
	[SerializeField]
	private BucketScript
		m_BucketController;

	[SerializeField]
	private ZCrowdFlash
		m_CrowdFlash;

	[SerializeField]
	private TrailRenderer
		m_BallTrailRenderer;

	[Space]
	[SerializeField]
	private GameObject
		m_Btn_NextLevel;

	[SerializeField]
	private GameObject
		m_Btn_PrevLevel;

	/// <summary>
	/// Cached in Awake from m_objectBottle; every launch, freeze and reset in this class switches
	/// its body type.
	/// </summary>
	private Rigidbody2D
		m_BallRigidBody2D;

	[SerializeField]
	private LevelSelectController
		m_LevelSelectScreen;

	[Header ("--- New Variables END")]
	#endregion


	[Space]
	public GameObject m_rootSpawnLocationLeft;
	public GameObject m_rootSpawnLocationRight;
	public List<ShopBird>  m_listShopBirds;
	public List<ShopBird>  m_listShopBalls;
	public GameObject m_objectWatchVideo;
	public GameObject m_objectParticle;
	public GameObject m_objectParticleBlood;
	public GameObject m_objectParticlePerfect;
	public GameObject m_prefabEnemy;
	public GameObject m_prefabArrow;
	public GameObject m_prefabBird;
	public GameObject m_prefabBirdBig;
	public GameObject m_prefabBall;
	public GameObject m_objectTarget;
	public GameObject m_objectTutorial;
	public GameObject m_objectTutorialTitle;
	public GameObject m_objectHowToPlay;
	public GameObject m_objectTopBar;
	public GameObject m_objectHitParticle;
	public GameObject m_objectHitBow;
	public GameObject m_objectEarned;
	public GameObject m_rootBall;
	public GameObject m_objectTextTutorial;
	public GameObject m_objectRootArrows;
	public GameObject m_objectNoInternet;
	public GameObject m_objectReadyUnlock;
	public GameObject m_objectTrumpsHairHead;
	public GameObject m_objectBottle;
	public GameObject m_objectPringles;

	public List<GameObject> m_listButtons;
	public List<LevelColors> m_listModeColor;

	public GameObject m_materialBackground;
	public Image m_imageTopBar;
	public GameObject m_materialGround;
	public GameObject m_materialGround2;
	public Image m_imageBackground;
	public GameObject m_objectFloorDieObject;
	public AudioClip m_audioShoot;
	public AudioClip m_audioDie;
	public AudioClip m_audioMiss;
	public AudioClip m_audioMiss1;
	public AudioClip m_audioMiss2;
	public AudioClip m_audioMiss3;
	public AudioClip m_audioMiss4;
	public AudioClip m_audioMiss5;
	public AudioClip m_audioSuccess;
	public AudioClip m_audioBow;
	public AudioClip m_audioButton;
	public AudioClip m_audioHeadshot;
	public AudioClip m_audioCatch;
	public AudioClip m_audioBuy;
	public AudioClip m_audioScore;
	public AudioClip m_audioCoin;
	public AudioClip m_audioThrow;

	public Color m_colorTextCorrect;
	public Color m_colorTextMiss;
	public Color m_colorTextSuccess;

	public Text m_textScore;
	public Text m_textLevel;
	public Text m_textHit;
	public Text m_textMessage;
	public Text m_textModes;
	public Text m_textTries2;
	public List<int> m_listPrices;
	public List<string> m_listModes;
	public GameObject m_objectBall;
	public GameObject m_objectBallRoot;
	public GameObject m_objectTutorialArrow;

	
	public GAME_STATE m_eState;
	private GameObject m_currentEnemy;
	public List<GameObject> m_listEnemies;

	public List<GameObject> m_listLeftObjects;
	public List<GameObject> m_listRightObjects;
	/// <summary>
	/// -999 marks "not captured yet"; SetupLevel replaces it with the first group member's x once,
	/// and the home and play slides move the groups relative to that value.
	/// </summary>
	private float m_currentLeftGroupPosition = -999.0f;
	private float m_currentRightGroupPosition = -999.0f;

	public GameObject m_objectBottleHolder;
	public List<PlatformObject> m_listPlatforms;
	private int m_countPlatforms;
	public List<Vector3> m_listPlatformStats;
	public List<Vector3> m_listPlatformStatsCity;
	public List<int> m_listPlatformStatsControlledRandom;
	public List<int> m_listPlatformStatsControlledRandomRelax;

	public GameObject m_objectSplashBackground;
	public TutorialHandAnimator m_scriptTutorialHand;

	public GameObject m_objectCoin;

	private int m_isWatchVideo;

	public List<GameObject> m_listColoredObjects;
	public List<Color> m_skinDefault;
	public List<Color> m_skinBoss;
	public List<Color> m_skinDusk;
	public List<Color> m_skinNight;
	private Vector3 m_startPosition;
	private Vector2 m_positionTouch;
	private int m_currentHighscore;
	private int m_currentLevel;
	private int m_currentScore;
	private int m_currentAds;
	private int m_currentHits;
	private int m_currentMode;
	private int m_currentBird;
	private int m_currentBucket;
	private int m_currentPurchaseCount;
	private int m_currentAttempts;
	private float m_previousPosition;
	private float m_currentIncentifiedAdsTime;
	private float m_currentDirectionTime;
	private float m_currentAdsTime;
	private bool m_isSuccess;
	//Tutorial
	public float m_tutorialTimer;
	/// <summary>
	/// Seconds of idle time with no press before the swipe hint is shown again.
	/// </summary>
	public float m_tutorialTimeAmt = 5.0f;
	public bool m_tutorialShown;
	public GameObject m_swipeTutorialObject;
	public GameObject m_pringlesTutorialObject;
	public GameObject m_ballTutorialObject;

	/// <summary>
	/// Set at launch and on every UpdateBounces call, so each bounce restarts the auto-reset
	/// countdown in Update.
	/// </summary>
	public float m_timeLastBounced;
	public bool m_ballLaunched;
	/// <summary>
	/// Seconds a launched ball may go without a bounce before Update sends it back to its start
	/// spot.
	/// </summary>
	public float m_timeToResetPosition = 3.0f;
	public ParticleSystem m_particleExplode;
	public ParticleSystem m_particleImplode;
	public Transform m_directionIndicator;
	public float m_adIncomingLEDTimer;
	public GameObject m_objectFloorObject;


	private Vector3 currentPosition;
	private Vector3 previousPosition;
	private Vector3 previousMousePosition;
	private int m_currentSpawnCount;
	private Vector2 m_initialPosition;
	private Vector2 m_finalPosition;
	public GameObject m_objectPointy;
	private bool mouseDown;
	private bool isPlayObjectDown;
	public GameObject m_objectReset;
	public LineRenderer lineRenderer;
	private int rewardedSource;
	public GameObject m_objectCamera;
	public GameObject m_objectLevelObstacles;
	private bool m_isScoreState;
	public bool NewBallAvaliable { get; set; }
	private bool isChangeModeFromButton;
	private string m_screenshotText;
	private string m_screenshotPath;
	public GameObject m_objectShop;
	public List<GameObject> m_listBirds;
	public BoxCollider2D m_bottleCollider;
	private Vector3 currentBallPosition;
	private int m_currentCoinLevel;

	public GameObject m_objectEndlessTable;
	public GameObject m_objectEndlessReverseTable;
	public GameObject m_objectFreeRangeTable;
	public GameObject m_objectTower;
	public GameObject m_objectThemeCity;
	public List<float> m_listCameraSize;
	public List<float> m_listCameraHeight;
	/// <summary>
	/// Raised by CheckAds at release; the interstitial itself is shown by the next ResetRoutine, so
	/// it never interrupts a ball in flight.
	/// </summary>
	private bool adIncoming;
	/// <summary>
	/// Counts down in Update; ShowAds sets it to 10 seconds.
	/// </summary>
	public float m_currentlyShowingAd;

	[SerializeField]
	public List<LevelCard>
		m_LevelCards = new List<LevelCard> ();

	[SerializeField]
	public List<LevelStarsCheck>
		m_ListLevelStarsCheck = new List<LevelStarsCheck>();


	/// <summary>
	/// Once this key holds 1, the level-select hint in PlayUp is never shown again; ShowLevelSelect
	/// also sets it.
	/// </summary>
	private string m_LevelTutorialPlayerPref =
		"LevelTutorialButton_Init";

	/// <summary>
	/// Releases left before a visible level-select hint is hidden; it is reset to 5 each time the
	/// hint appears.
	/// </summary>
	private int m_LevelTutorialOffIn = 5;

	/// <summary>
	/// Filled by AddLEDAnnouncement and drained one message at a time by LEDSequence, so messages
	/// play in the order they were queued.
	/// </summary>
	[SerializeField]
	public Queue<string>
		m_ledAnnouncements = new Queue<string>();

	/// <summary>
	/// Appended to every coin counter text.
	/// </summary>
	private string m_stringSuffix = string.Empty;

	/// <summary>
	/// True while the home layout is shown; PlayAfterTransition slides the side groups out only
	/// when it is true, and ShowHomeUIAfterTransition slides them back only when it is false.
	/// </summary>
	private bool m_animateIn = true;

	/// <summary>
	/// Relative file name passed to Application.CaptureScreenshot; ShareScreenshotWithText builds
	/// the full path from persistentDataPath and this name.
	/// </summary>
	public string ScreenshotName = "archereagle_screenshot.png";

	private float DEFAULT_NEAR = 7f;
	private float DEFAULT_MEDIUM = 10f;
	private float DEFAULT_HIGH = 16f;

	/// <summary>
	/// Toggles the how-to-play panel on and off; it does nothing when no panel is assigned.
	/// </summary>
	public void ShowHowTo ()
	{
		if (m_objectHowToPlay) {
			m_objectHowToPlay.SetActive (!m_objectHowToPlay.activeInHierarchy);
		}
	}

	void Awake ()
	{
		// Set first so code run later in this method and in other objects' Start can reach this
		// controller.
		instance = this;
		m_BallRigidBody2D = this.m_objectBottle.GetComponent<Rigidbody2D>();

		//Level Cards
		m_LevelCards.Clear ();
		// One card per authored level, with only the first accessible and no stars; LoadData later
		// overwrites these with saved values.
		for (int i = 0; i < m_listPlatformLevelData.Count; i++) {
			m_LevelCards.Add (new LevelCard (i == 0, new Dictionary<string, int> ()));
		}

		m_ListLevelStarsCheck.Clear ();

		// Reads the star-target table as CSV text: row 0 is a header and is skipped, and empty
		// lines are dropped by RemoveEmptyEntries.
		string[] _LevelBouncesCheck = m_LevelBouncesCheck.text.Split (new char[]{ '\n' },
			                              System.StringSplitOptions.RemoveEmptyEntries);
		for (int i = 1; i < _LevelBouncesCheck.Length; i++) {
			// Each cell goes through Convert.ToInt32, so a non-numeric cell throws a
			// FormatException and stops Awake.
			List<int> _ParsedCountsFromString =
				_LevelBouncesCheck[i].Split (new char[]{ ',' }).Select (
					_cell =>
						Convert.ToInt32 (_cell)).ToList();
			
			// The first column is dropped, and the next two values become the LevelStarsCheck for
			// that row; row i of the file ends up at list index i-1, which is level i.
			_ParsedCountsFromString.RemoveAt (0);
			m_ListLevelStarsCheck.Add(new LevelStarsCheck (_ParsedCountsFromString[0], _ParsedCountsFromString[1]));
		}

		Application.targetFrameRate = 60;

		if (!PlayerPrefs.HasKey ("Hit")) {
			PlayerPrefs.SetInt ("Hit", 0);
		}

		if (!PlayerPrefs.HasKey ("Mode")) {
			PlayerPrefs.SetInt ("Mode", 0);
		}

		// Overwrites any saved mode, so Start always reads mode 0 on launch; the HasKey check
		// above only matters for the write order.
		PlayerPrefs.SetInt ("Mode", 0);

		if (!PlayerPrefs.HasKey ("Removeads")) {
			PlayerPrefs.SetInt ("Removeads", 0);
		}

		if (!PlayerPrefs.HasKey ("currentBird")) {
			PlayerPrefs.SetInt ("currentBird", 0);
		}
		if (!PlayerPrefs.HasKey ("currentPurchaseCount")) {
			PlayerPrefs.SetInt ("currentPurchaseCount", 0);
		}
		if (!PlayerPrefs.HasKey ("attempts")) {
			PlayerPrefs.SetInt ("attempts", 0);
		}

		// Ownership flags for 20 characters, with index 0 owned by default; existing values are
		// kept, so purchases survive restarts.
		for (int i = 0; i < 20; ++i) {
			if (i == 0) {
				if (!PlayerPrefs.HasKey ("birdbought" + i)) {
					PlayerPrefs.SetInt ("birdbought" + i, 1);
				}
			} else {
				if (!PlayerPrefs.HasKey ("birdbought" + i)) {
					PlayerPrefs.SetInt ("birdbought" + i, 0);
				}
			}
		}

		// Same defaults for 10 balls: index 0 owned, the rest unowned unless already saved.
		for (int i = 0; i < 10; ++i) {
			if (i == 0) {
				if (!PlayerPrefs.HasKey ("ballbought" + i)) {
					PlayerPrefs.SetInt ("ballbought" + i, 1);
				}
			} else {
				if (!PlayerPrefs.HasKey ("ballbought" + i)) {
					PlayerPrefs.SetInt ("ballbought" + i, 0);
				}
			}
		}

		PlayerPrefs.Save ();
		// Enabling these managers here, before any Start runs, lets Start below call into ads,
		// login and audio.
		ZSingleton<ZAudioMgr>.Instance.enabled = true;
		ZSingleton<ZAdsMgr>.Instance.enabled = true;
		ZSingleton<ZIAPMgr>.Instance.enabled = true;
		ZSingleton<ZPlatformCenterMgr>.Instance.enabled = true;
		ZSingleton<ZNotificationMgr>.Instance.enabled = true;
	}

	void Start ()
	{
		m_objectReadyUnlock.SetActive (false);

		//Reset LevelTracker Gfx
		m_LevelTutorialGFX.SetActive (false);


		// Puts the ball trail at sorting order 45 so it draws over the level sprites.
		this.m_BallTrailRenderer.sortingOrder = 45;
		m_currentBucket = PlayerPrefs.GetInt ("SavedBucket", 0);

		// Each key is written only when missing, so saved progress per mode is never reset here.
		if (!PlayerPrefs.HasKey ("Level")) {
			PlayerPrefs.SetInt ("Level", 1);
		}
		if (!PlayerPrefs.HasKey ("LevelQuick")) {
			PlayerPrefs.SetInt ("LevelQuick", 1);
		}
		if (!PlayerPrefs.HasKey ("LevelPupu")) {
			PlayerPrefs.SetInt ("LevelPupu", 1);
		}
		if (!PlayerPrefs.HasKey ("LevelEndless")) {
			PlayerPrefs.SetInt ("LevelEndless", 0);
		}
		if (!PlayerPrefs.HasKey ("LevelRelax")) {
			PlayerPrefs.SetInt ("LevelRelax", 1);
		}
		if (!PlayerPrefs.HasKey ("LevelCurve")) {
			PlayerPrefs.SetInt ("LevelCurve", 1);
		}
		if (!PlayerPrefs.HasKey ("LevelImpossible")) {
			PlayerPrefs.SetInt ("LevelImpossible", 0);
		}
		if (!PlayerPrefs.HasKey ("LevelSpace")) {
			PlayerPrefs.SetInt ("LevelSpace", 1);
		}
		if (!PlayerPrefs.HasKey ("LevelCap")) {
			PlayerPrefs.SetInt ("LevelCap", 0);
		}
		if (!PlayerPrefs.HasKey ("LevelRange")) {
			PlayerPrefs.SetInt ("LevelRange", 0);
		}
		if (!PlayerPrefs.HasKey ("LevelCapLevel")) {
			PlayerPrefs.SetInt ("LevelCapLevel", 1);
		}
		if (!PlayerPrefs.HasKey ("TowerLevel")) {
			PlayerPrefs.SetInt ("TowerLevel", 0);
		}
		if (!PlayerPrefs.HasKey ("CityLevel")) {
			PlayerPrefs.SetInt ("CityLevel", 0);
		}

		// The bottom banner is requested only when the remove-ads flag is 0 or less.
		if (PlayerPrefs.GetInt ("Removeads") <= 0) {
			ZSingleton<ZAdsMgr>.Instance.ShowBanner ( BANNER_TYPE.BOTTOM_BANNER );
		}

		// Creates one attempt counter per mode name; PlayUp adds to the one for the current mode.
		for (int i = 0; i < instance.m_listModes.Count; ++i) {
			if (!PlayerPrefs.HasKey ("Attempts" + i)) {
				PlayerPrefs.SetInt ("Attempts" + i, 0);
			}
		}

		ZSingleton<ZPlatformCenterMgr>.Instance.Login ();

		// Pre-allocates 20 pooled instances of each obstacle prefab, keyed by prefab name;
		// CreateLevel spawns through the same names.
		for(int i = 0; i < m_listPlatformPrefabObjects.Count; i++)
		{
			ZSingleton<ZObjectMgr>.Instance.AddNewObject(m_listPlatformPrefabObjects[i].name, 20, string.Empty);
		}

		m_currentPurchaseCount = PlayerPrefs.GetInt ("currentPurchaseCount", 0);
		m_currentHits = PlayerPrefs.GetInt ("Hit");
		// The coin counter reads "coins/price of the next purchase", the price coming from
		// GetCurrentShopPrice.
		m_textHit.text = m_currentHits + "/" + GetCurrentShopPrice() + m_stringSuffix;
		m_currentBird = PlayerPrefs.GetInt ("currentBird");
		m_currentMode = PlayerPrefs.GetInt ("Mode");
		m_currentAttempts = PlayerPrefs.GetInt ("attempts");
		m_currentIncentifiedAdsTime = 60.0f;
		m_currentDirectionTime = 0.1f;
		// Mode numbers index ZGameMgr's leaderboard list, whose saveName is also the PlayerPrefs
		// key for that mode's level.
		m_textModes.text = ZGameMgr.instance.m_listLeaderboard [m_currentMode].name + " MODE";
		m_currentCoinLevel = 0;


		m_objectWatchVideo.SetActive (false);
		// LoadData must run before SetupLevel, because SetupLevel begins by saving m_LevelCards;
		// reversing them would overwrite the saved cards with the blank ones Awake made.
		LoadData ();
		SetupLevel ();
		// CallRewards shows an interstitial only when this is above 2 and adds 1 after each check,
		// so at least one failure passes before that route can fire.
		m_currentAds = 2;
		m_isWatchVideo = 0;

		ZSingleton<ZAdsMgr>.Instance.RequestInterstitial ();
		this.m_objectLevelObstacles.SetActive (false);

		// First interstitial gate: about 35 seconds of unpaused time must pass before CheckAds or
		// CallRewards can show an ad.
		m_currentAdsTime = 35.0f;
		// The LED ticker runs for the whole life of this object.
		StartCoroutine ("LEDSequence");

		m_eState = GAME_STATE.IDLE;
		if (m_swipeTutorialObject)
			m_swipeTutorialObject.SetActive (true);

		if (m_pringlesTutorialObject) {
			m_pringlesTutorialObject.SetActive (true);
			// The goal marker sits 9 units above the goal.
			m_pringlesTutorialObject.transform.position = new Vector3 (m_objectPringles.transform.position.x, m_objectPringles.transform.position.y + 9, m_objectPringles.transform.position.z);
		}

		AddLEDAnnouncement ("Swipe screen to shoot ball");
		m_tutorialShown = true;
		m_tutorialTimer = Time.time;
		m_ballLaunched = false;
	}

	public void PlayDown ()
	{
		// Presses are ignored while the ball is scoring or hidden after a failure, and while the
		// new-ball shop sequence runs.
		if (isBallOutOfPlay || NewBallAvaliable) {
			return;
		}

		mouseDown = true;

		// The press position in screen pixels; Update and PlayUp measure the drag from here.
		m_initialPosition = Input.mousePosition;

		m_objectTutorial.SetActive (false);
		m_objectEarned.SetActive (false);
		m_objectNoInternet.SetActive (false);
		m_objectTutorialArrow.SetActive (false);

		// Pulling the ball back to its start spot here means a press during a flight cancels that
		// throw, unless Score has already locked the ball.
		ResetRoutine ();

		m_BallRigidBody2D.isKinematic = true;
		m_BallRigidBody2D.velocity = Vector3.zero;
		m_BallRigidBody2D.angularVelocity = 0;
		
		//bottle rigidbody.
		m_BallRigidBody2D.bodyType = RigidbodyType2D.Kinematic;
		// Stops any tween still running on the reset object.
		LeanTween.cancel (this.m_objectReset);
	}

	public void PlayUp ()
	{
		// A release without a matching accepted press is ignored, as is one that arrives after the
		// ball left play.
		if (isBallOutOfPlay || !mouseDown || NewBallAvaliable) {
			return;
		}

		// While the random "more levels" layout is shown, tries are counted by
		// ShootFromMoreLevelsToCome instead.
		if (!m_obj_MoreLevels.activeInHierarchy) {
			UpdateTriesText(true);
		}

		// Each release brings the next interstitial one throw closer; CheckAds needs this counter
		// at 0 or below, and ShowAds sets it back to 10.
		m_currentAdsCounter--;

		// Hands the ball back to physics so the force below can move it.
		m_BallRigidBody2D.bodyType = RigidbodyType2D.Dynamic;

		mouseDown = false;

		m_finalPosition = Input.mousePosition;
		// Hides the reward button after its countdown of throws runs out; the CallRewardButtons
		// call right after may show a reward again and restart the countdown at 5.
		if (m_RewardsButtonToDisappear > 0) {
			m_RewardsButtonToDisappear--;
		}
		else {
			m_objectWatchVideo.SetActive (false);
			m_RewardsButtonToDisappear = 0;
		}
		CallRewardButtons ();

		// Only drags longer than 20 pixels launch. The force is the world-space drag direction
		// times pixel length times 60, so a 150-pixel drag pushes with 9000 along the swipe.
		if (Vector3.Distance (m_initialPosition, Input.mousePosition) > 20) {
			Vector3 initial = Camera.main.ScreenToWorldPoint (m_initialPosition);
			Vector3 final = Camera.main.ScreenToWorldPoint (m_finalPosition);

			this.m_objectBottle.GetComponent<WaterBottle>().Flip();
			
			Vector2 direction = (final - initial).normalized;
			this.m_objectBottle.GetComponent<Rigidbody2D>().AddForce(direction * Vector3.Distance(m_initialPosition, Input.mousePosition) * 60);

			ZSingleton<ZAudioMgr>.Instance.PlaySFX(m_audioThrow);
		}

		// A release counts as an attempt even when it was too short to launch.
		m_currentAttempts++;
		PlayerPrefs.SetInt ("attempts", m_currentAttempts);
		
		int savedAttemps = PlayerPrefs.GetInt ("Attempts" + m_currentMode);
		PlayerPrefs.SetInt ("Attempts" + m_currentMode, savedAttemps + 1);

		// A visible level-select hint stays for five more releases and is hidden on the sixth.
		if (m_LevelTutorialGFX.activeInHierarchy) {
			if (m_LevelTutorialOffIn > 0)
				m_LevelTutorialOffIn--;
			else {
				m_LevelTutorialGFX.SetActive (false);
			}
		}

		int _SavedTriesCount = PlayerPrefs.GetInt (CurrentTriesPlayerPref, 0);

		// Shows the level-select hint once ever: only in mode 0, on an authored level above 5,
		// after at least five tries at that level.
		if (m_currentMode == 0
			&& _SavedTriesCount >= 5
			&& !m_obj_MoreLevels.activeInHierarchy
			&& GetCurrentLevel > 5
			&& PlayerPrefs.GetInt (m_LevelTutorialPlayerPref, 0) < 1) {

			ZSingleton<ZAudioMgr>.Instance.PlaySFX (m_audioButton);
			m_LevelTutorialGFX.SetActive (true);
			float _SetScale = 0.125f;
			LeanTween.scale (m_LevelTutorialGFX,
				m_LevelTutorialGFX.transform.localScale +
				new Vector3 (_SetScale, _SetScale, _SetScale), 0.2f)
				.setLoopCount (2)
				.setLoopPingPong ()
				.setEase (LeanTweenType.easeInOutCubic);

			PlayerPrefs.SetInt (m_LevelTutorialPlayerPref, 1);
			m_LevelTutorialOffIn = 5;
		}

		// Starts the no-bounce timer that Update uses to reset the ball.
		m_ballLaunched = true;
		m_timeLastBounced = Time.time;

		if (m_particleImplode) {
			m_particleImplode.Stop ();
			m_particleImplode.Clear ();
		}

		m_directionIndicator.gameObject.SetActive (false);
		
		// Only marks the ad as due; the interstitial plays at the next ResetRoutine, and the LED
		// warns the player first.
		CheckAds ();
		if (adIncoming) {
			m_adIncomingLEDTimer = Time.time;
			AddLEDAnnouncement ("Incoming commercial break...");
		}
	}

	void Update ()
	{
		// While paused, nothing ticks, including the ad timers and the Escape key.
		if (ZGameMgr.instance.isPause) {
			return;
		}
		// Both ad timers count down in every state, including the menus in START.
		m_currentAdsTime -= Time.deltaTime;
		m_currentlyShowingAd -= Time.deltaTime;

		// Escape closes the topmost layer first, in order shop, level select, then gameplay back
		// to home, and quits only from the home screen with its background showing.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if (NewBallAvaliable) {
				return;
			}

			// Ignored while the shop is busy with a purchase.
			if (ShopScene.instance != null && !ShopScene.instance.m_CanBuy) {
				return;
			}

			if (m_objectShop.activeInHierarchy) {
				m_objectShop.SetActive (false);
				ZSingleton<ZAudioMgr>.Instance.PlaySFX (m_audioButton);
			}
			else if (m_LevelSelectScreen.gameObject.activeInHierarchy) {
				if(!LevelSelectController.instance.isTransitioning)
				{
					LevelSelectController.instance.SetTransition(false);
					ZSingleton<ZAudioMgr>.Instance.PlaySFX (m_audioButton);
				}
			}
			else if (!m_imageBackground.gameObject.activeInHierarchy) {
				ShowHomeUI ();
			} else {
				UnityEngine.Debug.LogError("Application Quits");
				Application.Quit ();
			}
		}

		// START is used by the home, shop and continue screens; gameplay input, tutorial and
		// auto-reset are skipped there.
		if(m_eState == GAME_STATE.START)
		{
			return;
		}
		
		m_currentIncentifiedAdsTime -= Time.deltaTime;
		if (!m_isScoreState) {

			// If a launched ball goes m_timeToResetPosition seconds without a bounce, it is sent
			// back and the goal marker is shown again.
			if(m_ballLaunched && m_timeLastBounced + m_timeToResetPosition <= Time.time)
			{
				ResetRoutine();
				if(m_pringlesTutorialObject)
				{
					m_pringlesTutorialObject.SetActive(true);
					m_pringlesTutorialObject.transform.position = new Vector3(m_objectPringles.transform.position.x, m_objectPringles.transform.position.y + 9, m_objectPringles.transform.position.z);	
				}
				m_tutorialTimer = Time.time;
			}
			else if(!m_ballLaunched)
			{
				// Aiming phase: the player is holding a press with the ball not yet launched.
				if(mouseDown)
				{
					if (m_swipeTutorialObject)
						m_swipeTutorialObject.SetActive (false);
					// On levels 1 to 5 the goal marker stays visible while aiming.
					if (m_pringlesTutorialObject && m_currentLevel > 5) {
						m_pringlesTutorialObject.SetActive (false);
					}
					m_tutorialTimer = Time.time;
					m_tutorialShown = false;
					
					// A 5-pixel dead zone keeps the aim arrow hidden for taps.
					if(Vector3.Distance (m_initialPosition, Input.mousePosition) >= 5)
					{
						this.m_directionIndicator.gameObject.SetActive (true);

						Vector2 _initialWorldPos =
							Camera.main.ScreenToWorldPoint (m_initialPosition);
						Vector2 _currentWorldPos =
							Camera.main.ScreenToWorldPoint (Input.mousePosition);

						// Vector2.Angle gives an unsigned 0 to 180 degrees from straight up, so
						// the sign is flipped for drags to the right; a positive z rotation turns
						// counter-clockwise.
						float _Angle = Vector2.Angle (Vector2.up,
							(_currentWorldPos - _initialWorldPos));

						if (_initialWorldPos.x < _currentWorldPos.x) {
							_Angle *= -1;
						}

						m_directionIndicator.eulerAngles =
							new Vector3 (0, 0, _Angle);

						// Arrow scale grows from 0.25 by 0.1 for every 250 pixels past the dead
						// zone, capped at 0.35; a 130-pixel drag gives 0.25 + 0.1 × 125/250 =
						// 0.30.
						m_directionIndicator.GetChild (0).localScale = Vector3.one * Mathf.Max (0.25f, 0.25f + Mathf.Min(0.1f, 0.1f * (Vector3.Distance (m_initialPosition, Input.mousePosition) - 5.0f) / 250.0f));
						// The green channel drops from 1 to 0 across 250 pixels, so the arrow goes
						// from yellow toward red; at 125 pixels green is 0.5.
						m_directionIndicator.GetChild (0).GetComponent<SpriteRenderer> ().color = new Color (1f, Mathf.Max(0.0f, 1.0f - (Vector3.Distance (m_initialPosition, Input.mousePosition) / 250.0f)), 0.0f);
					}
				}
				else
				{
					// After m_tutorialTimeAmt idle seconds with the hint hidden, the swipe hint,
					// the goal marker and an LED message come back.
					if(m_tutorialTimer + m_tutorialTimeAmt < Time.time && !m_tutorialShown)
					{
						if(m_swipeTutorialObject)
							m_swipeTutorialObject.SetActive(true);
						if(m_pringlesTutorialObject)
						{
							m_pringlesTutorialObject.SetActive(true);
							m_pringlesTutorialObject.transform.position = new Vector3(m_objectPringles.transform.position.x, m_objectPringles.transform.position.y + 9, m_objectPringles.transform.position.z);	
						}

						AddLEDAnnouncement ("Swipe screen to shoot ball");
						m_tutorialShown = true;
						m_tutorialTimer = Time.time;
					}
					else if(m_tutorialShown && m_tutorialTimer + 7.0f < Time.time)
					{
						AddLEDAnnouncement ("Swipe screen to shoot ball");
						Debug.Log("New announcement added");
						m_tutorialTimer = Time.time;
					}
				}
			}
		}
	}

	private void ResetRoutine ()
	{
		// During a score the ball must stay on the goal until SetupLevel runs, so resets are
		// refused.
		if(m_isScoreState)
			return;

		this.m_BallTrailRenderer.Clear();
		this.m_BallBurnParticle.SetActive(false);
		// Zeroes the bounce count and refreshes its text, which also restarts m_timeLastBounced.
		UpdateBounces(false, true);
		this.m_objectBottle.SetActive(true);
		// currentBallPosition comes from CreateLevel for authored levels or from the random
		// placement in SetupLevel.
		this.m_objectBottle.transform.position = this.currentBallPosition;
		// Static keeps the ball frozen at its spot until PlayDown makes it kinematic and PlayUp
		// makes it dynamic.
		this.m_BallRigidBody2D.bodyType = RigidbodyType2D.Static;
		WaterBottle.Instance.ForceNormalizeBall();

		m_ballLaunched = false;
		if (m_particleImplode) {
			m_particleImplode.transform.position = m_objectBottle.transform.position;
			m_particleImplode.Play ();
		}
		
		// Plays the interstitial that CheckAds marked as due at the last release.
		if(adIncoming)
		{
			ShowAds ();
		}
		m_eState = GAME_STATE.IDLE;
	}

	private void LoadData ()
	{
		// On a first run there is nothing saved, and the blank cards from Awake stay in place.
		if (!PlayerPrefs.HasKey (m_LevelCardsPref)) {
			return;
		}

		Debug.LogWarning ("Loading Data!");
		string _LoadedCards = PlayerPrefs.GetString (m_LevelCardsPref);
		Debug.LogWarning (_LoadedCards);

		// Each saved entry replaces the card at the same index, so the saved array must not be
		// longer than m_LevelCards, whose length Awake took from m_listPlatformLevelData.
		for (int i = 0; i < JsonMapper.ToObject (_LoadedCards).Count; i++) {
			JsonData _JsonLevelCard = JsonMapper.ToObject (_LoadedCards) [i];
			Dictionary<string, int> _StarsAchieved = new Dictionary<string, int> ();
			List<string> _ListStarsAchieved = new List<string> ();

			// Only the star names are kept; every restored star gets the value 1 whatever was
			// stored.
			if (_JsonLevelCard ["StarsDictionary"].Count > 0) {
				_ListStarsAchieved = new List<string> (_JsonLevelCard ["StarsDictionary"].Keys);
				foreach (string _StarObtained in _ListStarsAchieved) {
					_StarsAchieved.Add (_StarObtained, 1);
				}
			}
			// The Accessible flag is read back by converting its stored text to a boolean.
			m_LevelCards [i] = new LevelCard (
				Convert.ToBoolean (_JsonLevelCard ["Accessible"].ToString ()), _StarsAchieved);
		}
	}

	/// <summary>
	/// Plays the hit effect and sound at the given point; m_currentSpawnCount drops by one and is
	/// set back to 0 by SetupLevel and ContinueLevel.
	/// </summary>
	public void Hit(Vector3 position)
	{
		m_objectHitParticle.GetComponent <ParticleSystem> ().Clear ();
		m_objectHitParticle.transform.position = position;
		m_objectHitParticle.SetActive (true);
		m_objectHitParticle.GetComponent <ParticleSystem> ().Play ();
		ZSingleton<ZAudioMgr>.Instance.PlaySFX(m_audioCatch);
		m_currentSpawnCount -= 1;
	}

	/// <summary>
	/// Same as Hit, with the perfect-hit particles and the headshot sound.
	/// </summary>
	public void HitHeadshot (Vector3 position)
	{
		m_objectParticlePerfect.GetComponent <ParticleSystem> ().Clear ();
		m_objectParticlePerfect.transform.position = position;
		m_objectParticlePerfect.SetActive (true);
		m_objectParticlePerfect.GetComponent <ParticleSystem> ().Play ();
		ZSingleton<ZAudioMgr>.Instance.PlaySFX (m_audioHeadshot);
		m_currentSpawnCount -= 1;
	}

	void HitHeadshotRoutine ()
	{
	}

	public void Die ()
	{
		// The RESULTS guard makes one failure count once; ResetRoutine, run 1.5 seconds later,
		// puts the state back to IDLE.
		if (m_eState == GAME_STATE.RESULTS)
			return;

		ZSingleton<ZAnalytics>.Instance.SendLevelFail ("mode" + m_currentMode, m_currentLevel, m_currentScore);

		string[] _AngryWords = new string[]{ "Miss!", "Woops!", "Oh no!", "No!", "Argh!", "Nooo!", "Ow!" };
		AddLEDAnnouncement (_AngryWords [UnityEngine.Random.Range (0, _AngryWords.Length)]);
		m_currentCoinLevel = 0;

		ZSingleton<ZAudioMgr>.Instance.PlaySFX (m_audioDie);
		ZSingleton<ZAudioMgr>.Instance.PlaySFX (m_BurnHissSound);
		m_eState = GAME_STATE.RESULTS;

		// Persists the coin count so a failure never loses coins collected during the throw.
		PlayerPrefs.SetInt ("Hit", m_currentHits);
		m_textHit.text = m_currentHits + "/" + GetCurrentShopPrice() + m_stringSuffix;

		// A new best for the mode is saved and becomes the current level.
		if (m_currentScore > PlayerPrefs.GetInt (ZGameMgr.instance.m_listLeaderboard [m_currentMode].saveName)) {
			PlayerPrefs.SetInt (ZGameMgr.instance.m_listLeaderboard [m_currentMode].saveName, m_currentScore);
			PlayerPrefs.Save ();
			m_currentLevel = m_currentScore;
		}

		ZSingleton<ZAnalytics>.Instance.SendEarnCoinsEvent ("mode" + m_currentMode, m_currentLevel - m_currentScore);

		// From a failure, CallRewards either shows an interstitial or offers the reward buttons.
		CallRewards (true);
		ZCameraMgr.instance.DoShake ();
		m_BallBurnParticle.SetActive (true);
		this.m_BallBurnParticle.transform.position = this.m_BallRigidBody2D.transform.position;
		// Hiding the ball makes isBallOutOfPlay true, so presses are ignored until ResetRoutine
		// reactivates it.
		this.m_BallRigidBody2D.gameObject.SetActive(false);

		LeanTween.delayedCall (1.5f, ResetRoutine);
	}

	/// <summary>
	/// Asks the player to watch a rewarded ad to continue and pushes the rewarded-ad timer to 120
	/// seconds; the answer arrives in OnShowRewardedAdPopUpClose.
	/// </summary>
	private void ShowContinueRoutine()
	{
		ShowRewardedAdPopup ("Continue?", "Watch an ad to continue!");
		m_currentIncentifiedAdsTime = 120.0f;
	}

	private void ShowShopAvailable()
	{
		m_objectReadyUnlock.SetActive (true);
		// Pulses the "ready to unlock" badge: it grows by 0.2, shrinks back, and does this twice
		// with a cubic ease.
		LeanTween.scale (m_objectReadyUnlock, m_objectReadyUnlock.transform.localScale + new Vector3 (0.2f, 0.2f, 0.2f), 0.2f)
			.setLoopCount (2)
			.setLoopPingPong ()
			.setEase (LeanTweenType.easeInOutCubic);
		ZSingleton<ZAudioMgr>.Instance.PlaySFX (m_audioButton);
	}

	private void ShowReward()
	{
		ZRewardsMgr.instance.ShowReward();
		ZSingleton<ZAudioMgr>.Instance.PlaySFX (m_audioButton);
	}

	private void DieForce ()
	{
	}

	public int GetMode ()
	{
		return m_currentMode;
	}

	void ScoreRoutineTower ()
	{
		// Puts the ball upright 3.5 units below the endless table's spawn area and resets it.
		this.m_objectBottle.transform.localEulerAngles = Vector3.zero;
		this.m_objectBottle.transform.position = m_objectEndlessTable.GetComponent<PlatformObject> ().spawnArea.transform.position - new Vector3(0, 3.5f, 0);
		m_objectBottle.GetComponent<WaterBottle>().Reset();
	}

	/// <summary>
	/// Pins the ball in place on the goal by clearing its motion and making it static, then plays
	/// the perfect particles at its position.
	/// </summary>
	private void BallShootSuccess ()
	{
		Rigidbody2D ballRbody = this.m_objectBottle.GetComponent<Rigidbody2D>();
		ballRbody.velocity = Vector2.zero;
		ballRbody.angularVelocity = 0f;
		ballRbody.isKinematic = true;
		ballRbody.bodyType = RigidbodyType2D.Static;

		ParticleSystem _particle = m_objectParticlePerfect.GetComponent<ParticleSystem>();
		_particle.Clear();
		this.m_objectParticlePerfect.transform.position = WaterBottle.Instance.gameObject.transform.position;
		this.m_objectParticlePerfect.SetActive(true);
		_particle.Play();
	}

	public void Score (int score)
	{
		// m_isScoreState makes this run once per level; it blocks input, ResetRoutine and the
		// Update logic until SetupLevel clears it.
		if (m_isScoreState) {
			return;
		}

		// The achievement is granted when the saved level for this mode is 61 and the shot used
		// two bounces or fewer.
		if(PlayerPrefs.GetInt (ZGameMgr.instance.m_listLeaderboard [m_currentMode].saveName) == 61
			&& m_CurrentBounces <= 2) {
			ZSingleton<ZPlatformCenterMgr>.Instance.AchievementForceGive (Achievement.ShootAndScoreOffTheFire);
		}

		m_isScoreState = true;
		ZSingleton<ZAudioMgr>.Instance.PlaySFX (m_audioScore);
		// Drops any interstitial that was due, so no ad plays over the results.
		adIncoming = false;
		
		this.BallShootSuccess();
		
		// On random layouts a score neither advances the level nor shows results; the coroutine
		// counts it and loads a fresh layout.
		if (m_obj_MoreLevels.activeInHierarchy) {
			StartCoroutine ("ShootFromMoreLevelsToCome");
			return;
		} else {

			string _ResultBonus = string.Empty;
			bool _PracticeShot = false;

			// The tries count is read before it is deleted below, and it drives the bonuses, the
			// crowd reaction and the results check.
			int _SavedTriesCount = PlayerPrefs.GetInt (CurrentTriesPlayerPref, 0);

			// m_currentScore still holds the level number here, so this checks the card of the
			// level just beaten; a "Level" star already there makes the shot a replay worth 2
			// bonus.
			if(m_LevelCards[m_currentScore - 1].StarsDictionary.ContainsKey("Level"))
			{
				_ResultBonus += " Good practice shot! Here is a +2 bonus for you!";
				_PracticeShot = true;
			}

			// The one-try bonus is stored per level index, so each level can pay it once.
			bool _IsOneTryMaster = false;
			string _IsOneTryMasterPlayerPrefKey =
				string.Format("FirstAttempt_{0}", m_currentScore - 1);
			if (_SavedTriesCount == 1 && PlayerPrefs
				.GetInt (_IsOneTryMasterPlayerPrefKey, 0) < 1) {
				PlayerPrefs
					.SetInt (_IsOneTryMasterPlayerPrefKey, 1);
				_ResultBonus += " You're the master at 1 try! +10 coins!";
				_IsOneTryMaster = true;
			}
			// Clearing the key lets the next visit to this level start again at zero tries.
			PlayerPrefs.DeleteKey(CurrentTriesPlayerPref);

			
			m_CrowdFlash.gameObject.SetActive (true);
			int _ApplauseIndex = 2;

			// Fewer tries earn a bigger reaction: 50 or more tries flash 5, 25 to 49 flash 10, 5
			// to 24 flash 15 with applause 1, and under 5 flash 30 with applause 0 plus confetti;
			// only the first two tiers keep applause 2.
			if (_SavedTriesCount >= 50) {
				m_CrowdFlash.InitiateFlash (5);
			} else if (_SavedTriesCount >= 25) {
				m_CrowdFlash.InitiateFlash (10);
			} else if (_SavedTriesCount >= 5) {
				_ApplauseIndex = 1;
				m_CrowdFlash.InitiateFlash (15);
			} else {
				_ApplauseIndex = 0;
				m_objectParticle.SetActive (true);
				m_CrowdFlash.InitiateFlash (30);
			}

			ZSingleton<ZAudioMgr>.Instance.PlaySFX (m_SndApplause [_ApplauseIndex]);

			// Advances to the next level and saves it as the mode's best when it is higher, so a
			// restart resumes there.
			m_currentScore += score;
			m_currentLevel = m_currentScore;

			if (m_currentScore > PlayerPrefs.GetInt (ZGameMgr.instance.m_listLeaderboard [m_currentMode].saveName)) {
				PlayerPrefs.SetInt (ZGameMgr.instance.m_listLeaderboard [m_currentMode].saveName, m_currentScore);
				PlayerPrefs.Save ();
				m_currentLevel = m_currentScore;
			}

			// Modes 1, 2, 5, 6 and 8 label the number as a score.
			if (m_currentMode == 1 || m_currentMode == 2 || m_currentMode == 5 || m_currentMode == 6 || m_currentMode == 8) {
				m_textLevel.text = "Score";
			}

			// Index of the level just beaten: on level 4 with a score of 1, m_currentScore becomes
			// 5, so this is 3, which is level 4's row in the star table.
			int _LevelCompleteIndex = m_currentScore - 2;

			// Unlocks the next card, index m_currentScore - 1, but only while that level exists
			// among the authored ones.
			if (m_currentScore <= m_listPlatformLevelData.Count) {
				m_LevelCards [m_currentScore - 1].Accessible = true;
			}

			// There must be a star-table row for every authored level, or this index fails.
			LevelStarsCheck _StarsCheck = m_ListLevelStarsCheck [_LevelCompleteIndex];

			int _TotalStarsAdded = m_StarsAdded;

			if (_IsOneTryMaster) {
				_TotalStarsAdded += 10;
			}

			if (_PracticeShot) {
				_TotalStarsAdded += 2;
			}

			// The results screen receives two pass flags, bounces within LeastBounces and tries
			// within LeastTries, plus the bonus total and message.
			m_ResultsController.StartCoroutine (
				m_ResultsController.ShowResultsCoroutine (_LevelCompleteIndex,
					m_CurrentBounces <=
					_StarsCheck.LeastBounces,
					_SavedTriesCount <=
					_StarsCheck.LeastTries,
					_TotalStarsAdded, _ResultBonus));

			// Saves the unlocked card right away, so the unlock survives a quit on the results
			// screen.
			SaveLevelCards ();
		}
	}

	private void Success ()
	{
		// The RESULTS guard stops a second success until the next level is set up.
		if (m_eState == GAME_STATE.RESULTS) {
			return;
		}

		ZSingleton<ZAnalytics>.Instance.SendEarnCoinsEvent ("mode" + m_currentMode, m_currentLevel);
		ZSingleton<ZAnalytics>.Instance.SendLevelComplete ("mode" + m_currentMode, m_currentLevel, m_currentAttempts);

		this.m_textScore.color = m_colorTextSuccess;

		ZSingleton<ZAudioMgr>.Instance.PlaySFX(m_audioDie);

		m_objectParticle.SetActive(true);
		// Starts a chain of delayed calls: 3.5 s later SuccessRoutine, 1 s after that
		// SuccessRoutine2, and 1.5 s after that SuccessRoutine3 loads the next level.
		LeanTween.delayedCall(3.5f, SuccessRoutine);
		
		m_eState = GAME_STATE.RESULTS;
		
		m_currentAttempts++;
		PlayerPrefs.SetInt ("attempts", m_currentAttempts);

		PlayerPrefs.SetInt ("Hit", this.m_currentHits);
		this.m_textHit.text = m_currentHits + "/" + this.GetCurrentShopPrice() + m_stringSuffix;

		ZSingleton<ZAudioMgr>.Instance.PlaySFX(m_audioSuccess);
		ZSingleton<ZAnalytics>.Instance.SendCurrentCoins(m_currentHits);

		LeanTween.scale(m_objectTrumpsHairHead, Vector3.one, 0.1f);

		// In mode 1 every listed bird is sent left at 10 units per second.
		if(m_currentMode == 1)
		{
			foreach(GameObject _object in m_listBirds)
			{
				_object.GetComponent<Rigidbody2D>().velocity = new Vector2(-10, 0);
			}
		}

		if(m_currentMode == 3)
		{
			m_isSuccess = true;
		}

		m_currentAds++;

		ZSingleton<ZPlatformCenterMgr>.Instance.PostScore( PlayerPrefs.GetInt (ZGameMgr.instance.m_listLeaderboard [m_currentMode].saveName), ZGameMgr.instance.m_listLeaderboard [m_currentMode].leaderboardAndroid);
	}

	public void ShowAdPopup (string title , string message )
	{
		// Does nothing when ads are removed or no rewarded video is ready; a YES in the dialog
		// plays the video without a result callback.
		if( ZSingleton<ZAdsMgr>.Instance.removeAds > 0 )
			return;

		if( !Advertisement.IsReady ("rewardedVideo") )
			return;
	
		MobileNativeDialog dialog = new MobileNativeDialog( title , message );
		dialog.OnComplete += OnShowAdPopUpClose;
	}

	private void OnShowAdPopUpClose(MNDialogResult result) 
	{
		if (result == MNDialogResult.YES) {
			Advertisement.Show ("rewardedVideo");
		}
	}

	/// <summary>
	/// Plays a rewarded video straight away with AdCallbackhanler handling the outcome, and hides
	/// the watch-video button.
	/// </summary>
	public void ShowRewardedVideo()
	{
		ShowOptions _ShowOptions = new ShowOptions ();
		_ShowOptions.resultCallback = AdCallbackhanler;
		Advertisement.Show ( "rewardedVideo" , _ShowOptions );
		m_objectWatchVideo.SetActive (false);
		ZSingleton<ZAudioMgr>.Instance.PlaySFX(m_audioButton);
	}

	public void ShowRewardedAdPopup (string title , string message )
	{
		MobileNativeDialog dialog = new MobileNativeDialog( title , message );
		dialog.OnComplete += OnShowRewardedAdPopUpClose;
	}

	/// <summary>
	/// YES plays a rewarded video; any other answer reloads the level after 1 second.
	/// </summary>
	private void OnShowRewardedAdPopUpClose(MNDialogResult result) 
	{
		if (result == MNDialogResult.YES) {
			ShowOptions _ShowOptions = new ShowOptions ();
			_ShowOptions.resultCallback = AdCallbackhanler;
			Advertisement.Show ("rewardedVideo", _ShowOptions);
		}
		else {
			LeanTween.delayedCall (1.0f, SetupLevel);
		}
	}

	/// <summary>
	/// Only a finished video continues the run; skipped or failed videos reload the level after 1
	/// second.
	/// </summary>
	private void AdCallbackhanler (ShowResult result)
	{
		switch (result) {
			case ShowResult.Finished:
				ContinueLevel();
				break;
			case ShowResult.Skipped:
				LeanTween.delayedCall (1.0f, SetupLevel);
				break;
			case ShowResult.Failed:
				LeanTween.delayedCall (1.0f, SetupLevel);
				break;
		}
	}

	/// <summary>
	/// First step of the success chain: shows the old level number, then hands on to
	/// SuccessRoutine2 after 1 second.
	/// </summary>
	private void SuccessRoutine ()
	{
		this.m_textLevel.text = "Level";
		this.m_textScore.text = "" + this.m_currentLevel;

		LeanTween.delayedCall(1f, SuccessRoutine2);
		ZSingleton<ZAudioMgr>.Instance.PlaySFX(m_audioButton);
	
	}

	private void SuccessRoutine2 ()
	{
		// Shows the next level number ahead of time; from level 2 up a success reward may be shown
		// too.
		this.m_textScore.text = "" + (this.m_currentLevel + 1);
		LeanTween.delayedCall(1.5f, SuccessRoutine3);
		ZSingleton<ZAudioMgr>.Instance.PlaySFX(m_audioButton);
		if (m_currentLevel > 1) {
			if(ZRewardsMgr.instance.WillShowRewardSuccess ()) {
				ZRewardsMgr.instance.ShowRewardSuccess ();
			}
		}
	}

	private void SuccessRoutine3 ()
	{
		// Only here does the level number grow, and the new value is saved before SetupLevel,
		// because SetupLevel reloads the level from PlayerPrefs through RefreshMode.
		m_currentLevel++;
		ResetScore ();
		
		PlayerPrefs.SetInt (ZGameMgr.instance.m_listLeaderboard [m_currentMode].saveName, m_currentLevel);
		SetupLevel ();
		ZSingleton<ZAudioMgr>.Instance.PlaySFX(m_audioButton);
	}

	private void SpawnEnemyQuick ()
	{
		if(m_eState == GAME_STATE.RESULTS)
			return;
	}

	public int GetLevel ()
	{
		// Mode 2 reports the running score instead of the level.
		if (m_currentMode == 2) {
			return m_currentScore;
		}
		return m_currentLevel;
	}

	/// <summary>
	/// Runs once the transition finishes: it hides the top bar and popups and, on the first play
	/// from home, slides the left and right groups 450 units off screen and hides the home buttons.
	/// </summary>
	private void PlayAfterTransition()
	{
		if(m_currentMode == 1)
			{
				m_currentHighscore = m_currentLevel;
			}
			
			m_eState = GAME_STATE.IDLE;
			m_textScore.color = m_colorTextCorrect;
		
			this.m_objectTopBar.SetActive(false);
			
			this.m_objectEarned.SetActive(false);
			this.m_objectNoInternet.SetActive(false);
			
			if(m_animateIn)
			{
				foreach (GameObject _Button in m_listButtons) {
					_Button.gameObject.SetActive (false);
				}
				foreach (GameObject _object in m_listLeftObjects) {
					LeanTween.cancel(_object);
					LeanTween.moveLocal(_object, new Vector3(m_currentLeftGroupPosition - 450, _object.transform.localPosition.y, _object.transform.localPosition.z), 0.8f).setEase(LeanTweenType.easeOutQuint);
				}
				foreach (GameObject _object in m_listRightObjects) {
					LeanTween.cancel(_object);
					LeanTween.moveLocal(_object, new Vector3(m_currentRightGroupPosition + 450, _object.transform.localPosition.y, _object.transform.localPosition.z), 0.8f).setEase(LeanTweenType.easeOutQuint);
				}
				m_objectSplashBackground.SetActive (false);
				m_objectWatchVideo.SetActive (false);
				m_animateIn = false;
			}
			
			m_eState = GAME_STATE.IDLE;
			m_textScore.color = m_colorTextCorrect;
	}

	public void Play ()
	{
		ZSingleton<ZAudioMgr>.Instance.PlaySFX(m_audioButton);
		// The game starts only after the transition, through the PlayAfterTransition callback.
		TransitionController.instance.TransitionTo (PlayAfterTransition);
	}

	public void ChangeMode ()
	{
		// Steps to the next mode and wraps to 0 after the last leaderboard entry, so N modes cycle
		// 0, 1, ..., N-1, 0.
		isChangeModeFromButton = true;
			m_currentMode += 1;
			if (m_currentMode >= ZGameMgr.instance.m_listLeaderboard.Count) {
				m_currentMode = 0;
			}
		// Loads the new mode's saved level before the label and level are rebuilt; SetupLevel runs
		// RefreshMode again.
		RefreshMode();
		ZSingleton<ZAnalytics>.Instance.SendModesButton();
		m_textModes.text = ZGameMgr.instance.m_listLeaderboard [m_currentMode].name + " MODE";
		PlayerPrefs.SetInt ("Mode", m_currentMode);
		ResetModeText();
		SetupLevel();
		ZSingleton<ZAudioMgr>.Instance.PlaySFX (m_audioButton);
		isChangeModeFromButton = false;
	}

	/// <summary>
	/// Modes 1, 2, 5, 6 and 8 show "Highscore", and the rest show "LEVEL".
	/// </summary>
	void ResetModeText()
	{
		if (m_currentMode == 0) {
			m_textLevel.text = "LEVEL";
		} else if (m_currentMode == 1) {
			m_textLevel.text = "Highscore";
		} else if (m_currentMode == 2 || m_currentMode == 5 || m_currentMode == 6 || m_currentMode == 8) {
			m_textLevel.text = "Highscore";
		} else {
			m_textLevel.text = "LEVEL";
		}
	}

	public void RemoveAds ()
	{
		ZSingleton<ZIAPMgr>.Instance.PurchaseRemoveAds ();	
		ZSingleton<ZAudioMgr>.Instance.PlaySFX (m_audioButton);
		ZSingleton<ZAnalytics>.Instance.SendNoAdsButton();
	}

	public void FollowUs()
	{
		Application.OpenURL(ZGameMgr.instance.FOLLOWUS_URL_ANDROID);
		ZSingleton<ZAudioMgr>.Instance.PlaySFX(m_audioButton);
	}

	/// <summary>
	/// CaptureScreenshot with a relative name writes the file under persistentDataPath, which is
	/// why the path is built that way; the capture finishes later, so a coroutine waits for the
	/// file.
	/// </summary>
	public void ShareScreenshotWithText(string text)
	{
		m_screenshotText = text;
		m_screenshotPath = Application.persistentDataPath + "/" + ScreenshotName;
		Application.CaptureScreenshot(ScreenshotName);
		StartCoroutine ("ScreenshotWriteCheck");
	}

	/// <summary>
	/// Polls every half second until the file exists; ShareScreenshotRoutine then stops this
	/// coroutine by name.
	/// </summary>
	IEnumerator ScreenshotWriteCheck()
	{
		while (true) {
			if (System.IO.File.Exists (m_screenshotPath)) {
				ShareScreenshotRoutine();
				yield return null;
			} else {
				yield return new WaitForSeconds (.5f);
			}
		}
	}

	void ShareScreenshotRoutine()
	{
		StartCoroutine (AndroidShare (m_screenshotText, m_screenshotPath, string.Empty, ZGameMgr.instance.GAME_HASHTAG));
		StopCoroutine ("ScreenshotWriteCheck");
	}

	IEnumerator AndroidShare(string shareText, string imagePath, string url, string subject = "")
	{
		//To send image via intent

		AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
		// Each Call returns the intent itself, which is why the generic AndroidJavaObject return
		// type is used.
		AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
		intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));

		AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
		AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse", "file://" + imagePath);
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject);
		intentObject.Call<AndroidJavaObject>("setType", "image/png");
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), shareText);


		AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject chooser = intentClass.CallStatic<AndroidJavaObject>("createChooser", intentObject, subject);
		currentActivity.Call("startActivity", chooser);
		yield return null;
	}

	/// <summary>
	/// Shares nothing; the sharing path is ShareScreenshotWithText.
	/// </summary>
	public void Share(string shareText, string imagePath, string url, string subject = "")
	{

	}

	public void SharePhoto()
	{
		if (isRewardButtonVisible) {
			return;
		}

		ShareScreenshotWithText ( string.Empty);
		ZSingleton<ZAnalytics>.Instance.SendShareButton();
	}

	public void OpenLeaderboard()
	{
		if (isRewardButtonVisible) {
			return;
		}
		ZSingleton<ZPlatformCenterMgr>.Instance.ShowLeaderboardUI("YOUR_LEADERBOARD_ID");
	}


	public void LikeUs()
	{
		Application.OpenURL(ZGameMgr.instance.LIKEUS_URL_ANDROID);
		ZSingleton<ZAudioMgr>.Instance.PlaySFX(m_audioButton);
	}

	/// <summary>
	/// Refused while the new-ball sequence runs, because that sequence opens the shop itself.
	/// </summary>
	public void ShowShop()
	{
		if (NewBallAvaliable) {
			return;
		}

		TransitionController.instance.TransitionTo (ForceShowShop);
	}

	/// <summary>
	/// Runs after the transition; setting START stops gameplay updates under the shop, and clearing
	/// mouseDown drops any press still held.
	/// </summary>
	void ForceShowShop(){
		m_objectShop.SetActive(true);
		ShopScene.instance.SetupScene(true, false, true);
		ZSingleton<ZAudioMgr>.Instance.PlaySFX(m_audioButton);
		ZSingleton<ZAnalytics>.Instance.SendShopButton();
		m_eState = GAME_STATE.START;
		mouseDown = false;
	}

	public void RateUs()
	{
		Application.OpenURL(ZGameMgr.instance.RATEUS_URL_ANDROID);
		ZSingleton<ZAnalytics>.Instance.SendRateUsButton();
	}

	public void BuyCoins()
	{
		ZSingleton<ZIAPMgr>.Instance.PurchaseCoins();
		ZSingleton<ZAudioMgr>.Instance.PlaySFX(m_audioButton);
	}

	public void Resume ()
	{
		ZGameMgr.instance.Resume();
		ZSingleton<ZAudioMgr>.Instance.PlaySFX(m_audioButton);
	}

	/// <summary>
	/// index is the number of coins to add; the total is saved at once, and unless bypassed it may
	/// start the new-ball offer.
	/// </summary>
	public void AddCoins (int index, bool playSound = false, bool _bypassCheck = false, bool _ToAnimate = false)
	{
		m_currentHits += index;
		PlayerPrefs.SetInt ("Hit", m_currentHits);
		this.m_textHit.text = m_currentHits + "/" + this.GetCurrentShopPrice() + m_stringSuffix;
		
		if(_ToAnimate)
		{
			LeanTween.scale (m_textHit.gameObject, m_textHit.transform.localScale + new Vector3 (0.2f, 0.2f, 0.2f), 0.2f)
				.setLoopCount (2)
				.setLoopPingPong ()
				.setEase (LeanTweenType.easeInOutCubic);
		}

		if (playSound) {
			ZSingleton<ZAudioMgr>.Instance.PlaySFX(m_audioCoin);
		}

		if (!NewBallAvaliable && !_bypassCheck) {
			CheckIfCanBuyNewBall();
		}

	}

	/// <summary>
	/// Starts the offer only when the coins cover the next price and at least one character remains
	/// to buy; with 5 characters it can fire while the purchase count is 0 to 3.
	/// </summary>
	public void CheckIfCanBuyNewBall()
	{
		if (m_currentHits >= GetCurrentShopPrice () && 
			m_currentPurchaseCount < m_listShopBirds.Count - 1) {
			StartCoroutine ("NewBallAvailableSequence");
		}
	}

	/// <summary>
	/// The flag goes up first so input, Escape, the shop and level select all refuse while the
	/// 2.3-second badge plays before the shop opens.
	/// </summary>
	IEnumerator NewBallAvailableSequence()
	{
		NewBallAvaliable = true;
		ShowShopAvailable ();
		yield return new WaitForSeconds (2.3f);
		TransitionController.instance.TransitionTo (NewBallAvailable_ShowShop);
		yield return null;
	}

	void NewBallAvailable_ShowShop()
	{
		m_objectShop.SetActive(true);
		ShopScene.instance.SetupScene(false, false, true);
	}

	/// <summary>
	/// Shows the shop button, then pulses the unlock badge 1 second later.
	/// </summary>
	private void AddCoinRoutine()
	{
		ZRewardsMgr.instance.ShowShopButton (true);
		LeanTween.delayedCall (1.0f, ShowShopAvailable);
	}

	public void RestoreAds()
	{
		ZSingleton<ZIAPMgr>.Instance.RestorePurchases ();	
		ZSingleton<ZAudioMgr>.Instance.PlaySFX (m_audioButton);
		ZSingleton<ZAnalytics>.Instance.SendRestoreIAPButton();
	}

	public void MoreGames()
	{
		Application.OpenURL (ZGameMgr.instance.MOREGAMES_URL_ANDROID);
		ZSingleton<ZAudioMgr>.Instance.PlaySFX (m_audioButton);
		ZSingleton<ZAnalytics>.Instance.SendMoreGamesButton ();
	}

	private void SpawnViaMode ()
	{
		switch (this.m_currentMode) {
			case 0:
			{
				break;
			}
			case 1:
			{
				break;
			}
			case 2:
			{
				break;
			}
				
		}
	}

	/// <summary>
	/// Selection is refused while the shop is mid-purchase or during the new-ball offer; the chosen
	/// bucket is applied and saved.
	/// </summary>
	public void UseBucket(int _GetIndex)
	{
		if (!ShopScene.instance.m_CanBuy) {

			return;
		}

		if (NewBallAvaliable)
			return;

		m_currentBucket = _GetIndex;

		this.m_objectShop.SetActive(false);
		SetupBucket();
		PlayerPrefs.SetInt("SavedBucket", m_currentBucket);
		ZSingleton<ZAudioMgr>.Instance.PlaySFX(m_audioButton);
	}

	/// <summary>
	/// An owned character is selected and saved; an unowned one goes to BuyBird, which checks the
	/// price itself. The state returns to IDLE either way.
	/// </summary>
	public void UseBird(int count)
	{
		if (!ShopScene.instance.m_CanBuy) {

			return;
		}

		if (PlayerPrefs.GetInt("birdbought"+ count) > 0)
		{
			if (NewBallAvaliable) {
				return;
			}
			m_currentBird = count;
			this.m_objectShop.SetActive(false);
			SetupBird();
			PlayerPrefs.SetInt("currentBird", m_currentBird);
			ZSingleton<ZAudioMgr>.Instance.PlaySFX(m_audioButton);
			ZSingleton<ZAnalytics>.Instance.SendUseChar (count);		

		}
		else
		{
			BuyBird(count);
			ZSingleton<ZAudioMgr>.Instance.PlaySFX(m_audioBuy);
		}	

		m_eState = GAME_STATE.IDLE;
	}

	/// <summary>
	/// Shows only the image whose list position matches m_currentBird, then matches the trail
	/// colours to it.
	/// </summary>
	private void SetupBird()
	{
		int i = 0;
		foreach(ShopBird _bird in m_listShopBirds)
		{
			if(i == m_currentBird)
			{
				_bird.objectImage.SetActive(true);
			}
			else
			{
				_bird.objectImage.SetActive(false);
			}
			i++;
		}
		SetTrailRendererColor ();
	}

	/// <summary>
	/// Prices rise with each purchase: the price is m_listPrices at the number of characters bought
	/// so far, so after two purchases the third entry applies.
	/// </summary>
	public int GetCurrentShopPrice()
	{
		return m_listPrices[m_currentPurchaseCount];
	}

	public void BuyBird(int count)
	{
		// Buys only when the coins cover the current price and the character is unowned.
		if (m_currentHits >= m_listPrices[m_currentPurchaseCount] && PlayerPrefs.GetInt("birdbought" + count) == 0 )
		{
			Debug.LogWarning("Buy Bird! Index: " + count);
			ShopScene.instance.NewBoughtItem(count);
			m_currentHits = m_currentHits - m_listPrices[m_currentPurchaseCount];

			PlayerPrefs.SetInt("Hit", m_currentHits);
			PlayerPrefs.SetInt("birdbought" + count, 1);
			ZSingleton<ZAnalytics>.Instance.SendSpendShopItemEvent ("birdbought" + count, m_listPrices [m_currentPurchaseCount]);

			ZSingleton<ZAnalytics>.Instance.SendCharComplete ("char", m_currentPurchaseCount);
			// Raising the purchase count moves every later price, and the coin text below, on to
			// the next list entry.
			m_currentPurchaseCount++;

			PlayerPrefs.SetInt("currentPurchaseCount", m_currentPurchaseCount);
			PlayerPrefs.Save();

			this.m_textHit.text = m_currentHits + "/" + this.GetCurrentShopPrice() + m_stringSuffix;
			ShopScene.instance.ForceRefreshPrice();
		}
	}

	public void BuyBall(int count)
	{
		// Balls cost a flat 250 coins and do not advance the purchase count.
		if (m_currentHits >= 250 && PlayerPrefs.GetInt("ballbought" + count) == 0 )
		{
			m_currentHits = m_currentHits - 250;

			PlayerPrefs.SetInt("Hit", m_currentHits);
			PlayerPrefs.SetInt("ballbought" + count, 1);
			ZSingleton<ZAnalytics>.Instance.SendSpendShopItemEvent ("ballbought" + count, m_listPrices [m_currentPurchaseCount]);

			ZSingleton<ZAnalytics>.Instance.SendCharComplete ("ball", m_currentPurchaseCount);
			this.m_textHit.text = m_currentHits + "/" + this.GetCurrentShopPrice() + m_stringSuffix;
			ShopScene.instance.SetupScene(true, false, true);
		}

		ZSingleton<ZAudioMgr>.Instance.PlaySFX(m_audioButton);
	}

	private void RefreshMode ()
	{
		// Reloads the current level from the mode's saved value and resets the score to match, so
		// any unsaved change to m_currentLevel is lost.
		m_currentLevel = PlayerPrefs.GetInt (ZGameMgr.instance.m_listLeaderboard [m_currentMode].saveName);
		ResetScore();
	}

	public void SetupBucket ()
	{
		// Switches to the bucket whose index equals m_currentBucket; an index outside the bucket
		// list changes nothing.
		for (int i = 0; i < m_BucketController.GetBuckets.Length; i++) {
			if (i == m_currentBucket) {
				m_BucketController.ChangeBucket (i);
			}
		}
	}

	public void SetupLevel ()
	{
		// Saves the cards before rebuilding, so progress held in memory is persisted on every
		// level load.
		SaveLevelCards ();

		LevelCheckForAchievements ();
		m_BallBurnParticle.SetActive (false);

		this.m_BallTrailRenderer.Clear ();
		WaterBottle.Instance.ForceNormalizeBall ();

		bool _ResetHideBall = false;

		// Returns every pooled obstacle before CreateLevel spawns the new layout.
		ZSingleton<ZObjectMgr>.Instance.ResetAll ();
		// The level comes from PlayerPrefs here, so callers that change levels must save the new
		// value before calling, as ForceInitLevel and SuccessRoutine3 do.
		RefreshMode ();
		ResetModeText ();
		SetupBird ();
		SetupBucket ();

		m_BallRigidBody2D.gameObject.SetActive (true);

		m_CrowdFlash.gameObject.SetActive (false);
		m_textScore.color = m_colorTextSuccess;
		m_textHit.gameObject.SetActive (true);
		m_objectParticle.SetActive (false);
		// Clearing the score state unlocks input and resets.
		m_isScoreState = false;

		ZSingleton<ZAudioMgr>.Instance.PlaySFX(m_audioButton);
		
		m_currentSpawnCount = 0;
		if (m_currentMode == 3) {
			m_isSuccess = false;
		}

		// Captures the resting x of each side group once, on the first setup.
		if (m_currentLeftGroupPosition == -999.0f) {
			m_currentLeftGroupPosition = m_listLeftObjects [0].transform.localPosition.x;
		}
		if (m_currentRightGroupPosition == -999.0f) {
			m_currentRightGroupPosition = m_listRightObjects [0].transform.localPosition.x;
		}
		
		ZSingleton<ZAnalytics>.Instance.SendLevelStart("mode" + m_currentMode, m_currentLevel, m_currentAttempts);
		
		// Levels 1 to Count use authored data at index level-1; any higher level builds a random
		// layout under the "more levels" overlay. With 60 authored levels, level 61 is the first
		// random one.
		if (m_currentLevel < m_listPlatformLevelData.Count + 1) {
			m_objectPringles.SetActive(true);
			m_obj_MoreLevels.SetActive(false);

			CreateLevel (m_listPlatformLevelData [m_currentLevel - 1]);
		} else {
			m_objectPringles.SetActive(true);
			m_obj_MoreLevels.SetActive(true);
			// The goal gets a random spot with x in -1.3 to 33.1 and y in 6.1 to 46.1.
			Vector3 _pringlesPos = new Vector3(UnityEngine.Random.Range(-1.3f, 33.1f), UnityEngine.Random.Range(6.1f, 46.1f), 50.0f);
			m_objectPringles.transform.position = _pringlesPos;
			m_pringlesTutorialObject.transform.position = new Vector3(m_objectPringles.transform.position.x, m_objectPringles.transform.position.y + 9, m_objectPringles.transform.position.z);

			// A goal right of x = 15.9 counts as on the right, and the ball is then placed to its
			// left.
			bool _isPringlesOnRight = (_pringlesPos.x > 15.9f);

			currentBallPosition = m_objectPringles.transform.position;

			// The ball starts at least 4.5 units from the goal toward the open side, plus up to 50
			// more, then x is clamped to -2.2 to 33.8. A goal at x = 20 gives a ball x between
			// 15.5 and -34.5, clamped to at least -2.2.
			Vector2 _minOffset = new Vector2(4.5f, 0.0f);

			//Make this randomized in order to make each level more challenging
			currentBallPosition.x = currentBallPosition.x + ((_isPringlesOnRight) ? -_minOffset.x : _minOffset.x);
			currentBallPosition.x = currentBallPosition.x + ((_isPringlesOnRight) ? -UnityEngine.Random.Range(0.0f, 50.0f) : UnityEngine.Random.Range(0.0f, 50.0f));
			currentBallPosition.y = UnityEngine.Random.Range(2.0f, 55.9f);

			currentBallPosition.x = Mathf.Clamp (currentBallPosition.x, -2.2f, 33.8f);

			m_objectBottle.transform.position = currentBallPosition;
			// Marks the random layout so the tutorial hand is not moved to the ball below.
			_ResetHideBall = true;
		}

		// Freezes the ball at its new spot until the next press.
		m_BallRigidBody2D.isKinematic = true;
		m_BallRigidBody2D.velocity = Vector3.zero;
		m_BallRigidBody2D.angularVelocity = 0;

		//bottle rigidbody.
		m_BallRigidBody2D.bodyType = RigidbodyType2D.Static;

		WaterBottle.Instance.isFlipped = 0;
		PlayerPrefs.Save ();

		// Refreshes the tries and bounce texts without counting a try, and zeroes the bounces.
		UpdateTriesText(false);
		UpdateBounces(false, true);
		if (!_ResetHideBall) {
			//Reset tutorial position
			Vector3 _posi = m_objectBottle.transform.localPosition;
			// The tutorial hand is put at the ball's local position, 20 units closer on z.
			_posi.z -= 20.0f;
			m_objectTutorial.transform.localPosition = _posi;
		}

		// The tutorial counts as done once level 3 is loaded.
		if (!PlayerPrefs.HasKey ("TutorialDone")) {
			if (m_currentLevel < 4) {
				if (m_currentLevel == 3) {
					PlayerPrefs.SetInt ("TutorialDone", 1);
				}
			}
		}

		// The previous button appears from level 2 up, and the next button only when the following
		// card is unlocked.
		this.m_Btn_PrevLevel.SetActive (
			(m_currentScore > 1));
		if (GetTotalUnlockedLevels < m_LevelCards.Count + 1) {
			if (m_currentScore < m_LevelCards.Count) {
				m_Btn_NextLevel.SetActive (m_LevelCards [m_currentScore].Accessible);
			} else {
				m_Btn_NextLevel.SetActive (false);
			}
		} else {
			m_Btn_NextLevel.SetActive (false);
		}
		
		m_ResultsController.RefreshStarsUI (m_currentScore - 1);

		//Set levels background colors
		char[] _stringtoChar = m_currentLevel.ToString().ToCharArray();
		// Levels ending in 8, 9 or 0 are boss levels, for example 18, 29 and 30. Otherwise
		// multiples of 5 get night colours and multiples of 3 get dusk, in that order, so 15 is
		// night and 21 is dusk.
		int _lastNumber = int.Parse(_stringtoChar.Last().ToString());
		bool _isBossLevel = (_lastNumber == 8 || _lastNumber == 9 || _lastNumber == 0);

		m_SkySpriteRenderer.sprite = m_SkySprites[(_isBossLevel) ? 1 : 0];
		m_BossFireParticle.SetActive(_isBossLevel);
		if (_isBossLevel) {
			// Each palette needs at least four colours: object 0 takes colour 1, objects 1 and 2
			// take colour 2, object 3 takes colour 3 and object 4 takes colour 0.
			m_listColoredObjects[0].GetComponent<SpriteRenderer>().color = m_skinBoss[1];
			m_listColoredObjects[1].GetComponent<SpriteRenderer>().color = m_skinBoss[2];
			m_listColoredObjects[2].GetComponent<SpriteRenderer>().color = m_skinBoss[2];
			m_listColoredObjects[3].GetComponent<SpriteRenderer>().color = m_skinBoss[3];
			m_listColoredObjects[4].GetComponent<SpriteRenderer>().color = m_skinBoss[0];
		} else if (m_currentLevel % 5 == 0) {
			m_listColoredObjects[0].GetComponent<SpriteRenderer>().color = m_skinNight[1];
			m_listColoredObjects[1].GetComponent<SpriteRenderer>().color = m_skinNight[2];
			m_listColoredObjects[2].GetComponent<SpriteRenderer>().color = m_skinNight[2];
			m_listColoredObjects[3].GetComponent<SpriteRenderer>().color = m_skinNight[3];
			m_listColoredObjects[4].GetComponent<SpriteRenderer>().color = m_skinNight[0];
		} else if (m_currentLevel % 3 == 0) {
			m_listColoredObjects[0].GetComponent<SpriteRenderer>().color = m_skinDusk[1];
			m_listColoredObjects[1].GetComponent<SpriteRenderer>().color = m_skinDusk[2];
			m_listColoredObjects[2].GetComponent<SpriteRenderer>().color = m_skinDusk[2];
			m_listColoredObjects[3].GetComponent<SpriteRenderer>().color = m_skinDusk[3];
			m_listColoredObjects[4].GetComponent<SpriteRenderer>().color = m_skinDusk[0];
		} else {
			m_listColoredObjects[0].GetComponent<SpriteRenderer>().color = m_skinDefault[1];
			m_listColoredObjects[1].GetComponent<SpriteRenderer>().color = m_skinDefault[2];
			m_listColoredObjects[2].GetComponent<SpriteRenderer>().color = m_skinDefault[2];
			m_listColoredObjects[3].GetComponent<SpriteRenderer>().color = m_skinDefault[3];
			m_listColoredObjects[4].GetComponent<SpriteRenderer>().color = m_skinDefault[0];
		}

		//Upload and set Leadearboard for specific mode
		string _leaderboardId = ZGameMgr.instance.m_listLeaderboard [m_currentMode].leaderboardAndroid;
		
		// Posts the mode's saved level to its leaderboard on every level load.
		ZSingleton<ZPlatformCenterMgr>.Instance.PostScore( PlayerPrefs.GetInt (ZGameMgr.instance.m_listLeaderboard [m_currentMode].saveName), _leaderboardId);
			
		SetTrailRendererColor ();
		
		m_eState = GAME_STATE.IDLE;
		m_ballLaunched = false;
	}

	private void SetTrailRendererColor()
	{
		// The trail starts in the character's colour and ends at 0.75 alpha. Color is a struct, so
		// the alpha change touches only the local copy, and the particles get the 0.75-alpha
		// version.
		Color _TrailRendererColor = m_listShopBirds [m_currentBird].m_TrailColor;
		this.m_BallTrailRenderer.startColor = _TrailRendererColor;
		_TrailRendererColor.a = 0.75f;
		this.m_BallTrailRenderer.endColor = _TrailRendererColor;
		m_particleExplode.startColor = _TrailRendererColor;
		m_particleImplode.startColor = _TrailRendererColor;
	}

	void CreateLevel (LevelData data)
	{
		int index = 0;
		foreach (Vector3 _pos in data.obstacleDataPosition) {
			// Each position's z field holds the prefab index, not depth: z = 3.0 spawns prefab 3,
			// and every obstacle is then placed at depth 50.
			Vector3 _nPos = new Vector3 (_pos.x, _pos.y, 50);
			
			GameObject _obstacle = ZSingleton<ZObjectMgr>.Instance.Spawn3D(m_listPlatformPrefabObjects[Mathf.FloorToInt(_pos.z)].name, _nPos);
			// Rotations, when given, line up with positions by index; without them, prefab 3 is
			// turned 90 degrees and the others stay upright.
			if (data.obstacleDataRotation.Count > 0) {
				_obstacle.transform.localEulerAngles
					= new Vector3 (0, 0, data.obstacleDataRotation [index]);
			} else {
				if (data.obstacleDataPosition[index].z == 3) {
					_obstacle.transform.localEulerAngles = new Vector3 (0, 0, 90);
				} else {
					_obstacle.transform.localEulerAngles = Vector3.zero;
				}
			}

			// Motion values also line up by index, and only obstacles with a TrickyObstacle
			// component use them.
			if (data.movingSinewaveValues.Count > 0) {

				if (_obstacle.GetComponent <TrickyObstacle> () != null) {
					TrickyObstacle _script = _obstacle.GetComponent <TrickyObstacle> ();
					switch (_script.ObstacleType) {
					case ObstacleType.Teleporter:
						// A teleporter takes the whole vector as its target spot; other tricky
						// obstacles read x as amplitude, y as magnitude and z = 1 as vertical
						// motion.
						_script.TeleportSetPos =
							data.movingSinewaveValues [index];
						break;
					default:
						_script.GetAmplitude = data.movingSinewaveValues [index].x;
						_script.GetMagnitude = data.movingSinewaveValues [index].y;
						_script.isUpDown = data.movingSinewaveValues [index].z == 1;
						break;
					}
				}
			}
			index++;
		}
		
		// The ball's start spot is remembered so ResetRoutine can return it there after each
		// throw.
		m_objectBottle.transform.position = data.ballPosition;
		currentBallPosition = data.ballPosition;
		
		m_objectPringles.transform.position = data.pringlePosition;
		m_pringlesTutorialObject.transform.position = new Vector3(m_objectPringles.transform.position.x, m_objectPringles.transform.position.y + 9, m_objectPringles.transform.position.z);
	}

	public void ShowHomeUI()
	{
		// Refused during the new-ball offer; otherwise home is shown after the transition.
		if (NewBallAvaliable) {
			return;
		}
		TransitionController.instance.TransitionTo (ShowHomeUIAfterTransition);
	}

	void ShowHomeUIAfterTransition()
	{
		// Rebuilds the level under the home screen, shows the buttons and top bar, and slides the
		// side groups back to their captured positions only if they were slid out.
		SetupLevel ();
		foreach (GameObject _Button in m_listButtons) {
			_Button.gameObject.SetActive (true);
		}
		m_objectTopBar.SetActive (true);

		if(!m_animateIn) {

			foreach (GameObject _Button in m_listButtons) {
				_Button.gameObject.SetActive (true);
			}
			foreach (GameObject _object in m_listLeftObjects) {
				LeanTween.moveLocal(_object, new Vector3(m_currentLeftGroupPosition, _object.transform.localPosition.y, _object.transform.localPosition.z), 0.8f).setEase(LeanTweenType.easeOutQuint);
			}
			foreach (GameObject _object in m_listRightObjects) {
				LeanTween.moveLocal(_object, new Vector3(m_currentRightGroupPosition, _object.transform.localPosition.y, _object.transform.localPosition.z), 0.8f).setEase(LeanTweenType.easeOutQuint);
			}
			m_objectSplashBackground.SetActive (true);
			m_animateIn = true;
		} 

		// START keeps Update from running gameplay behind the home screen.
		m_eState = GAME_STATE.START;
	}

	/// <summary>
	/// Resumes after a finished rewarded video: clears spawned objects, shows "Continue" with the
	/// current score, and waits in START like the home screen.
	/// </summary>
	private void ContinueLevel()
	{
		ZSingleton<ZObjectMgr>.Instance.ResetAll();

		m_listButtons[0].SetActive(true);
		
		m_currentSpawnCount = 0;
		m_textLevel.text = "Continue";
		m_textScore.text = "" + m_currentScore;
		m_textLevel.color = m_colorTextSuccess;
		m_textScore.color = m_colorTextSuccess;
		m_textHit.gameObject.SetActive(true);
		m_objectParticle.SetActive (false);
		
		m_objectTarget.SetActive(false);
		m_objectTutorial.SetActive(true);
		ZSingleton<ZAudioMgr>.Instance.PlaySFX(m_audioButton);

		ZSingleton<ZAnalytics>.Instance.SendSkipComplete ();
		m_animateIn = true;
		m_eState = GAME_STATE.START;
	}

	/// <summary>
	/// Makes the score equal the level, which is what Score later adds to.
	/// </summary>
	private void ResetScore ()
	{
		m_textLevel.text = "Level";
		m_currentScore = m_currentLevel;
		m_textScore.text = m_currentScore.ToString();
	}

	public void AddLEDAnnouncement (string _WhatToSay)
	{
		m_ledAnnouncements.Enqueue (_WhatToSay);
	}

	/// <summary>
	/// Scrolls the LED text left at 125 units per second until it is fully off the left edge at
	/// -(width + 5). A queued message then starts at x = 320; a 200-wide text travels 525 units,
	/// about 4.2 seconds.
	/// </summary>
	IEnumerator LEDSequence ()
	{
		m_ledText.text = string.Empty;
		float _xMaxPos = 0.0f;

		Debug.LogWarning ("LED Sequence Init!");

		m_ledTextRectTrans.anchoredPosition =
			new Vector2 (0.0f, m_ledTextRectTrans.anchoredPosition.y);

		while (true) {
			yield return new WaitForEndOfFrame ();

			_xMaxPos = -(m_ledTextRectTrans.sizeDelta.x + 5.0f);

			m_ledTextRectTrans.anchoredPosition =
				new Vector2 (Mathf.MoveTowards (
				m_ledTextRectTrans.anchoredPosition.x,
				_xMaxPos, Time.deltaTime * 125.0f),
					m_ledTextRectTrans.anchoredPosition.y);

			// MoveTowards lands exactly on the target, so the equality test holds; with an empty
			// queue the strip waits off screen.
			if (m_ledTextRectTrans.anchoredPosition.x == _xMaxPos
			    && m_ledAnnouncements.Count > 0) {
				m_ledText.text = m_ledAnnouncements.Dequeue ().ToUpper ();
				m_ledTextRectTrans.anchoredPosition =
					new Vector2 (320.0f, m_ledTextRectTrans.anchoredPosition.y);
			}
		}
	}

	/// <summary>
	/// An ad is due only past level 3, after the ad timer runs out, after the throw counter reaches
	/// 0, and when an interstitial is loaded; otherwise any due ad is cancelled.
	/// </summary>
	bool CheckAds()
	{
		if (m_currentLevel > 3
		    && m_currentAdsTime <= 0.0f
			&& m_currentAdsCounter <= 0
		    && ZSingleton<ZAdsMgr>.Instance.IsInterstitialAvailable ()) {
			adIncoming = true;
			return true;
		}
		adIncoming = false;
		return false;
	}

	//Resets the time before an ad will appear
	public void ResetAds()
	{
		m_currentAdsTime = 60.0f;
	}

	void ShowAds()
	{
		// After an interstitial, the next one needs 120 seconds and 10 more releases.
		ZSingleton<ZAdsMgr>.Instance.ShowInsterstitial ();
		m_currentAds = 0;
		m_currentAdsTime = 120.0f;
		m_currentAdsCounter = 10;
		adIncoming = false;//To prevent early calling

		m_currentlyShowingAd = 10.0f;
	}

	/// <summary>
	/// Releases left before CheckAds may mark an ad as due; it starts at 10.
	/// </summary>
	private int m_currentAdsCounter = 10;

	void CallRewards(bool _isFromDie = false)
	{
		// A separate interstitial route that needs more than 2 calls since the last one, skips the
		// throw counter, and rearms the timer at 75 seconds; the call count grows by one each time
		// either way.
		if (m_currentLevel > 3 && 
			m_currentAds > 2 &&
			m_currentAdsTime <= 0.0f
			&& ZSingleton<ZAdsMgr>.Instance.IsInterstitialAvailable()) {
				ZSingleton<ZAdsMgr>.Instance.ShowInsterstitial ();
				m_currentAds = 0;
				m_currentAdsTime = 75.0f;
		}
		else
			if (_isFromDie) {
				CallRewardButtons ();
			}
		m_currentAds++;
	}

	private void CallRewardButtons()
	{
		// From level 3 up, a success reward is offered before a plain reward, and either one keeps
		// the watch-video button for 5 releases.
		if(m_currentLevel > 2 && ZRewardsMgr.instance.WillShowRewardSuccess ()) {
			ZRewardsMgr.instance.ShowRewardSuccess ();
			m_RewardsButtonToDisappear = 5;
		} else if (m_currentLevel > 2 && ZRewardsMgr.instance.WillShowReward ()) {
			LeanTween.delayedCall (1.5f, ShowReward);
			m_RewardsButtonToDisappear = 5;
		}
	}

	public void ForceInitLevel (bool _isNext)
	{
		// Level stepping is refused while scoring or while the ball is hidden after a failure.
		if (m_isScoreState || !m_objectBottle.activeInHierarchy) {
			return;
		}

		if (_isNext) {
			// Next is allowed up to one level past the authored ones, into the random layouts;
			// previous stops at level 1.
			if (m_currentLevel < m_listPlatformLevelData.Count + 1) {
				m_currentLevel++;
			} else {
				return;
			}
		} else {
			if (m_currentLevel > 1) {
				m_currentLevel--;
			} else {
				return;
			}
		}

		// The new level is saved first, because SetupLevel reloads it from PlayerPrefs.
		PlayerPrefs.SetInt (ZGameMgr.instance.m_listLeaderboard [m_currentMode].saveName, m_currentLevel);
		SetupLevel ();
	}

	public void ForceInitLevelAt (int _WhichLevel)
	{
		// Picking a level from the home screen starts play first.
		if (m_imageBackground.gameObject.activeInHierarchy) {
			Play ();
		}

		m_currentLevel = _WhichLevel;
		
		// Jumps straight to the level with no unlock check, saving it for SetupLevel to read.
		PlayerPrefs.SetInt (ZGameMgr.instance.m_listLeaderboard [m_currentMode].saveName, m_currentLevel);
		SetupLevel ();
		m_LevelSelectScreen.gameObject.SetActive (false);
	}

	private bool isBallOutOfPlay {
		get {
			// The ball counts as out of play while it sits on the goal after a score or is hidden
			// after a failure.
			return m_isScoreState || !m_BallRigidBody2D.gameObject.activeInHierarchy;
		}
	}

	private void SaveLevelCards ()
	{
		// The whole card list is written as JSON; PlayerPrefs.Save is left to the callers that
		// flush, such as SetupLevel.
		PlayerPrefs.SetString (m_LevelCardsPref, JsonMapper.ToJson (m_LevelCards));
	}

	//Level Select Screen
	public void ShowLevelSelect()
	{
		// Level select opens only when nothing else is mid-flow: no transition, new-ball offer,
		// score or shop purchase. Opening it also retires the level-select hint for good.
		if (TransitionController.instance.isTransitioning) {
			return;
		}

		if (NewBallAvaliable) {
			return;
		}

		if (m_isScoreState) {
			return;
		}

		if (ShopScene.instance != null && !ShopScene.instance.m_CanBuy) {
			return;
		}

		if (m_objectShop.activeInHierarchy) {
			m_objectShop.SetActive (false);
		}

		m_LevelTutorialGFX.SetActive (false);
		PlayerPrefs.SetInt (m_LevelTutorialPlayerPref, 1);
		m_LevelSelectScreen.gameObject.SetActive (true);
	}

	public void UpdateTriesText (bool _ToAdd = false)
	{
		// Tries are stored per level and per mode, so switching modes or levels shows a separate
		// count.
		int _SavedTriesCount =
			PlayerPrefs.GetInt (CurrentTriesPlayerPref, 0);

		string _IfScoreOrTries = "TRIES";

		if (_ToAdd) {
			// Tries are capped at 999. The local value takes the capped count, so the text below
			// shows the new count.
			PlayerPrefs.SetInt (CurrentTriesPlayerPref,
				_SavedTriesCount = Mathf.Clamp (_SavedTriesCount + 1, 0, 999));	
		}

		// Authored levels show tries against the level's LeastTries target; random layouts reuse
		// the same key to show a plain count under a SCORE header.
		if (m_currentScore <= m_ListLevelStarsCheck.Count) {
			m_textTries2.text = string.Format ("{0}/{1}", _SavedTriesCount,
				m_ListLevelStarsCheck [m_currentScore - 1].LeastTries);
		} else {
			_IfScoreOrTries = "SCORE";
			m_textTries2.text = _SavedTriesCount.ToString();
		}
		m_TriesHeader.text = _IfScoreOrTries;
	}

	public void UpdateBounces (bool _ToAdd = false, bool _ToNormalize = false)
	{
		// Zeroing wins over adding when both flags are set; with neither flag set, only the text
		// and timer refresh.
		if (_ToNormalize) {
			m_CurrentBounces = 0;
		} else if (_ToAdd) {
			m_CurrentBounces += 1;
		}

		if (m_currentScore <= m_ListLevelStarsCheck.Count) {
			m_BouncesText.text = m_CurrentBounces.ToString () + "/" +
			m_ListLevelStarsCheck [m_currentScore - 1].LeastBounces.ToString ();
		} else {
			m_BouncesText.text = m_CurrentBounces.ToString ();
		}

		// Every call restarts the no-bounce timer, including the reset calls.
		m_timeLastBounced = Time.time;
	}

	private string CurrentTriesPlayerPref {
		get {
			// Built from the score minus one and the mode, so level 7 in mode 0 uses
			// "Level_6_Attempts_0".
			return string.Format ("Level_{0}_Attempts_{1}" , m_currentScore - 1 , m_currentMode);
		}
	}

	/// <summary>
	/// Counts a score on a random layout as one more try, then after 1.25 seconds builds a new
	/// random layout at the same level.
	/// </summary>
	IEnumerator ShootFromMoreLevelsToCome()
	{
		UpdateTriesText (true);
		yield return new WaitForSeconds (1.25f);
		SetupLevel();
		yield return null;
	}

	private void LevelCheckForAchievements()
	{
		// Level achievements use the saved level for the current mode.
		int _CurrentLevelMode = PlayerPrefs.GetInt (ZGameMgr.instance.m_listLeaderboard [m_currentMode].saveName);

		ZSingleton<ZPlatformCenterMgr>.Instance.AchievementWithCondition (Achievement.Reach25Levels, _CurrentLevelMode >= 25);
		ZSingleton<ZPlatformCenterMgr>.Instance.AchievementWithCondition (Achievement.Reach50Levels, _CurrentLevelMode >= 50);
		ZSingleton<ZPlatformCenterMgr>.Instance.AchievementWithCondition (Achievement.Reach75Levels, _CurrentLevelMode >= 75);
		ZSingleton<ZPlatformCenterMgr>.Instance.AchievementWithCondition (Achievement.Reach100Levels, _CurrentLevelMode >= 100);

		int _Levels3StarsUnlocked = GetLevelsWith3Stars;

		ZSingleton<ZPlatformCenterMgr>.Instance.AchievementWithCondition (Achievement.Levels25_3Stars,  _Levels3StarsUnlocked >= 25);
		ZSingleton<ZPlatformCenterMgr>.Instance.AchievementWithCondition (Achievement.Levels50_3Stars,  _Levels3StarsUnlocked >= 50);
		ZSingleton<ZPlatformCenterMgr>.Instance.AchievementWithCondition (Achievement.Levels75_3Stars,  _Levels3StarsUnlocked >= 75);
		ZSingleton<ZPlatformCenterMgr>.Instance.AchievementWithCondition (Achievement.Levels100_3Stars, _Levels3StarsUnlocked >= 100);

		int _BallsBought = 0;
		// Counts owned characters among indexes 0 to 15; index 0 is owned by default, so a fresh
		// install counts 1.
		for(int i = 0; i < 16; i++) {
			if (PlayerPrefs.GetInt ("birdbought" + i, 0) > 0) {
				_BallsBought++;
			}
		}

		ZSingleton<ZPlatformCenterMgr>.Instance.AchievementWithCondition (Achievement.Bought4Balls, _BallsBought >= 4);
		ZSingleton<ZPlatformCenterMgr>.Instance.AchievementWithCondition (Achievement.Bought8Balls, _BallsBought >= 8);
		ZSingleton<ZPlatformCenterMgr>.Instance.AchievementWithCondition (Achievement.Bought12Balls, _BallsBought >= 12);
		ZSingleton<ZPlatformCenterMgr>.Instance.AchievementWithCondition (Achievement.Bought16Balls, _BallsBought >= 16);

		// This achievement is granted once 90 or more level cards are unlocked.
		ZSingleton<ZPlatformCenterMgr>.Instance.AchievementWithCondition (Achievement.Bought4buckets, GetTotalUnlockedLevels >= 90);
	}

	public void ShowAchievements()
	{
		// Opens the platform's achievements screen through Unity's Social API.
		Social.ShowAchievementsUI ();
	}
}
