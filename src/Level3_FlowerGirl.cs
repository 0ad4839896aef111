/*
 * Fades its object to transparent over one second, then deactivates it.
 */
using UnityEngine;

public class Level3_FlowerGirl : MonoBehaviour
{
	public void StartFadeOut()
	{
		LeanTween.alpha(gameObject, 0f, 1f).setOnComplete(FadeOutFinish);
	}

	void FadeOutFinish()
	{
		gameObject.SetActive(false);
	}
}
