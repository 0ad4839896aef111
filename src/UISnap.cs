/*
 * While a FaithPlatform collider stays in this trigger, its parent bar is snapped to SnapY and the
 * reset button to 1.5 below it, the same gap UIReset keeps. The parent of an ExitTransfer collider
 * is snapped to (SnapX, SnapY).
 */
using UnityEngine;
using UnityEngine.UI;

public class UISnap : MonoBehaviour {

	public bool FaithBar;
	public bool ExitButton;
	public float SnapX;
	public float SnapY;
	public GameObject ResetButton;

	void OnTriggerStay(Collider other){
		if (FaithBar) {
			if (other.tag == "FaithPlatform") {
				GameObject bar = other.transform.parent.gameObject;
				bar.transform.localPosition = new Vector3 (bar.transform.localPosition.x, SnapY, bar.transform.localPosition.z);
				ResetButton.transform.localPosition = new Vector3 (ResetButton.transform.localPosition.x, SnapY - 1.5f, ResetButton.transform.localPosition.z);
			}
		}

        if (ExitButton) {
            if (other.tag == "ExitTransfer") {
                GameObject button = other.transform.parent.gameObject;

                button.transform.localPosition = new Vector3(SnapX, SnapY, button.transform.localPosition.z);
            }
        }
    }
}
