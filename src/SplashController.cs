/*
 * Plays the splash sequence. The animator starts after a quarter second and the cloud scripts
 * after another quarter second. The coroutine then waits until SetAnimationDone is called, fades
 * the canvas group to zero and deactivates the object. The ball keeps spinning in Update
 * throughout, and the sound hooks play clips on request.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SplashController : MonoBehaviour 
{
    [SerializeField]
    private AudioClip[] m_AudioClips;

    [SerializeField]
    private CanvasGroup m_CanvasGroup;

    [SerializeField]
    private Animator m_Animator;

    [SerializeField]
    private RectTransform m_BallRect;

    [SerializeField]
    private CloudsSplashScript[] m_Clouds;


    private bool m_AnimatorDone;

    public AudioClip m_audioTada;

	// Use this for initialization
	void Start () 
    {
        // The clouds stay disabled until the sequence turns them on, half a second in.
        foreach(CloudsSplashScript cs in m_Clouds)
        {
            cs.enabled = false;
        }
        StartCoroutine("SplashAnimSequence");
	}
	
	// Update is called once per frame
	void Update () 
    {
        // Spins the ball at 550 degrees per second clockwise, independent of the sequence.
        m_BallRect.Rotate(0f , 0f , -Time.deltaTime * 550f);
	}


    void PlayTada()
    {
        ZSingleton<ZAudioMgr>.Instance.PlaySFX(m_audioTada);
    }

    IEnumerator SplashAnimSequence()
    {
        m_Animator.enabled = false;
        m_AnimatorDone = false;

        yield return new WaitForSeconds(0.25f);
        m_Animator.enabled = true;
        yield return new WaitForSeconds(0.25f);
        foreach(CloudsSplashScript cs in m_Clouds)
        {
            cs.enabled = true;
        }

        // Only SetAnimationDone ends this wait; until it is called, the splash stays on screen.
        while(!m_AnimatorDone)
        {
            yield return new WaitForEndOfFrame();
        }

        while(m_CanvasGroup.alpha > 0f)
        {
            yield return new WaitForEndOfFrame();
            // The fade runs at 1.25 alpha per second, so from full opacity it takes about 0.8
            // seconds.
            m_CanvasGroup.alpha = Mathf.MoveTowards(m_CanvasGroup.alpha , 0f , Time.deltaTime * 1.25f);
        }

        gameObject.SetActive(false);

        yield return null;

    }

    public void PlaySFXindex(int _GetIndex)
    {
        ZSingleton<ZAudioMgr>.Instance.PlaySFX(m_AudioClips[_GetIndex]);
    }

    public void SetAnimationDone()
    {
        m_AnimatorDone = true;
    }
}
