using System.Collections;
using UnityEngine;

public class Level3_ShoutingGuy : MonoBehaviour
{
	public Animator animator;

	/// <summary>
	/// Shouts while the camera holds on him; the 10 seconds match the wait in Level3_Hint2Delay
	/// before the camera moves on to the sign board.
	/// </summary>
	public IEnumerator HintPlayerZoomIn()
	{
		animator.SetBool("Shout", true);
		yield return new WaitForSeconds(10);
		animator.SetBool("Shout", false);
	}

	public void Reset()
	{
		animator.SetTrigger("Initial");
		animator.SetBool("Shout", false);
	}
}
