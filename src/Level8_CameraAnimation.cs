/*
 * Drives the level's camera moves as coroutines started from public methods. Each loop calls
 * SmoothDamp once per frame on the main camera's orthographic size and/or local position (Camera2
 * and Camera3 move this rig instead). A loop ends once a threshold just short of the target is
 * crossed, not on exact arrival. Zoom-outs choose their size from ScreenSize: 13.45 for "16:9", 18
 * for "4:3". The SmoothDamp velocity fields are shared by every coroutine, so two moves started
 * together feed each other's speed. Some sequences chain through tween callbacks into the player
 * animator, the UI fade and the level load.
 */
using UnityEngine;
using System.Collections;

public class Level8_CameraAnimation : CameraAnimation {

	/// <summary>
	/// SmoothDamp velocity for the orthographic size, shared by every zoom coroutine.
	/// </summary>
	private float size;
	/// <summary>
	/// SmoothDamp velocity for positions; Camera1 and Camera2 use the inherited lower-case velocity
	/// instead.
	/// </summary>
	Vector3 Velocity;
	public UIController UICont;
	public GameObject Sky;
	public Animator PlayerAnimator;
	public GameObject FadeFilter;
	public Animator LostusGirl;
	public GameObject Title;
	public Level8_CheckPointManager CK;

	IEnumerator Camera1(){
		if (ScreenSize == "16:9") {
			
			// Stops at 13.44 rather than the target 13.45, so the loop ends within 0.01 of the
			// target and does not wait for SmoothDamp to land on it exactly.
			while (MainCamera.orthographicSize < 13.44f) {
				MainCamera.orthographicSize = Mathf.SmoothDamp (MainCamera.orthographicSize, 13.45f, ref size, 2f);
				MainCamera.transform.localPosition = Vector3.SmoothDamp (MainCamera.transform.localPosition, new Vector3 (0f, 0f, 0f), ref velocity, 2f);
				// WaitForSeconds(0) resumes on a later frame, so each pass is one step per frame.
				yield return new WaitForSeconds (0f);
			}
		} else if (ScreenSize == "4:3") {
			
			while (MainCamera.orthographicSize < 17.99f) {
				MainCamera.orthographicSize = Mathf.SmoothDamp (MainCamera.orthographicSize, 18f, ref size, 2f);
				MainCamera.transform.localPosition = Vector3.SmoothDamp (MainCamera.transform.localPosition, new Vector3 (0f, 0f, 0f), ref velocity, 2f);
				yield return new WaitForSeconds (0f);
			}
		}
		// The bars leave and the UI fades in once the zoom finishes, or straight away when the
		// ratio matches neither case.
		EndCinematic ();
		UICont.UIFadeIn (true);
	}
	
	public void Level8_Scene1(){
		StartCoroutine(Camera1());
	}

	IEnumerator Camera2(){
		
		// Moves this transform, not MainCamera, toward y 36 with a 3 s smooth time; the loop ends
		// once y passes 35.99.
		while(transform.localPosition.y < 35.99f){
			transform.localPosition = Vector3.SmoothDamp(transform.localPosition, new Vector3(240,36f,-30f),ref velocity,3f);
			yield return new WaitForSeconds(0f);
		}
	}

	IEnumerator Camera3(){
		while(transform.localPosition.y < 71.5f){
			transform.localPosition = Vector3.SmoothDamp(transform.localPosition, new Vector3(240,72.2f,-30f),ref Velocity,2f);
			yield return new WaitForSeconds(0f);
		}
	}

	/// <summary>
	/// Type 1 starts Camera2 and type 2 starts Camera3; any other value does nothing.
	/// </summary>
	public void ElevatorTransition(int type){
		if (type == 1) {
			StartCoroutine (Camera2 ());
		}
		if (type == 2) {
			StartCoroutine (Camera3 ());
		}
	}

	public void WaterFallCamera1(){
		StartCoroutine (I_WaterFallCamera1 ());
	}

	IEnumerator I_WaterFallCamera1(){
		// The loop tests only the size, which ends at 5.8 on the way to 5, so the position may
		// still be short of (0, -7, 0) when the easing stops.
		while(MainCamera.orthographicSize > 5.8f){
			MainCamera.orthographicSize = Mathf.SmoothDamp (MainCamera.orthographicSize, 5f, ref size, 3f);
			MainCamera.transform.localPosition = Vector3.SmoothDamp(MainCamera.transform.localPosition,new Vector3(0f,-7f,0f),ref Velocity,3f);
			yield return new WaitForSeconds(0f);
		}
	}

	public void WaterFallCamera2(){
		StartCoroutine (I_WaterFallCamera2 ());
	}

	IEnumerator I_WaterFallCamera2(){

		// The bars are removed before the zoom-out, and the 0.5 s smooth time makes this return
		// much quicker than the others; a ratio other than the two listed moves nothing.
		EndCinematic ();
		if (ScreenSize == "16:9") {
			while(MainCamera.orthographicSize < 13.44f){
				MainCamera.orthographicSize = Mathf.SmoothDamp(MainCamera.orthographicSize,13.45f,ref size,0.5f);
				MainCamera.transform.localPosition = Vector3.SmoothDamp(MainCamera.transform.localPosition,new Vector3(0f,0f,0f),ref Velocity,0.5f);
				yield return new WaitForSeconds(0f);
			}
		} else if (ScreenSize == "4:3") {
			while(MainCamera.orthographicSize < 17.99f){
				MainCamera.orthographicSize = Mathf.SmoothDamp(MainCamera.orthographicSize,18f,ref size,0.5f);
				MainCamera.transform.localPosition = Vector3.SmoothDamp(MainCamera.transform.localPosition,new Vector3(0f,0f,0f),ref Velocity,0.5f);
				yield return new WaitForSeconds(0f);
			}
		}
	}

	public void WaterFallCamera3(){
		StartCoroutine (I_WaterFallCamera3 ());
	}
	
	IEnumerator I_WaterFallCamera3(){
		// The loop ends on the y position (86 of a 87 target), so the size may still be easing
		// toward 13.45 when the fade starts.
		while(MainCamera.transform.localPosition.y < 86f){
			MainCamera.transform.localPosition = Vector3.SmoothDamp(MainCamera.transform.localPosition,new Vector3(5.7f,87f,0f),ref Velocity,3f);
			MainCamera.orthographicSize = Mathf.SmoothDamp (MainCamera.orthographicSize, 13.45f, ref size, 1f);
			yield return new WaitForSeconds(0f);
		}
		// The filter turns opaque over 1 s; FadeInFinish then snaps the camera to (0, -7, 0) at
		// size 5 behind it, fades it out, and FadeOutFinish fires the player's trigger.
		LeanTween.alpha (FadeFilter, 1, 1).setOnComplete (FadeInFinish);
	}

	public void FadeInFinish(){
		MainCamera.transform.localPosition = new Vector3(0f,-7f,0f);
		MainCamera.orthographicSize = 5;
		LeanTween.alpha (FadeFilter, 0, 1).setOnComplete (FadeOutFinish);
	}

	public void FadeOutFinish(){
		PlayerAnimator.SetTrigger ("LV8Cinematic10");
	}

	IEnumerator I_Scene11(){
		// Stage one zooms to 4 around (-11, 5); stage two pans to (11, -11) while zooming to 3 and
		// ends when x passes 10.9; stage three zooms out by ratio and restores the UI.
		while(MainCamera.orthographicSize > 4.1f){
			MainCamera.transform.localPosition = Vector3.SmoothDamp(MainCamera.transform.localPosition,new Vector3(-11f,5f,0f),ref Velocity,2f);
			MainCamera.orthographicSize = Mathf.SmoothDamp(MainCamera.orthographicSize,4f,ref size,2f);
			yield return new WaitForSeconds(0f);
		}
		while(MainCamera.transform.localPosition.x < 10.9f){
			MainCamera.transform.localPosition = Vector3.SmoothDamp(MainCamera.transform.localPosition,new Vector3(11f,-11f,0f),ref Velocity,2f);
			MainCamera.orthographicSize = Mathf.SmoothDamp(MainCamera.orthographicSize,3f,ref size,2f);
			yield return new WaitForSeconds(0f);
		}
		if (ScreenSize == "16:9") {
			while(MainCamera.orthographicSize < 13.44f){
				MainCamera.transform.localPosition = Vector3.SmoothDamp(MainCamera.transform.localPosition,new Vector3(0f,0f,0f),ref Velocity,2f);
				MainCamera.orthographicSize = Mathf.SmoothDamp(MainCamera.orthographicSize,13.45f,ref size,2f);
				yield return new WaitForSeconds(0f);
			}
		} else if (ScreenSize == "4:3") {
			while(MainCamera.orthographicSize < 17.99f){
				MainCamera.transform.localPosition = Vector3.SmoothDamp(MainCamera.transform.localPosition,new Vector3(0f,0f,0f),ref Velocity,2f);
				MainCamera.orthographicSize = Mathf.SmoothDamp(MainCamera.orthographicSize,18f,ref size,2f);
				yield return new WaitForSeconds(0f);
			}
		}
		EndCinematic ();
		UICont.UIFadeIn (true);
	}

	public void Scene11(){
		// StartCoroutine runs the first loop step at once, so the camera has already moved one
		// frame when StartCinematic is called.
		StartCoroutine (I_Scene11());
		StartCinematic ();
	}

	IEnumerator I_Scene11_Cinematic(){
		while(MainCamera.orthographicSize > 7.01f){
			MainCamera.transform.localPosition = Vector3.SmoothDamp(MainCamera.transform.localPosition,new Vector3(20f,7.6f,0f),ref Velocity,2f);
			MainCamera.orthographicSize = Mathf.SmoothDamp(MainCamera.orthographicSize,7f,ref size,2f);
			yield return new WaitForSeconds(0f);
		}
	}
	
	public void Scene11_Cinematic(){
		StartCoroutine (I_Scene11_Cinematic ());
	}

	public void TreeSceneCamera1(){
		StartCoroutine (I_TreeSceneCamera1 ());
	}

	IEnumerator I_TreeSceneCamera1(){
		yield return new WaitForSeconds (1f);
		// This only pans rightward: if x already starts at -0.2 or beyond, the loop is skipped and
		// Saw is set right after the 1 s wait.
		while(MainCamera.transform.localPosition.x < -0.2f){
			MainCamera.transform.localPosition = Vector3.SmoothDamp(MainCamera.transform.localPosition,new Vector3(0f,-9f,0f),ref Velocity,2f);
			yield return new WaitForSeconds(0f);
		}
		LostusGirl.SetBool ("Saw", true);
	}

	public void TreeSceneCamera2(){
		StartCoroutine (I_TreeSceneCamera2 ());
	}

	IEnumerator I_TreeSceneCamera2(){
		yield return new WaitForSeconds (1f);
		// Unlike the other zooms, any ratio other than "16:9" takes the 18 branch. Each frame also
		// pins the UI camera's size and position to the final framing.
		if (ScreenSize == "16:9") {
			while (MainCamera.orthographicSize < 13.44f) {
				MainCamera.transform.localPosition = Vector3.SmoothDamp (MainCamera.transform.localPosition, new Vector3 (0f, 0f, 0f), ref Velocity, 2.5f);
				MainCamera.orthographicSize = Mathf.SmoothDamp (MainCamera.orthographicSize, 13.45f, ref size, 2.5f);	
				UICont.gameObject.GetComponent<Camera>().orthographicSize = 13.45f;
				UICont.transform.localPosition = new Vector3(0f,0f,0f);
				yield return new WaitForSeconds (0f);
			}
		} else {
			while (MainCamera.orthographicSize < 17.99) {
				MainCamera.transform.localPosition = Vector3.SmoothDamp (MainCamera.transform.localPosition, new Vector3 (0f, 0f, 0f), ref Velocity, 2.5f);
				MainCamera.orthographicSize = Mathf.SmoothDamp (MainCamera.orthographicSize, 18f, ref size, 2.5f);	
				UICont.gameObject.GetComponent<Camera>().orthographicSize = 18f;
				UICont.transform.localPosition = new Vector3(0f,0f,0f);
				yield return new WaitForSeconds (0f);
			}
		}
	}

	public void TreeSceneCamera3(){
		StartCoroutine (I_TreeSceneCamera3 ());
	}
	
	IEnumerator I_TreeSceneCamera3(){
		// Ends at 5.2 on the way to 5, with a slow 3.5 s smooth time.
		while(MainCamera.orthographicSize > 5.2f){
			MainCamera.transform.localPosition = Vector3.SmoothDamp(MainCamera.transform.localPosition,new Vector3(0,-9f,0),ref Velocity,3.5f);
			MainCamera.orthographicSize = Mathf.SmoothDamp(MainCamera.orthographicSize,5f,ref size,3.5f);
			yield return new WaitForSeconds(0f);
		}
	}

	public void Credit2(){
		StartCoroutine (I_Credit2 ());
	}

	IEnumerator I_Credit2(){
		// A slow 5 s smooth time toward size 27 centred at y 8; the loop ends once the size passes
		// 26.9.
		while(MainCamera.orthographicSize < 26.9f){
			MainCamera.transform.localPosition = Vector3.SmoothDamp(MainCamera.transform.localPosition,new Vector3(0f,8f,0f),ref Velocity,5f);
			MainCamera.orthographicSize = Mathf.SmoothDamp(MainCamera.orthographicSize,27f,ref size,5f);
			yield return new WaitForSeconds(0f);
		}
		// The title fades in over 2 s, then LoadScene waits 2 more seconds before handing
		// CK.LoadLevel to the UI filter fade.
		LeanTween.alpha (Title, 1f, 2).setOnComplete (LoadScene);
	}

	public void LoadScene(){
		StartCoroutine (DelayLoadScene ());

	}

	IEnumerator DelayLoadScene(){
		yield return new WaitForSeconds (2f);
		UICont.FilterFadeIn (CK.LoadLevel, 2);
	}
}
