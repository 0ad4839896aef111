/*
 * Door exit: on player contact it starts the turn-out and fades itself out, then turns the player
 * left or right and disables itself. It stays active if neither flag is set.
 */
using UnityEngine;

public class DoorOut : MonoBehaviour {

	public bool TurnLeft;
	public bool TurnRight;

	public GameObject Player;

	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "Player")
		{
			FinishOut();
			Player.GetComponent<UriMovement>().TurnMidOut();
		}
	}
	
	void FinishOut()
	{
		LeanTween.alpha(gameObject,0f,.5f).setOnComplete(FadeOutFinish);
	}
	
	void FadeOutFinish()
	{
		if(TurnLeft)
		{
			Player.GetComponent<UriMovement>().TurnLeft();
			gameObject.SetActive(false);
		}
		else if(TurnRight)
		{
			Player.GetComponent<UriMovement>().TurnRight();
			gameObject.SetActive(false);
		}
	}
}
