using UnityEngine;

/// <summary>
/// The analytics service is not rebuilt: an event is only logged.
/// </summary>
public class Analytic {

	public static void SendAnalytic (string name)
	{
		Debug.Log("Analytic: " + name);
	}
}
