/*
 * Base for level event handlers, which receive named messages from Event triggers. It moves the
 * player between depth layers by z position and advances scenes by gliding the camera, fading the
 * UI and clearing pages. Levels are 1-based, so NextScene(level) targets camera and parallax scene
 * index level-1. The overload with a bool skips the parallax, and SetLevel is an empty hook.
 */
using UnityEngine;

public class EventManager : MonoBehaviour {

	public float[] LayerPosition;
	public GameObject[] Level;
	public GameObject Player;
	public Animator PlayerAnimator;
	public UIController UICont;
	public CameraAnimation Camera;
	public ParallaxScroll PSBackGround;
	public CloundSave CS;
	protected string ScreenSize;

	public void TransferLayer(int Layer)
	{
		// Layer 1 reads LayerPosition[0]; z is rewritten only when it differs.
		if(Player.transform.position.z != LayerPosition[Layer - 1])
		{
			Player.transform.position = new Vector3(Player.transform.position.x, Player.transform.position.y, LayerPosition[Layer - 1]);
		}
	}

	protected void SetLevel(int level)
	{
	}

	protected void NextScene(int level)
	{
		SetLevel(level);
		Camera.MoveNextScene(level - 1);
		UICont.UIFadeOut();
		UICont.RemoveAllPages();
		if(PSBackGround != null)
		{
			PSBackGround.MoveNextScene(level - 1);
		}
	}

	protected void NextScene(int level,bool Background)
	{
		SetLevel(level);
		Camera.MoveNextScene(level - 1);
		UICont.UIFadeOut();
		UICont.RemoveAllPages();
	}

	protected void NextSceneHardCode(float nextscene, int level)
	{
		SetLevel(level);
		Camera.MoveNextSceneHardcode(nextscene);
		UICont.UIFadeOut();
		UICont.RemoveAllPages();
	}


	protected virtual void Start () {
		ScreenSize = PlayerPrefs.GetString ("ScreenSize");
	}
	
	// Update is called once per frame
	protected virtual void Update () {
	}

}
