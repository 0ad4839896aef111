using UnityEngine;

/// <summary>
/// An unlock is kept in PlayerPrefs as "Achievement" + id; there is no platform achievement service.
/// </summary>
public class AchievementBaseclass : MonoBehaviour {

	// A run counts only from StartAchievement until a reset spoils it.
	private bool b_Run;

	public void StartAchievement ()
	{
		b_Run = true;
	}

	public void StopAchievementReset ()
	{
		b_Run = false;
	}

	public void EndAchivement (string id)
	{
		if (b_Run)
		{
			Unlock(id);
		}
	}

	public void Flute ()
	{
		Unlock("Flute");
	}

	void Unlock (string id)
	{
		PlayerPrefs.SetInt("Achievement" + id, 1);
	}
}
