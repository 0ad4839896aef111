using UnityEngine;
using System.Collections;

public class AudioManager : MonoBehaviour {

	public UIMute Mute;
	public AudioSource BackgroundMusic;
	public AudioSource[] SFX;
	protected AudioLowPassFilter LowPassFilter;

	void Start ()
	{
		// Level 3 plays its music from its own source, so the base may have none.
		if (BackgroundMusic != null)
		{
			LowPassFilter = BackgroundMusic.GetComponent<AudioLowPassFilter>();
		}
	}

	/// <summary>
	/// The music is muffled only while the game is paused.
	/// </summary>
	protected virtual void Update ()
	{
		if (LowPassFilter != null)
		{
			LowPassFilter.enabled = Time.timeScale == 0;
		}
	}

	public virtual void FadeOutBGMusic (float delay)
	{
		StartCoroutine(I_FadeOutBGMusic(delay));
	}

	IEnumerator I_FadeOutBGMusic (float delay)
	{
		yield return new WaitForSeconds(delay);

		// Same rate as the second track's fade in Level5_AudioManager.
		while (BackgroundMusic.volume > 0)
		{
			BackgroundMusic.volume -= 0.003f;
			yield return null;
		}

		BackgroundMusic.Stop();
	}

	public void PlaySoundEffect (int index)
	{
		if (!Mute.Mute)
		{
			SFX[index].Play();
		}
	}

	public void StopSoundEffect (int index)
	{
		SFX[index].Stop();
	}

	public void FadeOutSFX (int index)
	{
		StartCoroutine(I_FadeOutSFX(index));
	}

	IEnumerator I_FadeOutSFX (int index)
	{
		while (SFX[index].volume > 0)
		{
			SFX[index].volume -= 0.01f;
			yield return null;
		}

		SFX[index].Stop();
	}
}
