/*
 * Loops a background: it moves by m_MoveSpeed per second and snaps back once it is more than
 * m_xOffset left of its start, while a child copy placed m_xOffset to its right covers the gap.
 */
using UnityEngine;

public class ZBackgroundScroller : MonoBehaviour
{
    [SerializeField]
    private float m_xOffset;

    [SerializeField]
    private float m_MoveSpeed;
	[SerializeField] private Transform m_TransformBasis;

	private float m_ToScrollx;
	private Vector3 m_NormalPos;

    void Start ()
	{
		m_NormalPos = transform.localPosition;
		m_ToScrollx = m_NormalPos.x - m_xOffset;

		GameObject _DuplicateObject = Instantiate(this.gameObject, m_TransformBasis, true);
		_DuplicateObject.transform.localPosition = new Vector3(transform.localPosition.x + m_xOffset, transform.localPosition.y, transform.localPosition.z);
		_DuplicateObject.transform.SetParent(this.transform);
		// The copy's own scroller is removed so the copy neither moves separately nor spawns
		// further copies.
		Destroy(_DuplicateObject.GetComponent<ZBackgroundScroller>());
    }

    // Update is called once per frame
    void Update ()
	{
		transform.Translate(m_MoveSpeed * Time.deltaTime, 0, 0);
		if(transform.localPosition.x < m_ToScrollx)
		{
			transform.localPosition = m_NormalPos;
		}
    }
}
