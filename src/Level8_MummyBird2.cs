/*
 * Works like Level8_MummyBird without the start delay, and calls the float Move overload, which
 * carries no bird number and does no order check, so the platform moves on every trigger.
 */
using UnityEngine;

public class Level8_MummyBird2 : MuteObject {
	
	public Animator animator;
	public Level8_MusicPlatform MusicPlatform;
	public float MusicPlatformPosition;
	public ParticleSystem RingEffect;
	public Level8_AudioManager AM;
	
	private int RandomSfx;
	
	protected override void OnTriggerFunction(){
		
		RandomSfx = Random.Range (11, 14);
		AM.PlaySoundEffect (RandomSfx);
		animator.SetBool ("StartSing", true);
		MusicPlatform.Move (MusicPlatformPosition);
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
