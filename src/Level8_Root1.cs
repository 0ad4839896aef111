/*
 * Reacts to the player standing on a root. After 1.5 s in the trigger it plays effect 3, clears
 * GoDown, and calls PauseMovementFreeze and UnPauseMovement(3) on Uri. Once the player has been
 * out for 2 s it plays effect 2, sets GoDown and rearms.
 */
using UnityEngine;

public class Level8_Root1 : MonoBehaviour {

	public UriMovement Uri;
	public Animator Root1;
	public Level8_AudioManager AM;
	float Timer_Enter = 0;
	float Timer_Exit = 0;
	bool B_Enter;
	bool B_Exit;

	void OnTriggerStay(Collider other){
		if (other.tag == "Player") {
			Timer_Enter += Time.deltaTime;
			B_Exit = false;
			Timer_Exit = 0;
			// Timer_Enter is cleared only after a full 2 s exit, so leaving after 1 s and
			// returning within 2 s keeps that 1 s and triggers 0.5 s later.
			if (Timer_Enter >= 1.5f && B_Enter == false) {
				B_Enter = true;
				AM.PlaySoundEffect (3); 
				Root1.SetBool("GoDown",false);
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
				AM.PlaySoundEffect (2);
				Timer_Enter = 0;
				Root1.SetBool("GoDown",true);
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
		Root1.SetBool("GoDown",true);
	}
}
