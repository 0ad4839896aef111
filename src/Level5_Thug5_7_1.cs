using UnityEngine;

/// <summary>
/// The scene-7 thug that runs at the hero once the gate is open.
/// </summary>
public class Level5_Thug5_7_1 : EnemyMovement
{
	public bool b_StartAI;

	public void StartAI()
	{
		b_StartAI = true;
		Run(-1);
	}

	public void ResetEarly()
	{
		Stop();
	}

	public override void Reset()
	{
		b_StartAI = false;
		base.Reset();
	}
}
