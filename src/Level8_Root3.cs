/*
 * Reacts to the player standing on a root and raises a wall while it does. After 1.5 s in the
 * trigger it plays effect 3, clears GoUp, calls PauseMovementFreeze and UnPauseMovement(3) on Uri,
 * and enables RootWall. Two seconds after the player leaves, it plays effect 2, sets GoUp and
 * disables the wall again.
 */
using UnityEngine;

public class Level8_Root3 : MonoBehaviour {

	public Animator animator;
	public UriMovement Uri;
	public BoxCollider RootWall;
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
			// B_Enter holds this to once per visit; it is cleared only by the 2 s exit countdown
			// or Reset.
			if (Timer_Enter >= 1.5f && B_Enter == false) {
				B_Enter = true;
				AM.PlaySoundEffect (3);
				animator.SetBool ("GoUp", false);
				Uri.PauseMovementFreeze ();
				Uri.UnPauseMovement (3f);
				RootWall.enabled = true;
			}
		}
	}
	
	void OnTriggerExit(Collider other){
		if (other.tag == "Player") {
			B_Exit = true;
		}
	}

	public void Reset(){
		AM.StopSoundEffect(3);
		AM.StopSoundEffect(2);
		B_Exit = false;
		B_Enter = false;
		Timer_Enter = 0;
		Timer_Exit = 0;
		RootWall.enabled = false;
		animator.SetBool("GoUp",true);
	}
	
	void Update(){
		if (B_Exit) {
			Timer_Exit += Time.deltaTime;
			if (Timer_Exit >= 2f) {
				B_Enter = false;
				B_Exit = false;
				AM.PlaySoundEffect (2);
				Timer_Enter = 0;
				animator.SetBool ("GoUp", true);
				RootWall.enabled = false;
			}
		}
	}

}
