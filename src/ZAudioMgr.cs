using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays sound effects through one AudioSource per clip; nothing plays while the ball game's sound
/// is off.
/// </summary>
public class ZAudioMgr : ZSingleton<ZAudioMgr>
{
	private List<AudioSource> m_listSources = new List<AudioSource> ();

	public void PlaySFX (AudioClip clip)
	{
		PlaySFX (clip, false, 1f);
	}

	public void PlaySFXVolume (AudioClip clip, float volume)
	{
		PlaySFX (clip, false, volume);
	}

	public void PlaySFX (AudioClip clip, bool loop, float volume)
	{
		if (clip == null || (GameScene.instance != null && !GameScene.instance.m_SoundsEnabled)) {
			return;
		}
		AudioSource _source = m_listSources.Find (_item => _item.clip == clip);
		if (_source == null) {
			_source = gameObject.AddComponent<AudioSource> ();
			_source.clip = clip;
			m_listSources.Add (_source);
		}
		_source.loop = loop;
		_source.volume = volume;
		_source.Play ();
	}

	public void StopSFX (AudioClip clip)
	{
		foreach (AudioSource _source in m_listSources) {
			if (_source.clip == clip) {
				_source.Stop ();
			}
		}
	}
}
