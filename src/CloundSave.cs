using UnityEngine;

/// <summary>
/// There is no cloud here: Save writes out the progress already set in PlayerPrefs.
/// </summary>
public class CloundSave : MonoBehaviour {

	public void Save ()
	{
		PlayerPrefs.Save();
	}
}
