using System.Collections;
using UnityEngine;

public class Level3_SignBoard : MonoBehaviour
{
	public GameObject HintObject;

	/// <summary>
	/// The hint is gone again after 9 seconds, when Level3_Hint2_2Delay zooms the camera out.
	/// </summary>
	public IEnumerator Hint()
	{
		LeanTween.alpha(HintObject, 1f, 1f);
		yield return new WaitForSeconds(8);
		LeanTween.alpha(HintObject, 0f, 1f);
	}
}
