using UnityEngine;

/// <summary>
/// The scene-6 thief: plays its steal and runs away.
/// </summary>
public class Level5_Theif : EnemyMovement
{
	public void StartAnimation()
	{
		// Clears an "Initial" still pending from a Reset, so it cannot fire after "Start".
		animator.ResetTrigger("Initial");
		animator.SetTrigger("Start");
		Run(1);
	}

	public override void Reset()
	{
		base.Reset();
		animator.SetTrigger("Initial");
	}
}
