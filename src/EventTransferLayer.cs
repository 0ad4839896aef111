/*
 * On player entry, asks the EventManager to move the player to the 1-based depth layer Layer.
 */
using UnityEngine;

public class EventTransferLayer : MonoBehaviour {

	public int Layer;
	public EventManager EventManager;
	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "Player")
		{
			EventManager.TransferLayer(Layer);
		}
	}
}
