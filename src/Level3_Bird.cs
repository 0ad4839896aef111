using UnityEngine;

/// <summary>
/// The bird that gives the hero the power to silence (Scene2Event3).
/// </summary>
public class Level3_Bird : MonoBehaviour
{
	public Animator animator;
	public Level3_EventManager EventManager;
	Vector3 InitialPosition;

	void Start ()
	{
		InitialPosition = transform.localPosition;
	}

	public void Unlock()
	{
		// Clears an "Initial" trigger still pending from a Reset, so it cannot fire after "Unlock".
		animator.ResetTrigger("Initial");
		animator.SetTrigger("Unlock");
		// From now on Scene2Event1 stops the hero in place of making it look up.
		EventManager.MuteUnlock = true;
	}

	/// <summary>
	/// Back to the start, with the power not yet given.
	/// </summary>
	public void Reset()
	{
		transform.localPosition = InitialPosition;
		animator.SetTrigger("Initial");
		EventManager.MuteUnlock = false;
	}
}
