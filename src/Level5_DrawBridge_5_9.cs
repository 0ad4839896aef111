using UnityEngine;

/// <summary>
/// The scene-9 draw bridge. Reset rewinds its animator to the "Initial" state.
/// </summary>
public class Level5_DrawBridge_5_9 : MonoBehaviour
{
	public Animator animator;

	public void Reset()
	{
		animator.SetTrigger("Initial");
	}
}
