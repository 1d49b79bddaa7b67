/*
 * Shows one level's tile on the level-select screen. When enabled, it reads the matching level
 * card from GameScene and either unlocks the tile and lights its earned stars, or hides the number
 * and shows the lock. On click it asks GameScene to start that level, unless the level-select
 * controller is mid-transition.
 */
using UnityEngine;

public class LevelButton : MonoBehaviour 
{
    [SerializeField]
    private UnityEngine.UI.Text m_LevelText;

    [SerializeField]
    private UnityEngine.UI.Image m_ImageComponent;


    [SerializeField]
    private GameObject m_LockedImage;

    [SerializeField]
    private GameObject m_StarsObject;

    [SerializeField]
    private UnityEngine.UI.Image[] m_StarsContainer;

    [SerializeField]
    private int m_LevelIdx;

    void OnEnable()
    {
        m_LevelText.text = m_LevelIdx.ToString();

        // m_LevelIdx is one-based, so level 1 reads card 0.
        if(GameScene.instance.m_LevelCards[m_LevelIdx - 1].Accessible)
        {
            m_ImageComponent.raycastTarget = true;
            m_StarsObject.SetActive(true);
            m_LevelText.gameObject.SetActive(true);
            foreach(UnityEngine.UI.Image _Img in m_StarsContainer)
            {
                _Img.color = new Color(1f , 1f , 1f, 0.25f);
            }

            // All stars are first dimmed to quarter alpha, then the first N turn white, where N is
            // the dictionary's entry count; with two stars earned, images 0 and 1 are lit.
            for(int i = 0 ; i < GameScene.instance.m_LevelCards[m_LevelIdx - 1].StarsDictionary.Count ; i++)
            {
                m_StarsContainer[i].color = Color.white;
            }
            m_LockedImage.SetActive(false);
        }
        else
        {
            m_ImageComponent.raycastTarget = false;
            m_LevelText.gameObject.SetActive(false);
            m_LockedImage.SetActive(true);
        }
    }

	public void LevelButtonCallback()
    {
        if(LevelSelectController.instance.isTransitioning)
        {
            return;
        }
        GameScene.instance.ForceInitLevelAt(m_LevelIdx);
    }
}
