using UnityEngine;

/// <summary>
/// A walker that carries the pause button in its slot: a golem pause stops it, the unpause sends
/// it on to the right.
/// </summary>
public class Golem : EnemyMovement {

	public bool B_SlotMode;

	/// <summary>
	/// The pause button is dragged off the golem, which stands still.
	/// </summary>
	public void PausePress ()
	{
		B_SlotMode = false;
		Stand();
	}

	public void WalkRightPause ()
	{
		Stop();
	}

	public void StickPauseButton ()
	{
		B_SlotMode = true;
	}

	public void UIUnpause ()
	{
		Walk2(1);
	}
}
