/*
 * Runs a hold-and-release meter game: pressing the game button grows a bar over the level's speed,
 * and releasing freezes it and turns its width into a score that must land in the level's target
 * band. Start reads the saved level and failure count from PlayerPrefs, parses the level table
 * from a CSV asset once, and calls SetupLevel. A hit goes through Success, SwitchBattery,
 * SwitchBatteryRoutine and back to SetupLevel through tween callbacks, with m_isSuccess blocking
 * input until SetupLevel clears it; a miss goes to Fail and the RESULTS state, where the next
 * button release calls SetupLevel again.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AEGameScene : ZGameScene
{
    /// <summary>
    /// Set in Awake so other scripts can reach the scene directly; a second instance would
    /// overwrite it.
    /// </summary>
    public static AEGameScene instance;

    public TextAsset m_csvLevelData;
    public GameObject m_prefabCake;
    public GameObject m_rootTutorial;
    public AudioClip m_audioDie;
    public Text m_textScore;
    public Text m_textLevel;
    public Text m_textMax;
    public Text m_textTarget;
    public Text m_textDescription;
    public Text m_textPerfect;
    public Text m_textTries;
    public GameObject m_objectCamera;
    public GameObject m_objectDefault;
    /// <summary>
    /// Filled once by LoadData and never empty afterwards, which SetupLevel relies on when it
    /// clamps the level index.
    /// </summary>
    List<AELevelData> m_listLevelData;

    public Color m_colorSuccess;
    public Color m_colorFail;
    public Color m_colorNormal;
    public Color m_colorText;
    public Color m_colorSwitch;
    public GameObject m_objectBattery;
    public GameObject m_objectSkip;
    public GameObject m_rootBatteryGroup;

    // audio
    public AudioClip m_audioCharge;
    public AudioClip m_audioWin;
    public AudioClip m_audioFail;
    public AudioClip m_audioChange;

    GameObject m_currentCake;
    int m_currentScore;
    int m_currentLevel;
    /// <summary>
    /// Failures since the last pass, saved under the Tries key; Fail increments it, Success resets
    /// it to zero, and SetupLevel only shows it once it exceeds 10.
    /// </summary>
    int m_currentAttempts;
    /// <summary>
    /// IDLE while waiting for a press, HOLD while the bar grows, RESULTS after a miss; ExpandGraph,
    /// StopGraph, ShowPressAnyKey and the game button all branch on it.
    /// </summary>
    AEGAME_STATE m_eState;
    int m_currentMax;
    int m_currentTarget;
    int m_currentRange;
    /// <summary>
    /// Seconds the bar takes to grow from empty to full width; LoadData parses it as an integer.
    /// </summary>
    float m_currentSpeed;
    int m_currentTries;
    /// <summary>
    /// True from a hit until the next SetupLevel; while set, presses and releases on the game
    /// button are ignored, so the level change animation cannot be interrupted.
    /// </summary>
    bool m_isSuccess;
    bool m_isResults;
    public List<Color> m_listBackgroundColors;


    private void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    void Start()
    {
        m_eState = AEGAME_STATE.IDLE;
        ZSingleton<ZAudioMgr>.Instance.enabled = true;

        // add ads completed rewarded delegate
        ZAdsMgr.didCompleteRewardedVideo += DidCompleteRewardedVideo;

        // get score
        m_currentScore = 0;
        m_textScore.text = string.Empty + m_currentScore;

        m_currentTries = 0;
        m_currentLevel = 0;

        // GET SAVE GAME
        m_currentLevel = PlayerPrefs.GetInt("Level");

        // With nothing saved, PlayerPrefs.GetInt returns 0 for both keys, so a first run starts at
        // level index 0 with no recorded failures.
        m_currentAttempts = PlayerPrefs.GetInt("Tries");
        // LOAD CSV FILE
        LoadData();

        // SETUP LEVEL
        SetupLevel();
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Treats the CSV as one flat field array with ten fields per row and maps each field by its
    /// position in the row: the first row and index 10 are skipped, column 1 starts a new level,
    /// columns 2 to 5 give target, range, speed and max, and column 9 closes the row. For example,
    /// index 12 gives (12 + 1) % 10 == 3, so it is the target of the second row. int.Parse throws
    /// on a non-integer field, which stops the load.
    /// </summary>
    void LoadData()
    {
        m_listLevelData = new List<AELevelData>();
        string[] data = CSVReader.SplitCsvLine(m_csvLevelData.text);
        // Starting with an instance means a CSV too short to reach index 11 still yields one
        // default level after the loop.
        AELevelData levelData = new AELevelData();
        for (int i = 0; i < data.Length; i++)
        {
            // ignore first 10 index
            if (i > 10)
            {
                // Runs at index 19, 29 and so on, the tenth field of each row, and adds the level
                // built since that row's column 1 field.
                if ((i + 1) % 10 == 0)
                {
                    Debug.Log("Next Line");
                    m_listLevelData.Add(levelData);
                }
                else if ((i + 1) % 10 == 3)
                {
                    Debug.Log("Target " + data[i]);
                    levelData.target = int.Parse(data[i]);
                }
                else if ((i + 1) % 10 == 4)
                {
                    Debug.Log("Range " + data[i]);
                    levelData.range = int.Parse(data[i]);
                }
                else if ((i + 1) % 10 == 5)
                {
                    Debug.Log("Speed " + data[i]);
                    levelData.speed = int.Parse(data[i]);
                }
                else if ((i + 1) % 10 == 6)
                {
                    Debug.Log("Max " + data[i]);
                    levelData.max = int.Parse(data[i]);
                }
                else if ((i + 1) % 10 == 2)
                {
                    levelData = new AELevelData();
                }
            }
        }

        // last row, unless it was complete and so already added
        if (!m_listLevelData.Contains(levelData))
            m_listLevelData.Add(levelData);
    }

    /// <summary>
    /// Resets the meter and texts for m_currentLevel; past the last loaded level, the last level's
    /// data is used again.
    /// </summary>
    void SetupLevel()
    {
        // get data
        AELevelData data = m_listLevelData[Mathf.Min(m_currentLevel, m_listLevelData.Count - 1)];
        // assign data
        m_currentMax = data.max;
        m_currentTarget = data.target;
        m_currentSpeed = data.speed;
        m_currentRange = data.range;


        // setup default object
        m_objectCamera.GetComponent<Camera>().backgroundColor = m_colorNormal;
        // An x scale of 0 empties the bar; StopGraph reads this x back, with 2 as full.
        m_objectDefault.transform.localScale = new Vector3(0, 0.5f, 1);

        m_textMax.text = "Max " + m_currentMax;

        // setup text
        if (m_currentRange > 0)
        {
            // With target 50 and range 5 this shows 45-55, the inclusive band StopGraph accepts.
            m_textTarget.text = string.Empty + (m_currentTarget - m_currentRange) + "-" + (m_currentTarget + m_currentRange);
        }
        else
        {
            m_textTarget.text = string.Empty + m_currentTarget;
        }

        // setup level
        m_textLevel.text = "Level " + (m_currentLevel + 1);

        // setup description
        m_textDescription.text = "HOLD AND RELEASE";
        // Clearing the flag here is what re-enables ExpandGraph and StopGraph after a pass.
        m_isSuccess = false;
        // reset level text color
        m_textLevel.color = m_colorText;
        // setup tries
        if (m_currentAttempts > 10)
        {
            m_textTries.text = "TRIES " + m_currentAttempts;
        }
        else
        {
            m_textTries.text = string.Empty;
        }

    

        // Setting IDLE also leaves RESULTS, so after a retry the next release reaches StopGraph
        // instead of restarting again.
        m_eState = AEGAME_STATE.IDLE;


        // play switch battery
        ZSingleton<ZAudioMgr>.Instance.PlaySFX(m_audioChange);

        // setup score
        m_textScore.text = string.Empty;

        // setup perfect
        m_textPerfect.text = string.Empty;

        m_textDescription.gameObject.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        // Grows the prompt from 0.8 to 0.9 and back, twice, as a short pulse.
        LeanTween.scale(m_textDescription.gameObject, new Vector3(0.9f, 0.9f, 0.9f), 0.2f)
            .setEase(LeanTweenType.easeInOutQuad)
            .setLoopPingPong()
            .setLoopCount(2);



    }
    /// <summary>
    /// First half of the level change, scheduled by Success one second after the hit: slides the
    /// battery out to x = -15 with an elastic ease and chains SwitchBatteryRoutine on completion.
    /// Success has already incremented m_currentLevel, so the text here shows the 1-based number of
    /// the level just passed; for example, after passing index 2 it reads LEVEL 3.
    /// </summary>
    void SwitchBattery()
    {
        LeanTween.moveLocalX(m_objectBattery, -15, 1.0f)
            .setEase(LeanTweenType.easeInElastic)
            .setOnComplete(SwitchBatteryRoutine);

        // setup description
        m_textDescription.text = string.Empty;

        // setup text
        m_textTarget.text = string.Empty;
        m_textTries.text = string.Empty;

        // setup score
        m_textScore.text = string.Empty;

        // setup perfect
        m_textPerfect.text = string.Empty;

        // change color text to green
        m_textLevel.color = m_colorSwitch;
        m_textLevel.text = "LEVEL " + m_currentLevel;
    }
    /// <summary>
    /// Second half: empties the bar, jumps the battery to x = 15 and slides it in to 0, then calls
    /// SetupLevel for the new index; the text now uses m_currentLevel + 1, so it reads LEVEL 4 in
    /// the same example.
    /// </summary>
    void SwitchBatteryRoutine()
    {
        m_objectDefault.transform.localScale = new Vector3(0, 0.5f, 1);
        m_objectBattery.transform.localPosition = new Vector3(15, -1, 0);

        LeanTween.moveLocalX(m_objectBattery, 0, 1.0f)
            .setEase(LeanTweenType.easeOutElastic)
            .setOnComplete(SetupLevel);
        ZSingleton<ZAudioMgr>.Instance.PlaySFX(m_audioChange);
        m_textLevel.text = "LEVEL " + (m_currentLevel + 1);
    }
    /// <summary>
    /// Called from StopGraph on a hit and from DidCompleteRewardedVideo; it writes the new level
    /// index and a zero failure count to PlayerPrefs before the level change animation starts.
    /// </summary>
    void Success()
    {
        // setup default object
        m_objectCamera.GetComponent<Camera>().backgroundColor = m_colorSuccess;
        m_currentLevel++;
        LeanTween.delayedCall(1.0f, SwitchBattery);

        // setup perfect
        LeanTween.scale(m_textPerfect.gameObject, new Vector3(1.5f, 1.5f, 1.5f), 0.2f)
            .setEase(LeanTweenType.easeInOutQuad)
            .setLoopPingPong()
            .setLoopCount(2);
        m_textPerfect.text = "PERFECT!";
        
        // fade level
        m_textLevel.color = new Color(0, 0, 0, 0.3f);

        // play win sound
        ZSingleton<ZAudioMgr>.Instance.PlaySFX(m_audioWin);

        LeanTween.delayedCall(0.2f, ShowPressAnyKey);


        // save game
        PlayerPrefs.SetInt("Level", m_currentLevel);
        m_isSuccess = true;
        m_currentAttempts = 0;
        PlayerPrefs.SetInt("Tries", m_currentAttempts);

        // show intersitial
        ZSingleton<ZAdsMgr>.Instance.ShowInsterstitial();

        // ask for rating
        if (m_currentLevel > 5 && m_currentLevel % 25 == 0)
        {
            // The level has already been incremented, so this asks for a rating on reaching levels
            // 25, 50, 75 and so on.
            ZSingleton<ZRateUsMgr>.Instance.ShowRateUs();
        }
    }
    /// <summary>
    /// Called from StopGraph on a miss. Moving to RESULTS makes the next game button release call
    /// SetupLevel to retry the same index.
    /// </summary>
    void Fail()
    {
        m_objectCamera.GetComponent<Camera>().backgroundColor = m_colorFail;
        m_textPerfect.text = "FAIL!";

        // Tilts the whole battery group 3 degrees and back, twice, as a shake.
        LeanTween.rotateZ(m_rootBatteryGroup, 3, 0.1f)
            .setEase(LeanTweenType.easeInOutCubic)
            .setLoopPingPong()
            .setLoopCount(2);
        m_eState = AEGAME_STATE.RESULTS;
        // The prompt waits a second so the shake and the fail sound play first.
        LeanTween.delayedCall(1.0f, ShowPressAnyKey);

        ZSingleton<ZAudioMgr>.Instance.PlaySFX(m_audioFail);

        m_currentAttempts++;
        PlayerPrefs.SetInt("Tries", m_currentAttempts);
    }
    /// <summary>
    /// Only acts in RESULTS, which Fail sets.
    /// </summary>
    void ShowPressAnyKey()
    {
        if(m_eState == AEGAME_STATE.RESULTS)
        {
            m_textDescription.text = "TAP TO CONTINUE";
            m_textDescription.gameObject.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            LeanTween.scale(m_textDescription.gameObject, new Vector3(0.9f, 0.9f, 0.9f), 0.2f)
                .setEase(LeanTweenType.easeInOutQuad)
                .setLoopPingPong()
                .setLoopCount(2);
        }
    }

    void HideTutorial()
    {
        m_rootTutorial.SetActive(false);
    }
    /// <summary>
    /// Runs when the game button is pressed. It tweens the bar's x scale from its current value to
    /// 2 over m_currentSpeed seconds and moves to HOLD. It is ignored after a pass and in RESULTS,
    /// so the press that begins a retry tap does not start charging.
    /// </summary>
    void ExpandGraph()
    {
        if (m_isSuccess)
        {
            return;
        }
        if (m_eState == AEGAME_STATE.RESULTS)
        {
            return;
        }
        LeanTween.scale(m_objectDefault, new Vector3(2, 0.5f, 1), m_currentSpeed);
        m_rootTutorial.SetActive(false);
        ZSingleton<ZAudioMgr>.Instance.PlaySFX(m_audioCharge,true,0.9f);

        m_textDescription.text = string.Empty;

        m_eState = AEGAME_STATE.HOLD;

    }
    /// <summary>
    /// Runs on release and does nothing outside HOLD. Cancelling the tween freezes the bar, and its
    /// x scale is mapped back to a score as floor(x / 2 * max). For example, x = 1.5 with max 100
    /// gives 75, which passes a target of 73 with range 2 (band 71 to 75) and fails a target of 70
    /// with range 2 (68 to 72).
    /// </summary>
    void StopGraph()
    {
        if (m_isSuccess)
        {
            return;
        }
        if (m_eState != AEGAME_STATE.HOLD)
        {
            return;
        }

        LeanTween.cancel(m_objectDefault);

        ZSingleton<ZAudioMgr>.Instance.StopSFX(m_audioCharge);
        // setup score
        m_textScore.text = string.Empty + Mathf.FloorToInt((m_objectDefault.transform.localScale.x / 2.0f)*m_currentMax);

        int score = Mathf.FloorToInt((m_objectDefault.transform.localScale.x / 2.0f) * m_currentMax);
        // success
        if (score == m_currentTarget)
        {
            Success();
        }
        // range
        else if (score >= (m_currentTarget - m_currentRange) && score <= (m_currentTarget + m_currentRange))
        {
            Success();
        }
        else
        {
            Fail();
        }
    }
    // SKIP//
    void ShowSkip()
    {
        // The skip button stays hidden unless a rewarded video is available.
        if (!ZSingleton<ZAdsMgr>.Instance.HasRewardedVideoAd())
        {
            return;
        }
        m_objectSkip.SetActive(true);
    }
    /// <summary>
    /// Spawns the cake prefab by name 20 units above the camera with gravity off, tweens it down to
    /// 10 units above in 0.15 seconds, and labels it with m_currentScore.
    /// </summary>
    void SpawnCake()
    {
        m_currentCake = ZSingleton<ZObjectMgr>.Instance.Spawn2D(m_prefabCake.name, new Vector2(0, m_objectCamera.transform.position.y + 20));
        m_currentCake.transform.localScale = new Vector3(0.8f, 1f, 1f);
        m_currentCake.GetComponent<Rigidbody2D>().gravityScale = 0;
        LeanTween.move(m_currentCake, new Vector2(0, m_objectCamera.transform.position.y + 10), 0.15f);
        
        // set text
        m_currentCake.GetComponent<Cake>().m_textNumber.text = string.Empty + m_currentScore;
    }

    /// <summary>
    /// Subscribed in Start; a completed rewarded video passes the current level exactly as a hit
    /// would, including the level increment and save.
    /// </summary>
    public void DidCompleteRewardedVideo()
    {
        Success();
    }


    /// <summary>
    /// Routes releases by button name. For btn_game, a release in RESULTS without a pass restarts
    /// the level; any other release goes to StopGraph, which ignores it unless the bar is charging.
    /// </summary>
    public override void OnButtonUp(ZButton button)
    {
        if (button.name == "btn_play")
        {
            ZGameMgr.instance.ShowScene("ResultsScene");
        }
        else if (button.name == "btn_game")
        {
            // restart
            if (!m_isSuccess && m_eState == AEGAME_STATE.RESULTS)
            {
                SetupLevel();
            }
            else
            {
                StopGraph();
            }
        }
        else if (button.name == "btn_pause")
        {
            ZGameMgr.instance.ShowScene("PauseScene");
        }
        else if (button.name == "btn_showad")
        {
            ZSingleton<ZAdsMgr>.Instance.ShowRewardedVideoAds();
        }
        else if (button.name == "btn_showadvideo")
        {
        }
    }


    /// <summary>
    /// Only the game button reacts to a press, which starts the charge; the matching release is
    /// handled in OnButtonUp.
    /// </summary>
    public override void OnButtonDown(ZButton button)
    {
        if (button.name == "btn_game")
        {
            ExpandGraph();
        }
    }

}
