/*
 * Reacts to the player standing on a root. After 1.5 s in the trigger it plays effect 3, clears
 * GoUp, and calls PauseMovementFreeze and UnPauseMovement(3) on Uri. Once the player has been out
 * for 2 s it plays effect 2, sets GoUp and rearms.
 */
using UnityEngine;

public class Level8_Root2 : MonoBehaviour {
	
	public UriMovement Uri;
	public Animator Root2;
	public Level8_AudioManager AM;
	float Timer_Enter = 0;
	float Timer_Exit = 0;
	bool B_Enter;
	bool B_Exit;

	void OnTriggerStay(Collider other){
		if (other.tag == "Player") {
			Timer_Enter += Time.deltaTime;
			B_Exit = false;
			// Staying in the trigger clears the exit countdown, so the root resets only after 2 s
			// of continuous absence.
			Timer_Exit = 0;
			if (Timer_Enter >= 1.5f && B_Enter == false) {
				B_Enter = true;
				AM.PlaySoundEffect (3);
				Root2.SetBool("GoUp",false);
				Uri.PauseMovementFreeze();
				Uri.UnPauseMovement(3f);
			}
		}
	}
	
	void OnTriggerExit(Collider other){
		if (other.tag == "Player") {
			B_Exit = true;
		}
	}

	void Update(){
		if (B_Exit) {
			Timer_Exit += Time.deltaTime;
			if (Timer_Exit >= 2f) {

				B_Enter = false;
				B_Exit = false;
				AM.PlaySoundEffect(2);
				Timer_Enter = 0;
				Root2.SetBool("GoUp",true);
			}
		}
	}

	public void Reset(){
		B_Exit = false;
		B_Enter = false;
		Timer_Enter = 0;
		Timer_Exit = 0;
		AM.StopSoundEffect(3);
		AM.StopSoundEffect(2);
		Root2.SetBool("GoUp",true);
	}
}
