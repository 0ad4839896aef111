/*
 * Base for each level's controller: Awake caps the frame rate at 30, and Start sizes both cameras
 * from the stored ScreenSize and reads the unlocked level. LoadLevel asks the UI controller to
 * fade its filter and passes FinishFadeOut, which fades the chapter title.
 */
using UnityEngine;

public class LevelController : MonoBehaviour {

	protected int CurrentSceneLevel;
	public UIController UICont;
	public ChapterTitle Title;
	public Vector3[] PlayerPosition;
	public Vector3[] CameraPosition;
	public GameObject Uri;
	public Animator UriAnimator;
	public GameObject Camera;
	public Camera Maincamera;
	public Camera UIcamera;
	public GameObject[] Level;
	protected string ScreenSize;
	protected int CurrentUnlockedLevel;
	public CheckpointManager CK;
	public bool Level7;
	void Awake()
	{
		Application.targetFrameRate = 30;
	}

	protected virtual void Start ()
	{
		ScreenSize = PlayerPrefs.GetString ("ScreenSize");
		CurrentUnlockedLevel = PlayerPrefs.GetInt ("UnlockedLevel");
		// 16:9 gives 13.45, and 4:3 gives 16, or 18 with Level7 set; any other value keeps the
		// scene's sizes.
		if (ScreenSize == "16:9") {
			Maincamera.orthographicSize = 13.45f;
			UIcamera.orthographicSize = 13.45f;
		} 
		else if(ScreenSize == "4:3")
		{
			if(Level7)
			{
				Maincamera.orthographicSize = 18f;
				UIcamera.orthographicSize = 18f;
			}
			else
			{
				Maincamera.orthographicSize = 16f;
				UIcamera.orthographicSize = 16f;
			}
		}
		else
		{

		}
	}

	public virtual void LoadLevel()
	{
		UICont.FilterFadeOut(FinishFadeOut);
	}

	protected virtual void FinishFadeOut()
	{
		Title.FadeOut ();
	}
}
