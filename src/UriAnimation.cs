/*
 * Forwards animation-timed calls to UriMovement, plays a random walk or run clip or the landing
 * clip through one AudioSource unless UIMute reports muted, and resets the level on death.
 */
using UnityEngine;

public class UriAnimation : MonoBehaviour {

	public UriMovement uriMovement;
	public AudioSource AS;
	public AudioClip[] WalkClip;
	public AudioClip[] RunClip;
	public AudioClip LandClip;
	public UIMute Mute;
	// Use this for initialization
	protected virtual void Start () {
	
	}
	
	// Update is called once per frame
	protected virtual void Update () {
	
	}

	public void Walk(){
		uriMovement.LandingUnpause();
	}
	public void Run(){
		uriMovement.LandingUnpause();
	}
	public void Jump(){
		uriMovement.UnPauseMovement();
		uriMovement.Jumpping();
	}
	public void JumpHigh() {
		// Unlike Jump, this does not unpause movement first and passes an explicit 10.
		uriMovement.Jumpping(10f);
	}

	public void EndJump(){
		uriMovement.EndJump();
	}
	
	public void PlayWalkAudio() {
		if(!Mute.Mute){
			// With int arguments the upper bound is excluded, so any index from 0 to Length-1 can
			// be chosen.
			int RandomClip = Random.Range(0,WalkClip.Length);
			AS.clip = WalkClip[RandomClip];
			AS.Play();
		}
	}
	public void PlayRunAudio() {
		if(!Mute.Mute){
			int RandomClip = Random.Range(0,RunClip.Length);
			AS.clip = RunClip[RandomClip];
			AS.Play();
		}
	}
	public void LandingStop() {
		if(!Mute.Mute){
			AS.clip = LandClip;
			AS.Play();
		}
		uriMovement.UriCapeOff();
		uriMovement.LandingStop();
	}
	public void Die() {
		uriMovement.uiController.ResetLevel();

	}
}
