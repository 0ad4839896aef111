/*
 * Snaps a button tagged ResetButton to SnapPosition when its trigger enters, and starts or stops a
 * hint particle effect on the UIReset hint events subscribed in Start.
 */
using UnityEngine;

public class ResetObject : MonoBehaviour {

	public Vector3 SnapPosition;
	public ParticleSystem HintParticle;
	public UIReset ResetButton;
	private GameObject SnappedButton;

	// Use this for initialization
	protected virtual void Start () {
		ResetButton.ResetHintStart += PlayHint;
		ResetButton.ResetHintEnd += StopHint;
	}
	
	void OnTriggerEnter(Collider other) {
		if(other.tag == "ResetButton"){
			OnTriggerFunction();
			SnappedButton = other.transform.parent.gameObject;
			// Both axes tween over half a second while z is left unchanged.
			LeanTween.moveLocalX(SnappedButton,SnapPosition.x,0.5f);
			LeanTween.moveLocalY(SnappedButton,SnapPosition.y,0.5f);
		}
	}
	protected virtual void OnTriggerFunction(){
		
	}
	protected virtual void OffTriggerFunction(){
		HintParticle.Stop();
		SnappedButton = null;
	}
	
	protected virtual void PressFunction() {
		
	}


	public void PlayHint() {
		// The guard avoids restarting an effect that is already playing.
		if(!HintParticle.isPlaying)
		HintParticle.Play();
	}
	public void StopHint() {
		HintParticle.Stop();
	}

	
	// Update is called once per frame
	public virtual void Update () {
		if(SnappedButton!= null)
		{
		}
		
	}
	public virtual void Reset() {

		HintParticle.Stop();
	
	}
}
