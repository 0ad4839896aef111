/*
 * Controls a singing bird. Its animator is enabled only after Delay seconds. When triggered, it
 * plays one of three sound effects, starts the song and ring effect, and asks the music platform
 * to move to its position with its bird number. Untriggering or Reset stops the same effect.
 */
using UnityEngine;
using System.Collections;

public class Level8_MummyBird : MuteObject {
	
	public Animator animator;
	public Level8_MusicPlatform MusicPlatform;
	public int MusicPlatformPosition;
	public int CurrentBird;
	public ParticleSystem RingEffect;
	public int Delay;
	public Level8_AudioManager AM;

	private int RandomSfx;
	// Use this for initialization
	protected override void Start () {

		StartCoroutine (DelayAnimator (Delay));
		base.Start ();
	}
	
	IEnumerator DelayAnimator(float delay)
	{
		yield return new WaitForSeconds(delay);
		animator.enabled = true;
	}
	
	protected override void OnTriggerFunction(){

		// The int overload of Random.Range excludes 14, so the index is 11, 12 or 13. It is kept
		// so the off and reset paths stop that same effect.
		RandomSfx = Random.Range (11, 14);
		AM.PlaySoundEffect (RandomSfx);
		animator.SetBool ("StartSing", true);
		MusicPlatform.Move (MusicPlatformPosition, CurrentBird);
		RingEffect.Play ();
	}

	protected override void OffTriggerFunction(){
		AM.StopSoundEffect (RandomSfx);
		animator.SetBool ("StartSing", false);
		RingEffect.Stop ();
	}
	
	public override void Reset(){

		AM.StopSoundEffect (RandomSfx);
		RingEffect.Stop ();
		animator.SetBool ("StartSing", false);
		base.Reset ();
	}
	
}
