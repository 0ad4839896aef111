using UnityEngine;
using UnityEngine.UI;

public class UISnap : MonoBehaviour {

	public bool FaithBar;
	public bool ExitButton;
	public float SnapX;
	public float SnapY;
	public GameObject ResetButton;

	/// <summary>
	/// OnTriggerStay runs every physics step while overlapping, so the tagged collider's parent is
	/// held in place. The tagged collider must have a parent.
	/// </summary>
	void OnTriggerStay(Collider other){
		if (FaithBar) {
			if (other.tag == "FaithPlatform") {
				GameObject x = other.transform.parent.gameObject;
				x.transform.localPosition = new Vector3 (x.transform.localPosition.x, SnapY, x.transform.localPosition.z);
				// The reset button is kept 1.5 below the faith platform.
				ResetButton.transform.localPosition = new Vector3 (ResetButton.transform.localPosition.x, SnapY - 1.5f, ResetButton.transform.localPosition.z);
			}
		}

        if (ExitButton) {
            if (other.tag == "ExitTransfer") {
                GameObject g = other.transform.parent.gameObject;

                g.transform.localPosition = new Vector3(SnapX, SnapY, g.transform.localPosition.z);
            }
        }
    }
}
