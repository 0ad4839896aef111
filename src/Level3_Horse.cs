/*
 * Fires the Start trigger on its assigned animator when StartAnimation is called.
 */
using UnityEngine;

public class Level3_Horse : MonoBehaviour
{
	public Animator animator;

	public void StartAnimation()
	{
		animator.SetTrigger("Start");
	}
}
