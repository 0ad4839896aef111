using UnityEngine;

/// <summary>
/// The level-3 guard: turns to watch the snakes while the flute plays, and back when it stops.
/// </summary>
public class Level3_Guard : EnemyMovement
{
	public void LookSnake()
	{
		animator.SetBool("LookSnake", true);
	}

	public void NoLookSnake()
	{
		animator.SetBool("LookSnake", false);
	}

	public override void Reset()
	{
		base.Reset();
		animator.SetBool("LookSnake", false);
	}
}
