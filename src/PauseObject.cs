/*
 * Snaps a dragged pause button into a preset position when a trigger tagged PauseStop enters, and
 * shows a hint particle effect while UIPause raises its hint events. While a button is snapped,
 * this object listens to PausePress so subclasses can react through PressFunction. Dragging the
 * button again unsubscribes, clears the hint and forgets the button.
 */
using UnityEngine;

public class PauseObject : MonoBehaviour {

	public Vector3 SnapPositionIphone;
	public Vector3 SnapPositionIpad;
	public ParticleSystem HintParticle;
	public UIPause Pause;
	private GameObject SnappedButton;
	public bool b_PauseDoor;

	private string ScreenSize;
	// Use this for initialization
	protected virtual void Start () {
		ScreenSize = PlayerPrefs.GetString("ScreenSize");
		Pause.PauseHintStart += PlayHint;
		Pause.PauseHintEnd += StopHint;
	}

	protected virtual void OnTriggerEnter(Collider other) {
		if(other.tag == "PauseStop"){
			OnTriggerFunction();
			Pause.PausePress += PressFunction;
			SnappedButton = other.transform.parent.gameObject;

			if(!b_PauseDoor)SnappedButton.GetComponent<UIPause>().PuzzleAnimation();

			// The snap target depends on the stored aspect string, and any other value leaves the
			// button where it is.
			if(ScreenSize == "16:9"){
				LeanTween.moveLocalX(SnappedButton,SnapPositionIphone.x,0.5f);
				LeanTween.moveLocalY(SnappedButton,SnapPositionIphone.y,0.5f);
			}else if(ScreenSize == "4:3"){
				LeanTween.moveLocalX(SnappedButton,SnapPositionIpad.x,0.5f);
				LeanTween.moveLocalY(SnappedButton,SnapPositionIpad.y,0.5f);
			}else{
			}
		}
	}
	protected virtual void OnTriggerFunction(){

	}
	protected virtual void OffTriggerFunction(){
		Pause.PausePress -= PressFunction;
		HintParticle.Stop();
		HintParticle.Clear();
		SnappedButton = null;
	}

	public virtual void PressFunction() {
	}

	public void PlayHint() {
		if(!HintParticle.isPlaying){
			HintParticle.Play();
			// Advances the effect by one unscaled frame so it shows movement even when the time
			// scale is zero.
			HintParticle.Simulate(Time.unscaledDeltaTime,true,false);
		}
	}
	public void StopHint() {
		HintParticle.Stop();
		HintParticle.Clear();
	}

	// Update is called once per frame
	protected virtual void Update () {
		if(SnappedButton!= null && SnappedButton.GetComponent<UIPause>().B_Drag)
		{
			OffTriggerFunction();
		}
	}
	public virtual void Reset() {

		HintParticle.Stop();
		HintParticle.Clear();
			
	}
}
