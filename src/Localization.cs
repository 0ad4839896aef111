/*
 * Sets a sprite renderer's sprite once in Start from the language number stored in PlayerPrefs.
 * DifferentPlatform chooses the _Android set of six sprites instead of the first set.
 */
using UnityEngine;

public class Localization : MonoBehaviour {

	public SpriteRenderer SpriteRenderer;
	public Sprite SpriteEn;
	public Sprite SpriteSC;
	public Sprite SpriteTC;
	public Sprite SpriteJP;
	public Sprite SprtiteIndo;
	public Sprite SpriteThai;
	public Sprite SpriteEn_Android;
	public Sprite SpriteSC_Android;
	public Sprite SpriteTC_Android;
	public Sprite SpriteJP_Android;
	public Sprite SpriteIndo_Android;
	public Sprite SpriteThai_Android;
	int Language;
	public bool DifferentPlatform;

	void Start ()
	{
		// Values 1 to 6 pick En, SC, TC, JP, Indo and Thai in that order in both sets. GetInt
		// returns 0 for a missing key, and 0 or any other unmatched value leaves the sprite the
		// renderer already has.
		Language = PlayerPrefs.GetInt ("Languague");
		if(!DifferentPlatform)
		{
			switch(Language)
			{
			case 1:
				SpriteRenderer.sprite = SpriteEn;
				break;
			case 2:
				SpriteRenderer.sprite = SpriteSC;
				break;
			case 3:
				SpriteRenderer.sprite = SpriteTC;
				break;
			case 4:
				SpriteRenderer.sprite = SpriteJP;
				break;
			case 5:
				SpriteRenderer.sprite = SprtiteIndo;
				break;
			case 6:
				SpriteRenderer.sprite = SpriteThai;
				break;
			}	
		}else
		{
			switch(Language)
			{
			case 1:
				SpriteRenderer.sprite = SpriteEn_Android;
				break;
			case 2:
				SpriteRenderer.sprite = SpriteSC_Android;
				break;
			case 3:
				SpriteRenderer.sprite = SpriteTC_Android;
				break;
			case 4:
				SpriteRenderer.sprite = SpriteJP_Android;
				break;
			case 5:
				SpriteRenderer.sprite = SpriteIndo_Android;
				break;
			case 6:
				SpriteRenderer.sprite = SpriteThai_Android;
				break;
			}	
		}
	}
}
