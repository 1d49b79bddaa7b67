/*
 * Sound toggle whose shown sprite is the state: the image's starting sprite means on, and
 * m_OffSound means off. Awake restores the saved PlayerPrefs value (default 1, on), and each
 * toggle flips the sprite, saves 1 or 0 and copies the result into GameScene's m_SoundsEnabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class ZSoundButton : MonoBehaviour
{
    #region Members
    [SerializeField] private Image m_ImageComponent;
    [SerializeField] private Sprite m_OffSound;
    private Sprite m_OnSound;

    private const string m_SoundPlayerPref = "soundSetting";

    #endregion

    private void Awake()
    {
        // Read before any swap, since the starting sprite is the only reference to the on sprite.
        m_OnSound = m_ImageComponent.sprite;
        if (PlayerPrefs.GetInt(m_SoundPlayerPref, 1) == 0)
        {
            m_ImageComponent.sprite = m_OffSound;
        }
        else
        {
            m_ImageComponent.sprite = m_OnSound;
        }
    }

    void Start ()
    {
        NormalizeSoundSetting();
    }

    public void ToggleSound()
    {
        if (GameScene.instance.isRewardButtonVisible) {
            return;
        }

        m_ImageComponent.sprite = m_ImageComponent.sprite == m_OnSound ? m_OffSound : m_OnSound;
        PlayerPrefs.SetInt(m_SoundPlayerPref, isSoundEnabled ? 1 : 0);

        NormalizeSoundSetting();

        ZSingleton<ZAudioMgr>.Instance.PlaySFX(GameScene.instance.m_audioButton);
    }

    private void NormalizeSoundSetting()
    {
        GameScene.instance.m_SoundsEnabled = isSoundEnabled;
    }

    private bool isSoundEnabled {
        get { return m_ImageComponent.sprite == m_OnSound; }
    }
}
