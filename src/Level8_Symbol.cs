using UnityEngine;
using System.Collections;
using System;
/// <summary>
/// Animates four symbol objects. FadeIn stores the callback, then after 2 s fades all four to full
/// alpha over 2 s. When the Pause fade ends, a further 2 s wait follows, then all four move to
/// local zero and shrink to nothing over 2 s, and the stored callback runs when the Pause move
/// ends. From then on, Update rotates this object around each symbol every frame.
/// </summary>
public class Level8_Symbol : MonoBehaviour {

	public GameObject Pause;
	public GameObject Mute;
	public GameObject Exit;
	public GameObject Reset;
	Action OnFinish;
	bool B_StartRotate;
	// Use this for initialization
	void Start () {
	
	}
	
	public void FadeIn(Action Finish){
		LeanTween.alpha (Pause, 1, 2f).setOnComplete (TweenIn).setDelay(2f);
		LeanTween.alpha (Mute, 1, 2f).setDelay (2f);
		LeanTween.alpha (Exit, 1, 2f).setDelay (2f);
		LeanTween.alpha (Reset, 1, 2f).setDelay (2f);
		OnFinish = Finish;
	}

	void TweenIn(){
		StartCoroutine (DelayTweenIn ());
	}

	IEnumerator DelayTweenIn(){
		yield return new WaitForSeconds (2f);
		// Only the Pause tween carries the callback, so OnFinish runs once, when that move ends.
		LeanTween.moveLocal (Pause, Vector3.zero, 2f).setOnComplete (OnFinish);
		LeanTween.moveLocal (Mute, Vector3.zero, 2f);
		LeanTween.moveLocal (Exit, Vector3.zero, 2f);
		LeanTween.moveLocal (Reset, Vector3.zero, 2f);
		LeanTween.scale (Pause, Vector3.zero, 2f);
		LeanTween.scale (Mute, Vector3.zero, 2f);
		LeanTween.scale (Exit, Vector3.zero, 2f);
		LeanTween.scale (Reset, Vector3.zero, 2f);
		B_StartRotate = true;
	}

	void Update(){

		// Nothing clears B_StartRotate, so once started the four rotations of 100 degrees per
		// second each run every frame for the life of the object.
		if (B_StartRotate) {
			transform.RotateAround (Pause.transform.position, -Vector3.forward, 100 * Time.deltaTime);
			transform.RotateAround (Mute.transform.position, -Vector3.forward, 100 * Time.deltaTime);
			transform.RotateAround (Exit.transform.position, -Vector3.forward, 100 * Time.deltaTime);
			transform.RotateAround (Reset.transform.position, -Vector3.forward, 100 * Time.deltaTime);
		}
	}
	

}
