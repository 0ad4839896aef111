using UnityEngine;
using System.Collections;

/// <summary>
/// The hero walks by itself in Direction until something pauses it. It stands at the start of a
/// level until a level controller, an event or an animation event sets it going.
/// </summary>
public class UriMovement : MonoBehaviour {

	public GameObject Uri;
	public int Direction = 1;
	public float WalkSpeed;
	public float RunSpeed;
	public float JumpHeight;
	public bool b_Die;
	public bool ShadowLayer;
	public UIController uiController;

	CharacterController Controller;
	Animator animator;
	Transform InitialParent;
	Vector3 UriInitialPosition;
	bool B_Pause = true;
	bool B_Run;
	bool B_GolemPause;

	void Start ()
	{
		Controller = GetComponent<CharacterController>();
		animator = Uri.GetComponent<Animator>();
		InitialParent = transform.parent;
		UriInitialPosition = Uri.transform.localPosition;
	}

	void Update ()
	{
		if(!B_Pause)
		{
			float speed = WalkSpeed;
			if(B_Run)
			{
				speed = RunSpeed;
			}
			Controller.Move(new Vector3(Direction * speed, 0, 0) * Time.deltaTime);
		}
	}

	/// <summary>
	/// Puts the hero back at the checkpoint pose. It is left standing, as it was when the pose was
	/// taken.
	/// </summary>
	public void Reset(Vector3 localPosition, Vector3 modelEuler, int direction)
	{
		StopAllCoroutines();
		LeanTween.cancel(gameObject);
		LeanTween.cancel(Uri);
		// The pose was taken under the starting parent; a platform may still be carrying the hero.
		transform.parent = InitialParent;
		transform.localPosition = localPosition;
		// A jump cut short by the cancel would leave the model in the air.
		Uri.transform.localPosition = UriInitialPosition;
		Uri.transform.localEulerAngles = modelEuler;
		Direction = direction;
		b_Die = false;
		B_GolemPause = false;
		animator.SetBool("Jump", false);
		PauseMovement();
	}

	public void PauseMovement()
	{
		B_Pause = true;
		animator.SetBool("Walk", false);
		animator.SetBool("Run", false);
	}

	/// <summary>
	/// With true, a resume still waiting from UnPauseMovement(delay) is dropped as well, so the
	/// hero stays put until told otherwise.
	/// </summary>
	public void PauseMovement(bool stopDelayed)
	{
		if(stopDelayed)
		{
			StopAllCoroutines();
		}
		PauseMovement();
	}

	/// <summary>
	/// Stops the hero and drops any waiting resume, so only the resume that follows counts.
	/// </summary>
	public void PauseMovementFreeze()
	{
		PauseMovement(true);
	}

	public void UnPauseMovement()
	{
		Walk();
	}

	public void UnPauseMovement(float delay)
	{
		StartCoroutine(DelayUnPause(delay, 1));
	}

	/// <summary>
	/// Type 1 walks, type 2 runs.
	/// </summary>
	public void UnPauseMovement(float delay, int type)
	{
		StartCoroutine(DelayUnPause(delay, type));
	}

	IEnumerator DelayUnPause(float delay, int type)
	{
		yield return new WaitForSeconds(delay);
		if(type == 2)
		{
			Run();
		}
		else
		{
			Walk();
		}
	}

	public void Walk()
	{
		B_Run = false;
		B_Pause = false;
		animator.SetBool("Run", false);
		animator.SetBool("Walk", true);
	}

	public void Run()
	{
		B_Run = true;
		B_Pause = false;
		animator.SetBool("Walk", false);
		animator.SetBool("Run", true);
	}

	public void LookUp()
	{
		PauseMovement();
		animator.SetTrigger("LookUp");
	}

	public void TurnLeft()
	{
		Turn(-1, 270);
	}

	public void TurnRight()
	{
		Turn(1, 90);
	}

	void Turn(int direction, float modelY)
	{
		// A turn still running from TurnMidOut would otherwise overwrite this facing when it ends.
		LeanTween.cancel(Uri);
		Direction = direction;
		Vector3 euler = Uri.transform.localEulerAngles;
		Uri.transform.localEulerAngles = new Vector3(euler.x, modelY, euler.z);
		Walk();
	}

	/// <summary>
	/// Turns the model into the door, then calls finish.
	/// </summary>
	public void TurnMidIn(System.Action finish)
	{
		LeanTween.rotateLocal(Uri, new Vector3(0, 180, 0), 0.5f).setOnComplete(finish);
	}

	/// <summary>
	/// Turns the model back out of the door to face the camera.
	/// </summary>
	public void TurnMidOut()
	{
		LeanTween.rotateLocal(Uri, new Vector3(0, 0, 0), 0.5f);
	}

	public void GolemPauseMovement()
	{
		B_GolemPause = true;
		PauseMovement();
	}

	public void GolemUnpauseMovement()
	{
		B_GolemPause = false;
		UnPauseMovement();
	}

	/// <summary>
	/// Resumes only when a golem pause stopped the hero.
	/// </summary>
	public void UnpauseCharacter()
	{
		if(B_GolemPause)
		{
			GolemUnpauseMovement();
		}
	}

	// Animation events

	public void Jumpping()
	{
		Jumpping(JumpHeight);
	}

	/// <summary>
	/// Lifts the model by height and brings it back down.
	/// </summary>
	public void Jumpping(float height)
	{
		animator.SetBool("Jump", true);
		LeanTween.moveLocalY(Uri, UriInitialPosition.y + height, 0.5f).setOnComplete(Fall);
	}

	void Fall()
	{
		LeanTween.moveLocalY(Uri, UriInitialPosition.y, 0.5f);
	}

	public void EndJump()
	{
		animator.SetBool("Jump", false);
	}

	/// <summary>
	/// Moves on again in the current gait.
	/// </summary>
	public void LandingUnpause()
	{
		if(B_Run)
		{
			Run();
		}
		else
		{
			Walk();
		}
	}

	public void LandingStop()
	{
		PauseMovement();
	}

	public void UriCapeOff()
	{
		animator.SetBool("Cape", false);
	}
}
