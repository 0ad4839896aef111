using UnityEngine;

/// <summary>
/// The scene-5 thug. ResetEarly halts it as the screen starts to fade; Reset puts it back.
/// </summary>
public class Level5_Thug5_6 : EnemyMovement
{
	public void ResetEarly()
	{
		Stop();
	}
}
