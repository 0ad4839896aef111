/*
 * Eases the object sideways to a per-scene position once MoveNextScene is called, then keeps
 * easing toward it every frame.
 */
using UnityEngine;

public class ParallaxScroll : MonoBehaviour {

	public float ScrollSpeed;
	private Vector3 InitialPosition;
	private float Xposition;
	private bool B_nextscene;


	void Start() {
		InitialPosition = transform.localPosition;
	}

	private Vector3 velocity = Vector3.zero;
	public void MoveNextScene(int SceneNumber) {
		// Target x is measured from the start: scene 2 with ScrollSpeed 5 and start x 1 gives 11.
		Xposition = (SceneNumber*ScrollSpeed)+InitialPosition.x;
		B_nextscene = true;
	}


	void Update () {
		
		if(B_nextscene) {
			transform.position = Vector3.SmoothDamp(transform.position, new Vector3(Xposition,InitialPosition.y,InitialPosition.z), ref velocity, 1f);	
		}
	}

}
