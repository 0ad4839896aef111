using UnityEngine;

/// <summary>
/// The key, unlocked at the end of the opening cinematic.
/// </summary>
public class level5_key : MonoBehaviour
{
	public Animator animator;

	public void Unlock()
	{
		animator.SetTrigger("Unlock");
	}
}
