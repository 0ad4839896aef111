using UnityEngine;
using Xunit;

// The engine's state is static, as the engine's is: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a cleared engine on a 16:9 screen in English.</summary>
public abstract class SceneTest
{
	protected const float Frame = 1f / 30f;

	protected SceneTest()
	{
		Host.Clear();
		PlayerPrefs.SetString("ScreenSize", "16:9");
		PlayerPrefs.SetInt("Languague", 1);
	}

	/// <summary>Level 3 loaded at a saved step, after its chapter title has played.</summary>
	protected static Level3Scene Level3(int step)
	{
		PlayerPrefs.SetInt("Level3", step);
		Level3Scene s = new Level3Scene();
		Engine.Run(7f);
		return s;
	}

	/// <summary>
	/// Levels 5 and 8: the HUD (filter, four buttons, faith bar) on the UI camera, the filter switching the
	/// given event manager, and the hero walking left to right.
	/// </summary>
	protected static UIController Hud(GameObject events, out UriMovement hero)
	{
		UIController ui = Host.Add<UIController>("UICamera");
		ui.gameObject.AddComponent<Camera>();
		ui.FadeFilter = Host.Sprite("FadeFilter", ui.gameObject).AddComponent<FadeFilter>();
		ui.FadeFilter.UICon = ui;
		ui.FadeFilter.EventManager = events;
		ui.UIPause = Host.Button<UIPause>("Pause", ui.gameObject, "PauseStop");
		ui.UIPause.PauseMenu = ui.UIPause.PauseFilter = Host.New("PauseMenu");
		ui.UIReset = Host.Button<UIReset>("Reset", ui.gameObject, "ResetButton");
		ui.UIMute = Host.Button<UIMute>("Mute", ui.gameObject, "MuteJump");
		ui.UIExit = Host.Button<UIExit>("Exit", ui.gameObject, "ExitTransfer");
		ui.FeithBar = Host.Sprite("FeithBar", ui.gameObject).AddComponent<UIFeithBar>();
		ui.UIReset.FeithBar = ui.FeithBar.gameObject;
		ui.UIReset.uipetal = new UIPetal[0];
		foreach (UIBaseClass b in new UIBaseClass[] { ui.UIPause, ui.UIReset, ui.UIMute, ui.UIExit })
		{
			b.UICont = ui;
			b.UIResetButton = ui.UIReset;
			b.UIPauseButton = ui.UIPause;
		}
		hero = Host.Add<UriMovement>("Uri", null, "Player");
		hero.gameObject.AddComponent<CharacterController>();
		hero.WalkSpeed = 4;
		hero.RunSpeed = 8;
		hero.uiController = ui;
		hero.Uri = Host.New("UriModel", hero.gameObject);
		hero.Uri.AddComponent<Animator>();
		return ui;
	}

	protected static void Near(float expected, float actual, float within = 0.1f) =>
		Assert.InRange(actual, expected - within, expected + within);

	/// <summary>The camera's size and local position, each within the margin.</summary>
	protected static void Framed(Camera c, float size, float x, float y, float within = 0.2f)
	{
		Near(size, c.orthographicSize, within);
		Near(x, c.transform.localPosition.x, within);
		Near(y, c.transform.localPosition.y, within);
	}

	/// <summary>An audio manager with its mute button, music source and sound-effect sources.</summary>
	protected static T Audio<T>(int effects) where T : AudioManager, new()
	{
		T am = Host.Add<T>("AudioManager");
		am.Mute = Host.Button<UIMute>("Mute", am.gameObject, "MuteJump");
		am.BackgroundMusic = Host.Add<AudioSource>("Music", am.gameObject);
		am.SFX = Host.Sources(effects, am.gameObject);
		return am;
	}

	/// <summary>A behaviour on an object of its own, with an animator in its "animator" field if it has one.</summary>
	protected static T Actor<T>() where T : MonoBehaviour, new()
	{
		T a = Host.Add<T>(typeof(T).Name);
		typeof(T).GetField("animator")?.SetValue(a, a.gameObject.AddComponent<Animator>());
		return a;
	}

	/// <summary>A puzzle piece that takes the mute button: the button, its hint particles and, if it has one, its ring.</summary>
	protected static T Listener<T>(UIMute mute) where T : MuteObject, new()
	{
		T m = Actor<T>();
		m.Mute = mute;
		m.HintParticle = m.gameObject.AddComponent<ParticleSystem>();
		typeof(T).GetField("RingEffect")?.SetValue(m, Host.Add<ParticleSystem>("Ring", m.gameObject));
		return m;
	}

	/// <summary>
	/// Level 5: its event and checkpoint managers with the HUD, the hero, the camera rig, the music and the actors,
	/// gates and props their events and resets reach.
	/// </summary>
	protected static Level5_CheckPointManager Level5()
	{
		GameObject ev = Host.New("EventManager", null, "EventManager");
		UIController ui = Hud(ev, out UriMovement hero);
		Level5_EventManager e = ev.AddComponent<Level5_EventManager>();
		Level5_CheckPointManager k = e.CheckPoint = Host.Add<Level5_CheckPointManager>("CheckpointManager", null, "CheckpointManager");
		Level5_CameraAnimation c = e.Lv5Camera = Host.Rig<Level5_CameraAnimation>();
		(e.Camera, c.Uri, c.UICont, e.Player, e.PlayerAnimator, e.UICont, e.CS, e.AM) =
			(c, hero, ui, hero.gameObject, hero.Uri.GetComponent<Animator>(), ui, Host.Add<CloundSave>("CloundSave"), Host.Add<Level5_AudioManager>("AudioManager"));
		(e.AM.Mute, e.AM.BackgroundMusic, e.AM.BackgroundMusic2, e.AM.SFX) =
			(ui.UIMute, Host.Add<AudioSource>("Music"), Host.Add<AudioSource>("Music2"), Host.Sources(10, e.AM.gameObject));
		(k.UICont, k.Player, k.Exit, k.Step, k.EM, k.Achievement) =
			(ui, hero, ui.UIExit, new[] { 1, 2, 3, 4, 5, 6, 7, 8 }, e, e.achievement = Host.Add<AchievementBaseclass>("Achievement"));
		(k.VirtualWall, k.VirtualWall7, k.VirtualWall8, k.scene7event2, k.scene9event2, e.scene2event3, e.scene5event2) = (Host.New("Wall"),
			Host.New("Wall7"), Host.New("Wall8"), e.scene7event2 = Host.New("Scene7Event2"), e.scene9event2 = Host.New("Scene9Event2"),
			Host.New("Scene2Event3"), Host.New("Scene5Event2"));
		(k.ThugPetrol1, k.ThugPetrol2, k.ThugStand3, k.ThugStand4, k.Thug4, k.Thug5) = (e.ThugPetrol1 = Actor<Level5_ThugPetrol>(),
			e.ThugPetrol2 = Actor<Level5_ThugPetrol>(), Actor<Level5_ThugStand>(), Actor<Level5_ThugStand>(), Actor<Level5_ThugStand>(), Actor<Level5_ThugStand>());
		(k.SlaveMale, k.Thug, k.Theif, k.Thug2, k.Thug3, k.Gate) = (Actor<Level5_SlaveMale>(), Actor<Level5_Thug5_6>(), e.Theif = Actor<Level5_Theif>(),
			e.Thug5_7 = Actor<Level5_Thug5_7_1>(), Actor<LEvel5_Thug5_7_2>(), e.Gate5_7 = Actor<Level5_Gate>());
		(k.Lock1, k.Lock2, k.BrickArea, k.drawbridge, k.Scene3DoorIN, k.WatchTower) = (Actor<Level5_Lock>(), Actor<Level5_Lock>(),
			Actor<Level5_BrickActiveArea>(), Actor<Level5_DrawBridge_5_9>(), Host.Add<DoorIn>("DoorIn"), e.watchtower = Host.Add<Levl5_WatchTower>("WatchTower"));
		Levl5_WatchTower w = k.WatchTower;
		(k.Scene3DoorIN.door, w.ThugAnimator, w.DoorAnimator, w.Thug1, w.Thug2, w.Thug3, w.Thug4) = (Host.New("Door"), w.gameObject.AddComponent<Animator>(),
			Host.New("TowerDoor").AddComponent<Animator>(), Actor<Level5_Thug5_9>(), Actor<Level5_Thug5_9>(), Actor<Level5_Thug5_9>(), Actor<Level5_Thug5_9>());
		return k;
	}

	protected static float Alpha(GameObject go) => go.GetComponent<SpriteRenderer>().color.a;
}
