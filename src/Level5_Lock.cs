using UnityEngine;

/// <summary>
/// A scene-4 lock. Reset rewinds its animator to the "Initial" state.
/// </summary>
public class Level5_Lock : MonoBehaviour
{
	public Animator animator;

	public void Reset()
	{
		animator.SetTrigger("Initial");
	}
}
