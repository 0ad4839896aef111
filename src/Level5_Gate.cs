using UnityEngine;

/// <summary>
/// The scene-7 gate, opened by the lever.
/// </summary>
public class Level5_Gate : MonoBehaviour
{
	public Animator animator;

	public void OpenDoor()
	{
		animator.SetBool("Open", true);
	}

	public void Reset()
	{
		animator.SetBool("Open", false);
	}
}
