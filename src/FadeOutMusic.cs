using UnityEngine;

public class FadeOutMusic : MonoBehaviour {

	public AudioSource AS;

	public void FadeOut()
	{	
		if(AS != null)
		{
			// The whole loop runs within a single frame, so the volume drops immediately rather
			// than over time.
			while(AS.volume > 0)
			{
				AS.volume -= 1f * Time.deltaTime;
			}
			AS.Stop();
		}
	}
	
	public void FadeIn()
	{
		if(AS != null)
		{
			AS.Play();
			while(AS.volume < 1)
			{
				AS.volume += 0.5f * Time.deltaTime;
			}
		}
	}
}
