using UnityEngine;

/// <summary>
/// The book of scene 2 in level 3; Level3_CheckpointManager puts it back for a retry.
/// </summary>
public class BookCharge : MonoBehaviour
{
	Vector3 InitialPosition;
	Vector3 InitialRotation;

	void Start ()
	{
		InitialPosition = transform.localPosition;
		InitialRotation = transform.localEulerAngles;
	}

	/// <summary>
	/// Runs before the screen goes black, so no tween moves the book on during the fade.
	/// </summary>
	public void EarlyReset()
	{
		LeanTween.cancel(gameObject);
	}

	public void Reset()
	{
		transform.localPosition = InitialPosition;
		transform.localEulerAngles = InitialRotation;
	}
}
