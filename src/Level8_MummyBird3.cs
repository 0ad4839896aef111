/*
 * A scripted singing bird. StartSing plays effect 11, slides the platform to local x -116 over 3 s
 * and starts particles and singing. On arrival, Complete stops them, deactivates Event4 and
 * resumes Uri with UnPauseMovement(1).
 */
using UnityEngine;

public class Level8_MummyBird3 : MonoBehaviour {

	public GameObject MusicPlatform;
	public UIController UICont;
	public Animator animator;
	public ParticleSystem MusicParticle;
	public UriMovement Uri;
	public Level8_AudioManager AM;
	public GameObject Event4;

	public void StartSing(){

		AM.PlaySoundEffect (11);
		LeanTween.moveLocalX(MusicPlatform,-116,3f).setOnComplete(Complete);
		MusicParticle.Play ();
		animator.SetBool ("StartSing", true);

	}

	public void Complete(){
		AM.StopSoundEffect (11);
		Event4.SetActive (false);
		Uri.UnPauseMovement(1f);
		MusicParticle.Stop ();
		animator.SetBool ("StartSing", false);

	}
}
