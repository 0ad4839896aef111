/*
 * Snap target for the draggable mute button. When a MuteJump collider enters, it runs the subclass
 * hook, subscribes PressFunction to MutePress, plays the button's puzzle animation unless this is
 * the mute door, and tweens the button to the snap point for ScreenSize. Once the button reports
 * B_Drag, OffTriggerFunction unsubscribes and releases it; Reset also unsubscribes.
 */
using UnityEngine;

public class MuteObject : MonoBehaviour {

	public Vector3 SnapPositionIphone;
	public Vector3 SnapPositionIpad;
	public ParticleSystem HintParticle;
	public UIMute Mute;
	GameObject SnappedButton;
	public bool b_MuteDoor;
	private string ScreenSize;

	protected virtual void Start ()
	{
		ScreenSize = PlayerPrefs.GetString ("ScreenSize");
		Mute.MuteHintStart += PlayHint;
		Mute.MuteHintEnd += StopHint;
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "MuteJump")
		{
			OnTriggerFunction();
			// One handler is added per entry; OffTriggerFunction and Reset each remove one copy.
			Mute.MutePress += PressFunction;
			
			SnappedButton = other.transform.parent.gameObject;

			if(!b_MuteDoor)
			{
				// The animation is called on the entering button's own UIMute, not on the Mute
				// field.
				SnappedButton.GetComponent<UIMute>().PuzzleAnimation();
			}

			if(ScreenSize == "16:9")
			{
				LeanTween.moveLocalX(SnappedButton,SnapPositionIphone.x,.5f);
				LeanTween.moveLocalY(SnappedButton,SnapPositionIphone.y,.5f);
			}
			else if(ScreenSize == "4:3")
			{
				LeanTween.moveLocalX(SnappedButton,SnapPositionIpad.x,.5f);
				LeanTween.moveLocalY(SnappedButton,SnapPositionIpad.y,.5f);
			}
			else 
			{
			}
		}
	}

	protected virtual void OnTriggerFunction()
	{

	}

	protected virtual void OffTriggerFunction()
	{
		HintParticle.Stop();
		HintParticle.Clear();
		Mute.MutePress -= PressFunction;
		SnappedButton = null;
	}

	/// <summary>
	/// Subclass hook that runs on each MutePress while a subscription is held.
	/// </summary>
	protected virtual void PressFunction()
	{
		
	}
	
	public void PlayHint()
	{
		if(!HintParticle.isPlaying)
		{
			HintParticle.Play();
			HintParticle.Simulate(Time.unscaledDeltaTime,true,false);
		}
	}
	
	public void StopHint()
	{
		HintParticle.Stop();
		HintParticle.Clear();
	}
	
	public virtual void Update()
	{
		if(SnappedButton != null)
		{
			if(SnappedButton.GetComponent<UIMute>().B_Drag)
			{
				OffTriggerFunction();
			}
		}
	}

	public virtual void Reset()
	{
		Mute.MutePress -= PressFunction;
		HintParticle.Stop();
		HintParticle.Clear();
	}
}
