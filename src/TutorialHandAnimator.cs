/*
 * Loops a tutorial hand gesture. AnimateUpperRight shows the pressed sprite and moves the hand
 * from m_NormalPos toward an offset of (3, 8) over 0.6 seconds. AnimateRelease shows the released
 * sprite and holds for 0.8 seconds. AnimateReset cancels the tweens and starts the cycle again.
 */
using UnityEngine;

public class TutorialHandAnimator : MonoBehaviour {

    public Vector3 m_NormalPos {get; set;}

    public Sprite m_spriteDown;
    public Sprite m_spriteUp;
   
    Vector3 currentPosition;





	// Use this for initialization
	void Start () 
    {
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}


    public void AnimateUpperRight(Vector3 position)
    {
        LeanTween.cancel(gameObject);
        gameObject.transform.position = currentPosition;
        transform.localPosition = m_NormalPos;
        LeanTween.move(gameObject ,  m_NormalPos + new Vector3(3f , 8f , 0f), 0.6f).setOnComplete(AnimateRelease);
        GetComponent<SpriteRenderer>().sprite = m_spriteDown;
    }

    public void AnimateRelease()
    {
        // Tweening X to its own current value keeps the hand still for 0.8 seconds while the up
        // sprite shows.
        LeanTween.moveX(gameObject , gameObject.transform.position.x ,0.8f).setOnComplete(AnimateReset);
        GetComponent<SpriteRenderer>().sprite = m_spriteUp;

    }

    public void AnimateReset()
    {
        LeanTween.cancel(gameObject);

        currentPosition = transform.localPosition;
        AnimateUpperRight(m_NormalPos);
        transform.localPosition = m_NormalPos;

    }







}
