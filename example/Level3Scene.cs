// The host's part: level 3's first two scenes as the scene file would hold them, built with the game's own classes
// and wired by their public fields. Set PlayerPrefs before building: some scripts read them in Awake.
using UnityEngine;
using static Host;

/// <summary>
/// Builds level 3's object graph in one constructor, in dependency order. It makes the UI camera
/// with its fade filter, four corner buttons and faith bar, then the hero with its model and
/// animator, then the camera rig, chapter title, audio, horse and bird. After those come the
/// checkpoint, event and level managers, and last the checkpoint and event trigger objects. Each
/// block reads only objects made by earlier blocks, so moving a block earlier would leave some
/// fields null. Several links run both ways, such as UI and its buttons, Level and Title, and Bird
/// and Events.
/// </summary>
public class Level3Scene
{
	public UIController UI;
	public FadeFilter Filter;
	public UIPause Pause;
	public UIReset Reset;
	public UIMute Mute;
	public UIExit Exit;
	public UIFeithBar FeithBar;
	public UriMovement Hero;
	public Level3_UriAnimation HeroAnimation;
	public Level3_CameraAnimation Camera;
	public ChapterTitle Title;
	public Level3_LevelController Level;
	public Level3_CheckpointManager Checkpoints;
	public Level3_EventManager Events;
	public Level3_AudioManager Audio;
	public Level3_Bird Bird;
	public Level3_Horse Horse;
	/// <summary>
	/// The trigger objects made at the end of the constructor.
	/// </summary>
	public GameObject CheckPoint1, CheckPoint2, Scene1Event1, Scene2Event3;

	public Level3Scene()
	{
		UI = Add<UIController>("UICamera");
		// Kept in a local because Level.UIcamera needs it near the end.
		Camera uiCamera = UI.gameObject.AddComponent<Camera>();
		Filter = Sprite("FadeFilter", UI.gameObject).AddComponent<FadeFilter>();

		Pause = Button<UIPause>("Pause", UI.gameObject, "PauseStop");
		Pause.transform.localPosition = new Vector3(-20, 11, 1);
		// The pause icon's renderer becomes the only entry of Pause.AllUISprite below.
		SpriteRenderer pauseFunction = Sprite("PauseFunction", Pause.gameObject).GetComponent<SpriteRenderer>();
		// The pause menu and pause filter both start hidden. The filter is also handed to every
		// button in the loop further down.
		Pause.PauseMenu = New("PauseMenu", UI.gameObject);
		Pause.PauseMenu.SetActive(false);
		Pause.PauseFilter = Sprite("PauseFilter", UI.gameObject);
		Pause.PauseFilter.SetActive(false);
		Pause.AllUISprite = new[] { pauseFunction };
		// Pause's list holds only its own box collider, as Reset's does at the end of its block.
		Pause.AllBoxCollider = new[] { Pause.GetComponent<BoxCollider>() };

		Reset = Button<UIReset>("Reset", UI.gameObject, "ResetButton");
		Reset.transform.localPosition = new Vector3(-20, -11, 1);
		Reset.Audio = Reset.gameObject.AddComponent<AudioSource>();
		// The faith bar sits under the UI camera with its own animator and a FaithPlatform child
		// that has a collider. Reset holds it only as a GameObject.
		FeithBar = Sprite("FeithBar", UI.gameObject).AddComponent<UIFeithBar>();
		FeithBar.gameObject.AddComponent<Animator>();
		New("FaithPlatform", FeithBar.gameObject, "FaithPlatform").AddComponent<BoxCollider>();
		FeithBar.transform.localPosition = new Vector3(-21, -9.5f, 1);
		Reset.FeithBar = FeithBar.gameObject;
		// Three petals all sit one unit right of the reset button and turn at speed 90. Index
		// spreads them as 0, 0.5 and 1 for i = 0, 1 and 2.
		Reset.uipetal = new UIPetal[3];
		for (int i = 0; i < 3; i++)
		{
			Reset.uipetal[i] = Sprite("Petal" + i, Reset.gameObject, 0f).AddComponent<UIPetal>();
			Reset.uipetal[i].transform.localPosition = new Vector3(1, 0, 0);
			Reset.uipetal[i].ResetButton = Reset.gameObject;
			Reset.uipetal[i].Speed = 90;
			Reset.uipetal[i].Index = i * 0.5f;
		}
		Reset.AllBoxCollider = new[] { Reset.GetComponent<BoxCollider>() };

		Mute = Button<UIMute>("Mute", UI.gameObject, "MuteJump");
		Mute.transform.localPosition = new Vector3(20, 11, 1);
		// B_Dragable is set to false on Mute alone; the other buttons keep their default.
		Mute.B_Dragable = false;
		Exit = Button<UIExit>("Exit", UI.gameObject, "ExitTransfer");
		Exit.transform.localPosition = new Vector3(20, -11, 1);

		// All four buttons get the same controller, reset, pause and pause-filter references, so
		// each can reach the others through its base-class fields.
		foreach (UIBaseClass b in new UIBaseClass[] { Pause, Reset, Mute, Exit })
		{
			b.UICont = UI;
			b.UIResetButton = Reset;
			b.UIPauseButton = Pause;
			b.PauseFilter = Pause.PauseFilter;
		}
		// The controller points back at its filter, buttons and faith bar, closing the two-way
		// link the loop above began.
		UI.FadeFilter = Filter;
		UI.UIPause = Pause;
		UI.UIReset = Reset;
		UI.UIMute = Mute;
		UI.UIExit = Exit;
		UI.FeithBar = FeithBar;

		Hero = Add<UriMovement>("Uri", null, "Player");
		Hero.gameObject.AddComponent<CharacterController>();
		Hero.WalkSpeed = 4;
		Hero.RunSpeed = 8;
		Hero.uiController = UI;
		Hero.Uri = New("UriModel", Hero.gameObject);
		// The model, not the hero object, is turned 90 degrees about y, so the hero itself stays
		// unrotated.
		Hero.Uri.transform.localEulerAngles = new Vector3(0, 90, 0);
		// This animator lives on the model and is handed to Events and Level as the player
		// animator.
		Animator heroAnimator = Hero.Uri.AddComponent<Animator>();
		HeroAnimation = Hero.Uri.AddComponent<Level3_UriAnimation>();
		HeroAnimation.uriMovement = Hero;
		HeroAnimation.AS = Hero.Uri.AddComponent<AudioSource>();
		// Two walking clips and one running clip are given.
		HeroAnimation.WalkClip = new[] { new AudioClip(), new AudioClip() };
		HeroAnimation.RunClip = new[] { new AudioClip() };
		HeroAnimation.Mute = Mute;
		Pause.Player = Hero;

		Camera = Rig<Level3_CameraAnimation>();
		Camera.Player = Hero.gameObject;
		Camera.UIcont = UI;
		Camera.TutorialBird = Sprite("TutorialBird", null, 0f);

		Title = New("ChapterTitle").AddComponent<ChapterTitle>();
		Title.BigTitle = Sprite("BigTitle", Title.gameObject, 0f);
		Title.SubTitle = Sprite("SubTitle", Title.gameObject, 0f);
		Title.LeftLine = Sprite("LeftLine", Title.gameObject);
		Title.RightLine = Sprite("RightLine", Title.gameObject);
		// The English title sprites are bare Sprite objects told apart only by name.
		Title.ENBig = new Sprite { name = "EN title" };
		Title.ENSmall = new Sprite { name = "EN subtitle" };

		Audio = Add<Level3_AudioManager>("AudioManager");
		Audio.Mute = Mute;
		Audio.BGMusic = Add<AudioSource>("Music", Audio.gameObject);
		// Sources is asked for six sound-effect sources under the audio manager.
		Audio.SFX = Sources(6, Audio.gameObject);

		Horse = Add<Level3_Horse>("Horse");
		Horse.animator = Horse.gameObject.AddComponent<Animator>();
		Bird = Add<Level3_Bird>("Bird");
		Bird.animator = Bird.gameObject.AddComponent<Animator>();

		Checkpoints = Add<Level3_CheckpointManager>("CheckpointManager", null, "CheckpointManager");
		Checkpoints.UICont = UI;
		Checkpoints.Player = Hero;
		Checkpoints.Step = new[] { 0, 3, 4, 5 };
		Checkpoints.Wall = New("Wall");
		// The wall starts inactive.
		Checkpoints.Wall.SetActive(false);
		// Both event areas are plain objects; the first doubles as Events.scene2event3 below.
		Checkpoints.Event = New("Scene2Event3Area");
		Checkpoints.Event2 = New("Scene2Event4Area");
		Checkpoints.Book = Add<BookCharge>("Book");
		Checkpoints.Bird = Bird;
		Checkpoints.Mute = Mute;
		Checkpoints.CameraAnimation = Camera;

		Events = Add<Level3_EventManager>("EventManager", null, "EventManager");
		// Four layer positions, 3 units apart, from -6 to 3.
		Events.LayerPosition = new float[] { -6, -3, 0, 3 };
		Events.Player = Hero.gameObject;
		Events.PlayerAnimator = heroAnimator;
		Events.UICont = UI;
		Events.Camera = Camera;
		// Camera and CameraAnimation both receive the same rig component.
		Events.CameraAnimation = Camera;
		Events.CS = Add<CloundSave>("CloundSave");
		Events.Checkpoint = Checkpoints;
		Events.Bird = Bird;
		Events.AM = Audio;
		Events.Mute = Mute;
		// This is the Scene2Event3Area object from the checkpoint manager, not the Scene2Event3
		// trigger built at the end.
		Events.scene2event3 = Checkpoints.Event;
		Bird.EventManager = Events;
		Filter.UICon = UI;
		// The fade filter holds the event manager as a GameObject, not as the component.
		Filter.EventManager = Events.gameObject;

		Level = Add<Level3_LevelController>("LevelController");
		Level.UICont = UI;
		Level.Title = Title;
		// Level and Title reference each other.
		Title.LevelController = Level;
		Level.Uri = Hero.gameObject;
		Level.UriAnimator = heroAnimator;
		Level.Camera = Camera.gameObject;
		Level.Maincamera = Camera.MainCamera;
		Level.UIcamera = uiCamera;
		Level.CK = Checkpoints;
		// Level gets the mute button three ways: its sprite renderer here, the renderer of a new
		// MuteX child, and the UIMute itself.
		Level.Mute = Mute.GetComponent<SpriteRenderer>();
		Level.MuteX = Sprite("MuteX", Mute.gameObject).GetComponent<SpriteRenderer>();
		Level.Horse = Horse;
		Level.uiMute = Mute;
		Level.CameraPosition = new Vector3[6];
		Level.PlayerPosition = new Vector3[6];
		// Slots 0 and 1 both put the camera at x 0, and each later slot moves 48 right, so slot 2
		// gives 48 and slot 5 gives 192. The player is always 18 left of the camera and 9 down, so
		// slot 5 puts it at (174, -9, 0).
		for (int i = 0; i < 6; i++)
		{
			Level.CameraPosition[i] = new Vector3(48 * System.Math.Max(0, i - 1), 0, 0);
			Level.PlayerPosition[i] = new Vector3(48 * System.Math.Max(0, i - 1) - 18, -9, 0);
		}

		CheckPoint1 = Add<CheckPoint>("CheckPoint1").gameObject;
		CheckPoint2 = Add<CheckPoint>("CheckPoint2").gameObject;
		// Five checkpoint slots map onto two objects: slots 0 and 1 use CheckPoint1, and slots 2
		// to 4 use CheckPoint2.
		Level.CheckPoint = new[] { CheckPoint1, CheckPoint1, CheckPoint2, CheckPoint2, CheckPoint2 };
		Scene1Event1 = Add<Event>("Scene1Event1").gameObject;
		Scene2Event3 = Add<Event>("Scene2Event3").gameObject;
		foreach (GameObject e in new[] { Scene1Event1, Scene2Event3 })
		{
			// Both event triggers get Player set to true.
			e.GetComponent<Event>().Player = true;
		}
	}
}
