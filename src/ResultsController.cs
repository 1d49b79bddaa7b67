/*
 * Drives the three-star display on the results screen. RefreshStarsUI repaints the stars from a
 * level card's saved stars. ShowResultsCoroutine writes newly earned stars into that card,
 * animates only those not yet lit, adds 10 coins per new star and posts an LED announcement. It
 * then hands control back to GameScene for the ball-purchase check and the next level's setup.
 * Each star image's alpha is what the coroutine uses to tell whether a star is already shown, so
 * it relies on the images reflecting the saved stars when it starts.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ResultsController : MonoBehaviour
{
    [Header("Stars System")]
    [SerializeField]
    private UnityEngine.UI.Image[] m_StarsImg;
    [SerializeField]
    private GameObject[] m_StarsParticle;

    [SerializeField]
    private AudioClip m_StarGetAudio;
    public AudioClip m_audioCoin;

	// Use this for initialization
	void Start () 
    {
        SetNoStars();
	}
	

    /// <summary>
    /// Dims every star to quarter alpha and hides every particle, giving the unlit baseline that
    /// both Start and RefreshStarsUI repaint from.
    /// </summary>
    private void SetNoStars()
    {
        foreach(GameObject go in m_StarsParticle)
        {
            go.SetActive(false);
        }

        foreach(UnityEngine.UI.Image _Img in m_StarsImg)
        {
            _Img.color = new Color(1f , 1f , 1f , 0.25f);
        }
    }

    public void RefreshStarsUI(int _GetLevel = 0)
    {
        SetNoStars();

        // The empty dictionary stands for a level index past the last card, leaving all three
        // stars dim.
        Dictionary<string,int> _GetStarDict = new Dictionary<string, int>();

        if(_GetLevel < GameScene.instance.m_LevelCards.Count)
        {
            _GetStarDict = GameScene.instance.m_LevelCards[_GetLevel].StarsDictionary;
        }

        // Each index is cast to StarsEnum and the member's name is used as the dictionary key.
        for(int i = 0 ; i < 3 ; i++)
        {
            if(_GetStarDict.ContainsKey(((StarsEnum)i).ToString()))
            {
                m_StarsImg[i].color = Color.white;
            }
        }

    }

    public IEnumerator ShowResultsCoroutine(int _GetCurrentLevel , bool _BouncesAchieved , bool _TriesAchieved , int _CurrentCoins , string _currentLEDAnnouncement)
    {
        // The card's dictionary is changed in place. Level is always added, Bounces and Tries only
        // when achieved, and existing keys are left alone, so stars already earned are never
        // removed.
        Dictionary<string,int> _GetStarDict = GameScene.instance.m_LevelCards[_GetCurrentLevel].StarsDictionary;

        if(!_GetStarDict.ContainsKey("Level"))
        {
            _GetStarDict.Add("Level" , 1);
        }

        if(!_GetStarDict.ContainsKey("Bounces") && _BouncesAchieved)
        {
            _GetStarDict.Add("Bounces" , 1);
        }

        if(!_GetStarDict.ContainsKey("Tries") && _TriesAchieved)
        {
            _GetStarDict.Add("Tries" , 1);
        }


        List<int> _IndexesToAnimate = new List<int>();

        // A star animates only if its image is still dim (alpha below 1) and it was earned in this
        // run, so stars lit from earlier plays are neither replayed nor paid again.
        for(int i = 0 ; i < 3 ; i++)
        {
            if(m_StarsImg[i].color.a < 1f)
            {
                bool shouldAdd = false;
                switch((StarsEnum)i)
                {
                    case StarsEnum.Level:
                        shouldAdd = true;  
                        break;
                    case StarsEnum.Bounces:
                        shouldAdd = _BouncesAchieved;    
                        break;
                    case StarsEnum.Tries:
                        shouldAdd = _TriesAchieved;    
                        break;
                }

                if(shouldAdd)
                {
                    _IndexesToAnimate.Add(i);
                }
            }
        }

        // Each new star adds 10 to the passed-in coin total; for example, 5 coins with two new
        // stars becomes 25.
        _CurrentCoins += (_IndexesToAnimate.Count * 10);
        if(_IndexesToAnimate.Count > 0)
        {
            int _AnimatedCount = 0;
            while(_AnimatedCount < _IndexesToAnimate.Count)
            {
                // Stars appear one after another, half a second apart, each with a sound, a
                // particle burst and a two-loop ping-pong scale of +0.2.
                yield return new WaitForSeconds(0.5f);

                ZSingleton<ZAudioMgr>.Instance.PlaySFX(m_StarGetAudio);
                int _GetIndex = _IndexesToAnimate[_AnimatedCount];

                m_StarsImg[_GetIndex].color = Color.white;
                m_StarsParticle[_GetIndex].SetActive(true);
                LeanTween.scale(m_StarsImg[_GetIndex].gameObject , m_StarsImg[_GetIndex].rectTransform.localScale + new Vector3(0.2f , 0.2f , 0.2f) , 0.2f).setLoopCount(2).setLoopPingPong().setEase(LeanTweenType.easeInOutCubic);

                _AnimatedCount++;
            }
        }

        if(_CurrentCoins > 0)
        {
            _currentLEDAnnouncement = _currentLEDAnnouncement + " You recieved " + _CurrentCoins.ToString() + " coins!";
        }

        yield return new WaitForSeconds(0.7f);

        if(_currentLEDAnnouncement != string.Empty)
        {
            GameScene.instance.AddLEDAnnouncement(_currentLEDAnnouncement);
        }
        

        // The wait before paying coins grows with the announcement's length and is clamped between
        // 0.35 and 3.75 seconds; a 250-character message gives 250/100 = 2 in integer arithmetic,
        // plus 1, so 3 seconds.
        float _TimeToReleaseCoin = Mathf.Clamp((( (float)(_currentLEDAnnouncement.Length / 100) )  + 1f) , 0.35f , 3.75f);
        if(_CurrentCoins > 0)
        {
            yield return new WaitForSeconds(_TimeToReleaseCoin);
            GameScene.instance.AddCoins(_CurrentCoins , false ,true , true);
            ZSingleton<ZAudioMgr>.Instance.PlaySFX(m_audioCoin);
        }

        

        // After another 2.5 seconds, control goes back to GameScene: the ball-purchase check
        // first, then the next level's setup.
        yield return new WaitForSeconds(2.5f);
        GameScene.instance.CheckIfCanBuyNewBall();
        GameScene.instance.SetupLevel();

        yield return null;
    }
}
