/*
 * Scrolls two waves from StartPosition to EndPosition at 3 units per second and snaps each back to
 * the start on arrival, so they loop.
 */
using UnityEngine;

public class Level8_WaterFallAnimation : MonoBehaviour {

	public RectTransform Wave1;
	public RectTransform Wave2;
	public Vector3 EndPosition;
	public Vector3 StartPosition;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if (Wave1.transform.localPosition != EndPosition) {
			// MoveTowards lands exactly on EndPosition, so the inequality test does become false
			// and the reset branch is reached.
			Wave1.transform.localPosition = Vector3.MoveTowards(Wave1.transform.localPosition,EndPosition,Time.deltaTime*3);
		} else {
			Wave1.transform.localPosition = StartPosition;
		}
		if (Wave2.transform.localPosition != EndPosition) {
			Wave2.transform.localPosition = Vector3.MoveTowards(Wave2.transform.localPosition,EndPosition,Time.deltaTime*3);
		} else {
			Wave2.transform.localPosition =  StartPosition;
		}
	}
}
