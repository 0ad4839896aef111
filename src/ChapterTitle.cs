/*
 * Plays a chapter title as a chain of LeanTween callbacks: the big title fades in over 2 s, the
 * lines scale out over 1.5 s, the subtitle fades in over 1 s, then after a 1 s wait everything
 * fades and LevelController.LoadLevel runs. Sprites are swapped in the same Start call that begins
 * the first fade.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ChapterTitle : MonoBehaviour {

	public GameObject LeftLine;
	public GameObject RightLine;
	public GameObject SubTitle;
	public GameObject BigTitle;
	public LevelController LevelController;
	public Sprite ENBig;
	public Sprite ENSmall;
	public Sprite CN_SBig;
	public Sprite CN_SSmall;
	public Sprite CN_TBig;
	public Sprite CN_TSmall;
	public Sprite JPBig;
	public Sprite JPSmall;
	public Sprite INDBig;
	public Sprite INDSmall;
	public Sprite ThaiBig;
	public Sprite ThaiSmall;
	private int Language;

	void Start ()
	{
		LeanTween.alpha(BigTitle,1f,2f).setOnComplete(BigTitleFinish);

		// Values 1 to 6 pick a sprite pair; 0, a missing key or any other value keeps the sprites
		// set in the scene.
		Language = PlayerPrefs.GetInt ("Languague");
		
		switch(Language)
		{
		case 1:
			BigTitle.GetComponent<SpriteRenderer>().sprite = ENBig;
			SubTitle.GetComponent<SpriteRenderer>().sprite = ENSmall;
			break;
		case 2:
			BigTitle.GetComponent<SpriteRenderer>().sprite = CN_SBig;
			SubTitle.GetComponent<SpriteRenderer>().sprite = CN_SSmall;
			break;
		case 3:
			BigTitle.GetComponent<SpriteRenderer>().sprite = CN_TBig;
			SubTitle.GetComponent<SpriteRenderer>().sprite = CN_TSmall;
			break;
		case 4:
			BigTitle.GetComponent<SpriteRenderer>().sprite = JPBig;
			SubTitle.GetComponent<SpriteRenderer>().sprite = JPSmall;
			break;
		case 5:
			BigTitle.GetComponent<SpriteRenderer>().sprite = INDBig;
			SubTitle.GetComponent<SpriteRenderer>().sprite = INDSmall;
			break;
		case 6:
			BigTitle.GetComponent<SpriteRenderer>().sprite = ThaiBig;
			SubTitle.GetComponent<SpriteRenderer>().sprite = ThaiSmall;
			break;
		}
	}

	public void BigTitleFinish()
	{
		// The negative x scale mirrors the right line against the left one.
		LeanTween.scale(RightLine,new Vector3(-5f,8f,1f),1.5f);
		LeanTween.scale(LeftLine,new Vector3(5f,8f,1f),1.5f).setOnComplete(LineFinish);
	}

	public void LineFinish()
	{
		LeanTween.alpha(SubTitle,1f,1f).setOnComplete(SubTitleFinish);
	}

	public void SubTitleFinish()
	{
		StartCoroutine(DelayFadeOut());	
	}

	IEnumerator DelayFadeOut() 
	{
		yield return new WaitForSeconds(1);
		FadeOut();
		// LoadLevel hands FinishFadeOut, which calls FadeOut on this title again, to
		// UIController.FilterFadeOut.
		this.LevelController.LoadLevel();
	}

	public void FadeOut()
	{
		LeanTween.alpha(SubTitle,0f,1.5f);
		LeanTween.alpha(BigTitle,0f,1.5f);
		LeanTween.alpha(LeftLine,0f,1.5f);
		LeanTween.alpha(RightLine,0f,1.5f);
		// The 4 s destroy delay outlasts the 1.5 s fades.
		Destroy(gameObject, 4f);
	}
}
