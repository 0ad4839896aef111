/*
 * When the player enters, calls the manager method named after this object through SendMessage,
 * then disables itself so it fires once.
 */
using UnityEngine;

public class CheckPoint : MonoBehaviour {

	CheckpointManager CM;

	void Start ()
	{
		CM = GameObject.FindGameObjectWithTag ("CheckpointManager").GetComponent<CheckpointManager>();
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "Player")
		{
			CM.SendMessage(name);
			gameObject.SetActive(false);
		}
	}
}
