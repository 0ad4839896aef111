using UnityEngine;

/// <summary>
/// A patrolling thug: walks toward the hero once its AI starts.
/// </summary>
public class Level5_ThugPetrol : EnemyMovement
{
	public void StartAI()
	{
		Walk2(-1);
	}

	/// <summary>
	/// Turns the thug round once.
	/// </summary>
	public void ShowRotate()
	{
		animator.SetTrigger("Rotate");
	}
}
