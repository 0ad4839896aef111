/*
 * Adds level-specific audio to the shared manager. Each frame it mutes or unmutes the background
 * music to follow the Mute flag before the base update runs. It also plays or stops the music and
 * a pre-credit source, and fades sound effect slot 4 and the music with coroutines that change the
 * volume once per frame.
 */
using UnityEngine;
using System.Collections;

public class Level8_AudioManager : AudioManager {

	public AudioSource Pre_Credit;
	
	protected override void Update () {

		if (Mute.Mute) {
				BackgroundMusic.mute = true;
		} else if (BackgroundMusic.mute) {
				BackgroundMusic.mute = false;
		}
		base.Update ();
	}
	
	public void StopBGMusic(){
		BackgroundMusic.Stop ();
	}


	public void PlayerPreCredit(){
		Pre_Credit.Play ();
	}

	public void FadeInSteam(){
		SFX [4].Play ();
		StartCoroutine (I_FadeInSteam ());
	}

	IEnumerator I_FadeInSteam(){
		// The step is per frame, not per second: rising from 0 to 0.1 by 0.001 takes about 100
		// frames, and a volume already at 0.1 or above skips the loop entirely.
		while(SFX[4].volume < 0.1f){
			SFX [4].volume += 0.001f;
			yield return null;
		}

	}

	public void FadeOutSteam(){
		StartCoroutine (I_FadeOutSteam ());
	}
	
	IEnumerator I_FadeOutSteam(){
		while(SFX[4].volume > 0f){
			// Falling from 0.1 by 0.0005 takes about 200 frames; the effect is stopped only once
			// the volume reaches 0.
			SFX [4].volume -= 0.0005f;
			yield return null;
		}
		SFX[4].Stop();
		
	}

	public void PlayBGM(){
		BackgroundMusic.volume = 0.2f;
		BackgroundMusic.Play ();
	}
	
	public void FadeInBGM(){
		BackgroundMusic.Play ();
		StartCoroutine (I_FadeInBGM ());
	}
	
	IEnumerator I_FadeInBGM(){
		while(BackgroundMusic.volume < 0.2f){
			BackgroundMusic.volume += 0.001f;
			yield return null;
		}
		
	}
}
