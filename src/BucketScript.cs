/*
 * Shows one bucket by index after hiding all of them; an out-of-range index throws with every
 * bucket left hidden.
 */
using UnityEngine;

public class BucketScript : MonoBehaviour
{
	[SerializeField] private GameObject[] m_Buckets;

	public GameObject[] GetBuckets {
		get { return m_Buckets; }
	}
	
	public void ChangeBucket(int _GetIndex)
	{
		foreach (var item in m_Buckets) {
			item.SetActive (false);		
		}
	
		m_Buckets [_GetIndex].SetActive (true);	
	}
}
