using UnityEngine;

public class ParticleIgnoreTimeScale : MonoBehaviour {
	private ParticleSystem PS;

	// Use this for initialization
	void Start () {
		PS = GetComponent<ParticleSystem>();
	}
	
	// Update is called once per frame
	void Update () {
		// Only steps the particles while time is paused, so they still animate.
		if (Time.timeScale < 0.01f) {
			PS.Simulate(Time.unscaledDeltaTime, true, false);
		}
	}
}
