using UnityEngine;

/// <summary>
/// Holds the music and effects sources; Awake makes it the shared instance.
/// </summary>
public class SoundManager : MonoBehaviour {
	public AudioSource efxSource;
	public AudioSource musicSource;
	public static SoundManager instance;

	void Awake () {
		instance = this;
	}
	public void PlaySingle(AudioClip clip)
	{
		efxSource.clip = clip;
		efxSource.Play();
	}
}
