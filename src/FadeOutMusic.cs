using UnityEngine;
using System.Collections;

public class FadeOutMusic : MonoBehaviour {

	public AudioSource AS;

	public void FadeOut()
	{
		StartCoroutine(I_FadeOut());
	}

	IEnumerator I_FadeOut()
	{	
		if(AS != null)
		{
			// One step a frame, a second from full volume; while the time scale is 0 it waits.
			while(AS.volume > 0)
			{
				AS.volume -= 1f * Time.deltaTime;
				yield return null;
			}
			AS.Stop();
		}
	}
	
	public void FadeIn()
	{
		StartCoroutine(I_FadeIn());
	}

	IEnumerator I_FadeIn()
	{
		if(AS != null)
		{
			AS.Play();
			while(AS.volume < 1)
			{
				AS.volume += 0.5f * Time.deltaTime;
				yield return null;
			}
		}
	}
}
