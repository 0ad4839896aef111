using UnityEngine;

/// <summary>
/// A watchtower guard: hidden until the tower sends it out, then it runs at the hero.
/// </summary>
public class Level5_Thug5_9 : EnemyMovement
{
	bool b_StartAI;

	public void startAI()
	{
		b_StartAI = true;
		Run(-1);
	}

	/// <summary>
	/// Only a guard that was sent out has a start pose to return to (Start runs when it is first
	/// activated); every guard goes back into hiding.
	/// </summary>
	public override void Reset()
	{
		if (b_StartAI)
		{
			b_StartAI = false;
			base.Reset();
		}
		gameObject.SetActive(false);
	}
}
