/*
 * Door entrance: on player contact it shows the door, pauses the player and turns them in. It then
 * fades this object in, moves the player to the door's x at the set y and z, and fades out. Reset
 * cancels pending tweens.
 */
using UnityEngine;

public class DoorIn : MonoBehaviour {

	public GameObject door;
	public GameObject Player;
	public float PlayerZposition;
	public float PlayerYPosition;

	void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player") {
			door.SetActive(true);
			Player.GetComponent<UriMovement>().PauseMovement(true);
			Player.GetComponent<UriMovement>().TurnMidIn(FinishIn);
		}
	}

	void FinishIn()
	{
		LeanTween.alpha(gameObject,1f,1f).setOnComplete(FadeInFinish);
	}

	void FadeInFinish()
	{
		Player.transform.position = new Vector3(door.transform.position.x,PlayerYPosition,PlayerZposition);
		LeanTween.alpha(gameObject,0f,.1f);
	}

	public void Reset()
	{

		gameObject.SetActive(true);
		door.SetActive(false);
		LeanTween.cancel(door);
		LeanTween.cancel(gameObject);
	}
}
