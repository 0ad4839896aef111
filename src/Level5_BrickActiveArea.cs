using UnityEngine;

/// <summary>
/// The scene-5 brick area. Reset rewinds its animator to the "Initial" state.
/// </summary>
public class Level5_BrickActiveArea : MonoBehaviour
{
	public Animator animator;

	public void Reset()
	{
		animator.SetTrigger("Initial");
	}
}
