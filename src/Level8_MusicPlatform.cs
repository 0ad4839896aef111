/*
 * Carries the player between singing birds. Entering the trigger pauses Uri, parents it to the
 * platform and disables detection, so boarding happens once until Reset. The int Move accepts only
 * the neighbouring bird number while no move is running, and arriving at number 3 releases the
 * player. The float Move always moves, and releases the player if detection is off. Update mirrors
 * the riding flag into UICont.b_FirstDrag each frame.
 */
using UnityEngine;

public class Level8_MusicPlatform : MonoBehaviour {

	public GameObject Platform;
	public Animator animator;
	public GameObject Uri;
	public BoxCollider Dectetion;
	public Vector3 InitialPosiiton;
	public UIController UICont;
	private int CurrentNumber;

	private bool b_PlayerTrigger;
	private bool B_Moving;
	void OnTriggerEnter(Collider other){

		if (other.tag == "Player") {

			b_PlayerTrigger = true;
			Uri.GetComponent<UriMovement>().PauseMovement();
			// Parenting makes Uri follow the tween that moves the platform's parent.
			Uri.transform.parent = Platform.transform;
			animator.SetBool ("GetOn", true);
			Dectetion.enabled = false;

		}

	}

	/// <summary>
	/// Move the specified XPosition and BirdNum.
	/// </summary>
	/// <param name="XPosition">X position.</param>
	/// <param name="BirdNum">Bird number.</param>
	public void Move(int XPosition,int BirdNum){

		if (!B_Moving) {
			// Example: at 0, bird 1 starts a move that ends at 1, while bird 2 is ignored; from 3,
			// backward moves are refused, so arriving at 3 is final.
			if (CurrentNumber + 1 == BirdNum) {
				B_Moving = true;
				animator.SetBool ("Move", true);
				// The tween waits 1 s, then moves the platform's parent over 2 s; B_Moving blocks
				// other requests until FinishMove clears it.
				LeanTween.moveLocalX (Platform.transform.parent.gameObject, XPosition, 2f).setOnComplete (FinishMove).setDelay (1f);
			}
			if (CurrentNumber - 1 == BirdNum && CurrentNumber != 3) {
				B_Moving = true;
				animator.SetBool ("Move", true);
				LeanTween.moveLocalX (Platform.transform.parent.gameObject, XPosition, 2f).setOnComplete (FinishMoveDeduct).setDelay (1f);
			}
		}

	}

	void FinishMove(){

		B_Moving = false;
		CurrentNumber ++;
		if (CurrentNumber == 3) {
			b_PlayerTrigger = false;
			Uri.transform.parent = null;
			Uri.GetComponent<UriMovement>().UnPauseMovement(1f);
			animator.SetBool ("GetOn", false);
		}
		animator.SetBool ("Move", false);
	}

	void FinishMoveDeduct(){

		B_Moving = false;
		CurrentNumber --;
		if (CurrentNumber == 3) {
			b_PlayerTrigger = false;
			Uri.transform.parent = null;
			Uri.GetComponent<UriMovement>().UnPauseMovement(1f);
			animator.SetBool ("GetOn", false);
		}
		animator.SetBool ("Move", false);
	}

	/// <summary>
	/// Move the specified XPosition.
	/// </summary>
	/// <param name="XPosition">X position.</param>
	public void Move(float XPosition){

		animator.SetBool ("Move", true);
		// No B_Moving guard here, so a second call starts a competing tween on the same object.
		LeanTween.moveLocalX (Platform.transform.parent.gameObject, XPosition, 3f).setOnComplete (FinishMove2).setDelay (1f);
		
	}

	void FinishMove2(){
		if(!Dectetion.enabled){
			Uri.transform.parent = null;
			Uri.GetComponent<UriMovement>().UnPauseMovement(1f);
		}
		animator.SetBool ("Move", false);
	}

	public void Update(){
		if (UICont != null) {
			UICont.b_FirstDrag = b_PlayerTrigger;
		}
	}

	public void Reset(){
		B_Moving = false;
		b_PlayerTrigger = false;
		Dectetion.enabled = true;
		// Pending tweens are cancelled before the position is restored, so a move already under
		// way does not carry the platform off again.
		LeanTween.cancel (Platform.transform.parent.gameObject);
		Platform.transform.parent.localPosition = InitialPosiiton;
		CurrentNumber = 0;
		animator.SetBool ("GetOn", false);
		animator.SetBool ("Move", false);
	}
}
