/*
 * Slides a UI element in from 750 units to the left or right of its placed position, easing toward
 * it at a random rate chosen once in Awake.
 */
using UnityEngine;

public class CloudsSplashScript : MonoBehaviour {
    [SerializeField] private RectTransform m_RectTransform;
    private Vector2 m_NormalPos;
    [SerializeField] private bool m_FromRight;
    private float m_MoveSpeed;

    private void Reset()
    {
        m_RectTransform = gameObject.GetComponent<RectTransform>();
    }

    void Awake()
    {
        m_NormalPos = m_RectTransform.anchoredPosition;
        m_RectTransform.anchoredPosition = new Vector2(m_RectTransform.anchoredPosition.x + (m_FromRight ? 750 : -750), m_RectTransform.anchoredPosition.y);

        m_MoveSpeed = Random.Range(1.5f, 3.5f);
    }

    void Update()
    {
        // Moving a fixed fraction of the remaining gap each frame makes the element slow down as
        // it nears its rest position.
        m_RectTransform.anchoredPosition = Vector2.Lerp(m_RectTransform.anchoredPosition, m_NormalPos, Time.deltaTime * m_MoveSpeed);
    }
}
