/*
 * Trigger that sends its own name, as a method name, to the tagged EventManager. It fires for a
 * living player when Player is set and for Object-tagged colliders when Object is set.
 */
using UnityEngine;

public class Event : MonoBehaviour {

	public bool Player;
	public bool Object;
	EventManager EM;
	
	void Start()
	{
		EM = GameObject.FindGameObjectWithTag ("EventManager").GetComponent<EventManager> ();
	}

	void OnTriggerEnter(Collider other)
	{
		if (Player) {
			if (other.tag == "Player" && !other.gameObject.GetComponent<UriMovement>().b_Die) {
				EM.SendMessage (name);
			}
		}
		if (Object) {
			if (other.tag == "Object") {
				EM.SendMessage (name);
			}
		}
	}
}
