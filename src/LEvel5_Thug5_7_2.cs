using UnityEngine;

/// <summary>
/// The second scene-7 thug. ResetEarly halts it as the screen starts to fade; Reset puts it back.
/// </summary>
public class LEvel5_Thug5_7_2 : EnemyMovement
{
	public void ResetEarly()
	{
		Stop();
	}
}
