/*
 * One shop slot for a bucket unlocked at m_LevelToUnlock. SetBucketItem switches between two
 * looks. Unlocked hides the level labels, makes the closed case transparent, shows the opened case
 * and bucket, and enables the button. Locked shows the required level, tints the closed case with
 * a fixed colour, hides the opened case and bucket, and disables the button. isUnlocked reads the
 * bucket's activeInHierarchy, so it is also false while any parent is inactive.
 */
using UnityEngine;
using UnityEngine.UI;

public class ZBucketShopItem : MonoBehaviour
{
	#region Members
	[SerializeField] private int m_LevelToUnlock;

	[Space]
	[SerializeField] private GameObject m_LevelText;
	[SerializeField] private Text m_LevelAmountText;

	[Space]
	[SerializeField] private GameObject m_BucketObject;
	[SerializeField] private GameObject m_OpenedCaseObject;
	[SerializeField] private Image m_ClosedCaseComponent;

	[SerializeField] private Button m_ButtonComponent;
    #endregion

    public GameObject BucketObject {
        get { return m_BucketObject; }
        set { m_BucketObject = value; }
    }

    public bool isUnlocked {
		get { return m_BucketObject.activeInHierarchy; }
	}

    public int GetLevelAmount {
        get { return m_LevelToUnlock; }
    }

	public void SetBucketItem(bool _isUnlocked)
	{
		Color _CaseColor = new Color(1, 1, 1, 0);
		if (_isUnlocked) {
 			m_LevelText.SetActive(false);
			m_LevelAmountText.gameObject.SetActive(false);
			m_ClosedCaseComponent.color = _CaseColor;
				
			m_OpenedCaseObject.SetActive(true);
			m_BucketObject.SetActive(true);

			m_ButtonComponent.enabled = true;
		} else {
			m_LevelText.SetActive(true);
			m_LevelAmountText.gameObject.SetActive(true);

			m_LevelAmountText.text = m_LevelToUnlock.ToString();

			ColorUtility.TryParseHtmlString("#7AFF86FF",out _CaseColor);
			m_ClosedCaseComponent.color = _CaseColor;
				
			m_OpenedCaseObject.SetActive(false);
			m_BucketObject.SetActive(false);

			m_ButtonComponent.enabled = false;
		}

		
	}
}
