/*
 * Snap target for the draggable exit button. When an ExitTransfer collider enters, it starts the
 * exit's drag animation unless this is the exit door, runs the subclass hook, and tweens the
 * collider's parent to a snap point chosen by ScreenSize; any other value gets no snap. Update
 * releases the snap through OffTriggerFunction once that button reports B_Drag.
 */
using UnityEngine;

public class ExitObject : MonoBehaviour {

	public Vector3 SnapPositionIphone;
	public Vector3 SnapPositionIpad;
	public ParticleSystem HintParticle;
	public UIExit Exit;
	GameObject SnappedButton;
	public bool b_ExitDoor;
	private string ScreenSize;

	protected virtual void Start ()
	{
		ScreenSize = PlayerPrefs.GetString ("ScreenSize");
		Exit.ExitHintStart += PlayHint;
		Exit.ExitHintEnd += StopHint;
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "ExitTransfer")
		{
			if(!b_ExitDoor)
			{
				Exit.OnDragAnimation();
			}

			// The subclass hook runs before the snap, and before SnappedButton is assigned.
			OnTriggerFunction();

			SnappedButton = other.transform.parent.gameObject;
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
		SnappedButton = null;
	}

	/// <summary>
	/// Subclass hook that no code in this class calls.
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
			// GetComponent runs every frame while snapped, so the snapped object must carry
			// UIExit.
			if(SnappedButton.GetComponent<UIExit>().B_Drag)
			{
				OffTriggerFunction();
			}
		}
	}

	public virtual void Reset()
	{
		HintParticle.Stop();
		HintParticle.Clear();
	}
}
