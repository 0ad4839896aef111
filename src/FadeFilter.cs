/*
 * Full-screen fade overlay that runs the level reset. FadeOutReset raises ResetEventEarly,
 * disables the event manager and fades to opaque over 2 s. Next it resets UI positions, raises
 * ResetEvent for listeners such as CheckpointManager, and fades back to clear while spawning the
 * UI. The event manager returns after 0.5 s and the buttons once the fade ends. Both events are
 * static, so their handlers outlive any one instance until Clear empties them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FadeFilter : MonoBehaviour {

	public UIController UICon;
	public GameObject EventManager;
	public AchievementBaseclass achivement;
	public delegate void DReset();
	public static event DReset ResetEvent;  
	public delegate void DResetEarly();
	public static event DResetEarly ResetEventEarly; 
	
	void BlankFunction()
	{

	}
	
	void Start()
	{
		// The empty handler gives ResetEventEarly a subscriber once any instance starts; Clear
		// removes it as well.
		ResetEventEarly += BlankFunction;
	}


	public static void Clear(){
		ResetEventEarly = null;
		ResetEvent = null;
	}

	public void FadeOut(System.Action finish , float time)
	{
		// Alpha 0 clears the overlay; the FadeIn overloads go to 1, fully opaque.
		int id = LeanTween.alpha(gameObject,0f,time).id;
		LTDescr descr = LeanTween.descr (id);
		descr.setOnComplete (finish);
	}

	public void FadeOut(System.Action finish)
	{
		int id = LeanTween.alpha(gameObject,0f,1f).id;
		LTDescr descr = LeanTween.descr (id);
		descr.setOnComplete (finish);
	}

	public void FadeOut(float time)
	{
		LeanTween.alpha(gameObject,0f,time);
	}

	public void FadeOut()
	{
		LeanTween.alpha(gameObject,0f,2f);
	}

	public void FadeIn(System.Action finish, float time)
	{
		int id = LeanTween.alpha(gameObject,1f,time).id;
		LTDescr descr = LeanTween.descr (id);
		descr.setOnComplete (finish);
	}

	public void FadeIn(System.Action finish)
	{
		int id = LeanTween.alpha(gameObject,1f,2f).id;
		LTDescr descr = LeanTween.descr (id);
		descr.setOnComplete (finish);
	}

	public void FadeIn(float time)
	{
		LeanTween.alpha(gameObject,1f,time);
	}

	public void FadeIn()
	{
		LeanTween.alpha(gameObject,1f,2f);
	}

	public void FadeInSpawn()
	{
		UICon.Spawn();
		LeanTween.alpha(gameObject,0f,2f).setOnComplete(FadeInSpawnComplete);
		StartCoroutine (DelayEvent ());

	}

	IEnumerator DelayEvent() {
		// The event manager comes back 0.5 s into the 2 s fade, before FadeInSpawnComplete
		// re-enables the buttons.
		yield return new WaitForSeconds(0.5f);
		EventManager.SetActive(true);
	}

	void FadeInSpawnComplete()
	{
		UICon.EnableButtonFunction();
	}

	public void FadeOutReset()
	{
		if(achivement != null)
		{
			achivement.StopAchievementReset();
		}
		ResetEventEarly.Invoke ();
		EventManager.SetActive (false);
		LeanTween.alpha(gameObject ,1f,2f).setOnComplete(FadeOutCompleteReset);
	}

	void FadeOutCompleteReset()
	{
		UICon.ResetUIPosition();
		ResetEvent.Invoke();
		FadeInSpawn();
	}

	public void FadeOutResetNoSpawnUI()
	{
		ResetEventEarly.Invoke ();
		int id = LeanTween.alpha(gameObject,1f,2f).id;
		LTDescr descr = LeanTween.descr (id);
		descr.setOnComplete (FadeOutCompleteResetNoSpawnUI);
	}

	void FadeOutCompleteResetNoSpawnUI()
	{
		UICon.ResetUIPosition();
		ResetEvent.Invoke();
		// This variant holds opaque for 1 s, then fades back without spawning UI or touching the
		// event manager or buttons.
		LeanTween.alpha(gameObject,0f,2f).setDelay(1f);
	}

	public void RemoveAllEvent()
	{

	}
}
