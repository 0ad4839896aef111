using UnityEngine;

/// <summary>
/// The slave of scene 5. ResetEarly halts it as the screen starts to fade; Reset puts it back.
/// </summary>
public class Level5_SlaveMale : EnemyMovement
{
	public void ResetEarly()
	{
		Stop();
	}
}
