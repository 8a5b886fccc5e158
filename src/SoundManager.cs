using UnityEngine;

/// <summary>
/// Loads clips from Resources and plays the music and the sounds. Kept across scenes.
/// </summary>
public class SoundManager : Singleton<SoundManager>
{
	// Attribute
	private AudioSource	m_asBGM;
	private AudioSource	m_asSound;

	// Function
	void Awake()
	{
		m_asBGM = gameObject.AddComponent<AudioSource>();
		m_asSound = gameObject.AddComponent<AudioSource>();
	}

	public AudioClip LoadAudioClip(string strPath)
	{
		return (AudioClip)Resources.Load(strPath, typeof(AudioClip));
	}

	public void PlayAudioClipBGM(AudioClip clip, float fVolume = 1.0f)
	{
		m_asBGM.clip = clip;
		m_asBGM.volume = fVolume;
		m_asBGM.loop = true;
		m_asBGM.Play();
	}

	public void PlayAudioClip(AudioClip clip, bool bLoop)
	{
		m_asSound.clip = clip;
		m_asSound.loop = bLoop;
		m_asSound.Play();
	}
}
