/*
 * Runs xUnit tests that build Unity level scenes through the SceneTest and Host helpers, advance
 * the engine by frames or seconds, and check camera framing, saved PlayerPrefs, animator flags and
 * scene loads. Each test instance subscribes to Unity's log so that analytics messages can be
 * checked. The level helpers fill the shared player, rig, view and level fields, and Trigger,
 * Saved, Shot, Bar and Walking all read those fields, so a scene helper must run first. Most tests
 * loop over saved steps or checkpoints: they disturb the scene objects, reset or reload, and then
 * check that only the expected objects changed.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Host;
using static Xunit.Assert;

public class LevelFlowTests : SceneTest, System.IDisposable
{
	/// <summary>
	/// Holds the text of every Unity log message received while this test instance lives. Saved and
	/// the level 5 ending look for "Analytic: Pass…" entries in it.
	/// </summary>
	readonly List<string> log = new();
	/// <summary>
	/// The player, rig, view and level fields are shared by the helpers below. Level3Hints and
	/// Level5Scene set them, and some tests assign them directly, so they must be set before
	/// Trigger, Saved, Shot, Bar or Walking is used.
	/// </summary>
	UriMovement player;
	CameraAnimation rig;
	Camera view;
	int level;

	/// <summary>
	/// xUnit creates a new instance for every test, so each test gets its own log. Dispose removes
	/// the handler so that earlier instances stop recording.
	/// </summary>
	public LevelFlowTests() => Application.logMessageReceived += Log;

	void Log(string text, string stack, LogType type) => log.Add(text);

	public void Dispose() => Application.logMessageReceived -= Log;

	/// <summary>
	/// Lists the method names in FadeFilter's private static ResetEvent and ResetEventEarly
	/// delegates, separated by ';'. For example, an empty ResetEvent and a ResetEventEarly that
	/// holds only BlankFunction give ";BlankFunction", which is what the tests expect after a level
	/// is left.
	/// </summary>
	static string Handlers => Names("ResetEvent") + ";" + Names("ResetEventEarly");

	/// <summary>
	/// When a delegate field is null, the ?. operator yields null and ?? [] turns that into an
	/// empty list, so the name string is "". The field must exist by that name, or GetValue is
	/// called on a null FieldInfo.
	/// </summary>
	static string Names(string e) => string.Join(",", ((System.Delegate)typeof(FadeFilter)
		.GetField(e, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null))?.GetInvocationList().Select(d => d.Method.Name) ?? []);

	/// <summary>
	/// Tests compare this against -1 while a load is still pending and against 1 once the target
	/// scene is active.
	/// </summary>
	static int Scene => SceneManager.GetActiveScene().buildIndex;

	static void Run(float seconds) => Engine.Run(seconds);

	/// <summary>
	/// The cinematic checks expect this top bar height to be 13 or 16.
	/// </summary>
	float Bar => At(rig.TopBar).y;

	static Vector3 At(Component c) => c.transform.localPosition;

	static Vector3 At(GameObject g) => g.transform.localPosition;

	/// <summary>
	/// Reads the "Walk" parameter from the animator on the player's Uri object, not from the player
	/// object itself.
	/// </summary>
	bool Walking => player.Uri.GetComponent<Animator>().GetBool("Walk");

	/// <summary>
	/// Assigns a fresh Sprite to every public Sprite field of o and returns them in the order
	/// GetFields yields them. The tests use indexes into this array to tell which field's sprite a
	/// renderer ends up showing.
	/// </summary>
	static Sprite[] Sprites(object o) =>
		o.GetType().GetFields().Where(f => f.FieldType == typeof(Sprite)).Select(f => { Sprite x = new(); f.SetValue(o, x); return x; }).ToArray();

	Level3Scene Level3Hints(int step)
	{
		// Builds level 3 at the given saved step and points the shared fields at it, with level
		// set to 3.
		Level3Scene s = Level3(step);
		(player, rig, view, level) = (s.Hero, s.Camera, s.Camera.MainCamera, 3);
		// The event manager and the camera get the same hint sprite, and the checkpoints and the
		// camera get the same shouting guy, so a change made through one is seen by the other.
		s.Events.Hint2 = s.Camera.Hint2 = Sprite("Hint2", null, 0f);
		s.Checkpoints.ShoutingGuy = s.Camera.Shoutingguy = Actor<Level3_ShoutingGuy>();
		(s.Camera.SignBoard = Add<Level3_SignBoard>("SignBoard")).HintObject = Sprite("SignHint", null, 0f);
		return s;
	}

	Level5_CheckPointManager Level5Scene()
	{
		// Sets the shared fields from the checkpoint manager's event manager and its level 5
		// camera, with level set to 5.
		Level5_CheckPointManager k = Level5();
		(player, rig, view, level) = (k.Player, k.EM.Lv5Camera, k.EM.Lv5Camera.MainCamera, 5);
		return k;
	}

	void Trigger(int scene, int n, Component thing = null)
	{
		// The event's name encodes the scene and index, so Trigger(2, 3) adds "Scene2Event3". With
		// no thing, Player is set and Object is cleared; passing a component flips both flags.
		Event t = Add<Event>("Scene" + scene + "Event" + n);
		(t.Player, t.Object) = (thing == null, thing != null);
		// Steps one frame before the enter, so the new event has run a frame before it receives
		// the collision.
		Engine.Step(Frame);
		// The collider that enters is the given component's object, or the player's object when
		// none is given.
		Enter(t.gameObject, (thing ?? player).gameObject);
	}

	void Shot(float seconds, float size, float x, float y, float within = 0.2f)
	{
		// Advances the engine first, then checks that the view's orthographic size and x/y
		// position are within the tolerance.
		Run(seconds);
		Framed(view, size, x, y, within);
	}

	/// <summary>SceneNEventM saves its step, logs the pass and pans to x.</summary>
	void Saved(int scene, int n, float x, float seconds = 5f)
	{
		Trigger(scene, n);
		Run(seconds);
		// Level 3 saves the next step and other levels save the scene itself. For example,
		// Saved(1, 1, 48) in level 3 expects Level3 = 2, while Saved(4, 1, …) in level 5 expects
		// Level5 = 4.
		Equal(level == 3 ? scene + 1 : scene, PlayerPrefs.GetInt("Level" + level));
		// For level 3, scene 2, the expected log entry is "Analytic: Pass3-2".
		Contains("Analytic: Pass" + level + "-" + scene, log);
		// After the wait, the rig must have panned to near x.
		Near(x, At(rig).x);
	}

	[Fact]
	public void CamerasSizeByRatioPanAndShakeUntilTheyDecay()
	{
		// Each tuple holds the cinematic bar height, the bar height after the cinematic ends, and
		// the camera sizes expected for a normal level and for a Level7 controller. Under 4:3
		// these are 16 for a normal level and 18 for Level7; under 16:9 both are 13.45.
		foreach ((string ratio, float bar, float end, float size, float size7) in new[] { ("16:9", 13f, 16f, 13.45f, 13.45f), ("4:3", 16f, 20f, 16f, 18f) })
		{
			Host.Clear();
			PlayerPrefs.SetString("ScreenSize", ratio);
			CameraAnimation c = rig = Rig<CameraAnimation>();
			LevelController l = Add<LevelController>("Level"), l7 = Add<LevelController>("Level7");
			(l.Maincamera, l.UIcamera, l7.Maincamera, l7.UIcamera, l7.Level7) = (Add<Camera>("Main"), Add<Camera>("UI"), Add<Camera>("Main7"), Add<Camera>("UI7"), true);
			// Moving to scene 2 should end near x = 96. After that the x value must stay fixed,
			// which shows the pan has stopped.
			c.MoveNextScene(2);
			Run(5f);
			Equal(new[] { size, size, size7, size7 }, new[] { l.Maincamera.orthographicSize, l.UIcamera.orthographicSize, l7.Maincamera.orthographicSize, l7.UIcamera.orthographicSize });
			float x = At(c).x;
			Near(96, x);
			Run(1f);
			Equal(x, At(c).x);
			c.StartCinematic();
			Run(1f);
			Equal(new[] { bar, -bar }, new[] { Bar, At(c.BtmBar).y });
			c.EndCinematic();
			Run(1f);
			Equal(new[] { end, -end }, new[] { Bar, At(c.BtmBar).y });
			// Shrinks the camera and moves it off centre, so that ReturnGamePlay has to restore
			// the ratio's size at the origin within 0.11.
			c.MainCamera.orthographicSize = 5;
			c.MainCamera.transform.localPosition = new Vector3(3, 3, 0);
			c.SendMessage("ReturnGamePlay");
			Run(8f);
			Framed(c.MainCamera, size, 0, 0, 0.11f);
			// Shake must move the rig on each of 10 frames and Earthquake on each of 50. One frame
			// later the rig must stay still for a full second and be within 0.02 of where it
			// started.
			foreach ((System.Action shake, int frames) in new (System.Action, int)[] { (c.Shake, 10), (c.Earthquake, 50) })
			{
				Vector3 at = c.transform.position;
				shake();
				for (int f = 0; f < frames; f++)
				{
					Vector3 before = c.transform.position;
					Engine.Step(Frame);
					NotEqual(before, c.transform.position);
				}
				Engine.Step(Frame);
				Vector3 still = c.transform.position;
				Run(1f);
				Equal(still, c.transform.position);
				InRange((still - at).magnitude, 0f, 0.02f);
			}
		}
	}

	[Fact]
	public void Level3LoadsTheSavedStepBehindTheTitleInItsLanguage()
	{
		for (int i = 0; i <= 7; i++)
		{
			// i is both the language value and, via i % 6, the saved step, so i = 6 loads step 0
			// and i = 7 loads step 1. k is the language index for 1 to 6; for 0 and 7 it is 0,
			// meaning no sprite should change.
			int step = i % 6, k = i is >= 1 and <= 6 ? i : 0;
			Host.Clear();
			PlayerPrefs.SetInt("Languague", i);
			PlayerPrefs.SetInt("Level3", step);
			Level3Scene s = new Level3Scene();
			(ChapterTitle t, player, rig) = (s.Title, s.Hero, s.Camera);
			GameObject[] cp = s.Level.CheckPoint = Enumerable.Range(0, 5).Select(n => New("CheckPoint" + n)).ToArray();
			Localization a = Add<Localization>("Text"), b = Add<Localization>("Text2");
			// DifferentPlatform shifts which field b takes its sprite from: the expected index is
			// k + 5, against k − 1 for a.
			b.DifferentPlatform = true;
			SpriteRenderer[] r = { t.BigTitle.GetComponent<SpriteRenderer>(), t.SubTitle.GetComponent<SpriteRenderer>(),
				a.SpriteRenderer = a.gameObject.AddComponent<SpriteRenderer>(), b.SpriteRenderer = b.gameObject.AddComponent<SpriteRenderer>() };
			// All four renderers start with one shared sprite, so for k = 0 the test can check
			// that nothing was swapped.
			Sprite scene = r[0].sprite = r[1].sprite = r[2].sprite = r[3].sprite = new Sprite();
			Sprite[] ts = Sprites(t), ls = Sprites(a), bs = Sprites(b);
			Run(2f);
			// For language 2, the expected sprites are ts[2] and ts[3] for the titles, ls[1] for a
			// and bs[7] for b.
			Equal(k == 0 ? new[] { scene, scene, scene, scene } : new[] { ts[2 * k - 2], ts[2 * k - 1], ls[k - 1], bs[k + 5] }, r.Select(x => x.sprite));
			// The camera must always sit at CameraPosition[step]. The player stays at zero for
			// step 0 and moves to PlayerPosition[step] for any other step.
			Equal(new[] { s.Level.CameraPosition[step], step > 0 ? s.Level.PlayerPosition[step] : Vector3.zero }, new[] { At(rig), At(player) });
			Run(1.5f);
			Equal(new[] { new Vector3(5, 8, 1), new Vector3(-5, 8, 1) }, new[] { t.LeftLine.transform.localScale, t.RightLine.transform.localScale });
			Run(1.9f);
			// At this point every checkpoint is active only for steps 0 and 5. By the next check
			// all of them are active, and only step 5 leaves the hero walking.
			Equal(new[] { true, true, step is 0 or 5 }, new[] { Alpha(s.Filter.gameObject) == 1, Alpha(t.SubTitle) == 1, cp.All(c => c.activeSelf) });
			Run(1.2f);
			Equal(new[] { true, true, step == 5 }, new[] { Alpha(s.Filter.gameObject) == 0, cp.All(c => c.activeSelf), Walking });
			Run(1.5f);
			All(new[] { t.BigTitle, t.SubTitle, t.LeftLine, t.RightLine }, o => Equal(0f, Alpha(o)));
			Run(1.5f);
			// Unity's overloaded == makes a destroyed object compare equal to null, so this checks
			// that the title has been destroyed.
			True(t == null);
		}
	}

	[Fact]
	public void Level5LoadsEachSavedStepWithItsCheckpointMusicAndOpening()
	{
		// Each saved step from 0 to 8 is loaded into a freshly cleared host.
		for (int step = 0; step <= 8; step++)
		{
			Host.Clear();
			PlayerPrefs.SetInt("Level5", step);
			Level5_EventManager e = Level5Scene().EM;
			Level5_LevelController l = Add<Level5_LevelController>("Level");
			(l.UICont, l.Uri, l.UriAnimator, l.Camera, l.Maincamera, l.UIcamera, l.AM, l.Cat) = (e.UICont, player.gameObject, e.PlayerAnimator, rig.gameObject, view, view, e.AM, New("Cat"));
			(l.Title = Add<ChapterTitle>("Title")).LevelController = l;
			(l.Title.BigTitle, l.Title.SubTitle, l.Title.LeftLine, l.Title.RightLine) = (Sprite("Big"), Sprite("Sub"), Sprite("Left"), Sprite("Right"));
			(l.uiExit, l.ExitRenderer) = (e.UICont.UIExit, e.UICont.UIExit.GetComponent<SpriteRenderer>());
			// Camera positions are 48 apart on x, and each player position is offset by (−18, −9).
			// For step 3 that gives a camera at (144, 0, 0) and a player at (126, −9, 0).
			l.CameraPosition = Enumerable.Range(0, 9).Select(i => new Vector3(48 * i, 0, 0)).ToArray();
			l.PlayerPosition = l.CameraPosition.Select(v => v - new Vector3(18, 9, 0)).ToArray();
			l.CheckPoint = Enumerable.Range(0, 9).Select(i => New("CheckPoint" + i)).ToArray();
			// Checkpoint 0 starts inactive, so the later check that the loaded step's checkpoint
			// is active also covers step 0.
			l.CheckPoint[0].SetActive(false);
			e.AM.BackgroundMusic.Play();
			Level5_CinematicController c = Add<Level5_CinematicController>("Cinematic");
			(c.UICont, c.Camera, c.Title, c.UriAnimator, c.ExitRenderer, c.CheckPoint1, c.B_Cinematic1) = (e.UICont, e.Lv5Camera, l.Title, e.PlayerAnimator, l.ExitRenderer, New("CheckPoint1"), true);
			c.CheckPoint1.SetActive(false);
			// The opening cinematic controller is active only when loading step 0.
			c.gameObject.SetActive(step == 0);
			Engine.Step(Frame);
			Equal(new[] { l.CameraPosition[step], l.PlayerPosition[step] }, new[] { At(rig), At(player) });
			// After one frame, only step 4 has its checkpoint already active, steps below 5 play
			// the first music track and steps 5 and above play the second, and only step 0 starts
			// the Level5Cinematic animation.
			Equal(new[] { step == 4, step < 5, step >= 5, step == 0 },
				new[] { l.CheckPoint[step].activeSelf, e.AM.BackgroundMusic.isPlaying, e.AM.BackgroundMusic2.isPlaying, l.UriAnimator.GetBool("Level5Cinematic") });
			Run(3.1f);
			// After 3.1 seconds, the fade filter is opaque for every step except 0.
			Equal(new[] { step > 0, false, false }, new[] { Alpha(e.UICont.FadeFilter.gameObject) == 1, l.UriAnimator.GetBool("Level5Cinematic"), c.CheckPoint1.activeSelf });
			Run(2.5f);
			// The cinematic's own CheckPoint1 is switched on only for the step 0 opening.
			Equal(step == 0, c.CheckPoint1.activeSelf);
			Run(1f);
			Equal(new[] { true, step == 4 }, new[] { l.CheckPoint[step].activeSelf, Walking });
		}
	}

	[Fact]
	public void Level3CheckpointsResetOnlyTheirSceneAndLeavingDropsThem()
	{
		Level3Scene s = Level3Hints(2);
		Level3_CheckpointManager m = s.Checkpoints;
		Level3_SnakeGuy g = Listener<Level3_SnakeGuy>(s.Mute);
		(m.Guard, m.SnakeGuy, m.VirtualWall, m.DoorModel, m.Door, g.AM) = (Actor<Level3_Guard>(), g, New("Wall"), New("DoorModel"), New("DoorIn"), s.Audio);
		m.Door.AddComponent<DoorIn>().door = New("Door");
		g.snake1 = g.snake2 = g.NPC_Crowd = Add<Animator>("Snakes");
		GameObject[] cp = { s.CheckPoint1, s.CheckPoint2, Add<CheckPoint>("CheckPoint3").gameObject, Add<CheckPoint>("CheckPoint4").gameObject };
		Engine.Step(Frame);
		// For each checkpoint: record the player's pose on entering it, then disturb every object
		// a reset might touch and call ResetLevel. The player must return to the recorded pose,
		// and only the objects owned by that checkpoint may be restored.
		for (int i = 0; i < 4; i++)
		{
			Vector3 pose = new Vector3(48 * i - 12, -9, i);
			player.transform.localPosition = pose;
			Enter(cp[i], player.gameObject);
			player.transform.localPosition = m.Book.transform.localPosition = m.Guard.transform.localPosition = Vector3.one;
			s.Bird.Unlock();
			m.Event.SetActive(false);
			m.Door.SetActive(false);
			m.ShoutingGuy.animator.ResetTrigger("Initial");
			g.RingEffect.Play();
			s.UI.ResetLevel();
			Run(4.5f);
			Equal(pose, At(player));
			// Each number is the checkpoint index whose reset restores the matching item. The
			// book, mute unlock and event belong to index 1, the shouting guy's Initial flag to
			// index 2, and the guard, ring effect and door to index 3. Index 0 restores none of
			// them.
			Equal(new[] { 1, 1, 1, 2, 3, 3, 3 }.Select(n => n == i), new[] { At(m.Book) == Vector3.zero, !s.Events.MuteUnlock,
				m.Event.activeSelf, m.ShoutingGuy.animator.GetBool("Initial"), At(m.Guard) == Vector3.zero, !g.RingEffect.isPlaying, m.Door.activeSelf });
		}
		// Leaving the level must leave only BlankFunction in ResetEventEarly and nothing in
		// ResetEvent, and 0.4 seconds later scene 1 must be loaded.
		m.LoadLevel();
		Equal(";BlankFunction", Handlers);
		Run(0.4f);
		Equal(1, Scene);
		// After the CheckPoint2 message, leaving for the level selector must also leave the
		// handlers in that state.
		m.SendMessage("CheckPoint2");
		m.LoadLevelSelector();
		Equal(";BlankFunction", Handlers);
	}

	[Fact]
	public void Level3EndsOnceTheThiefRunsPastItsLimit()
	{
		Level3Scene s = Level3(5);
		Level3_Theif th = Add<Level3_Theif>("Theif");
		(th.UICont, th.CK, th.XpositionLimit, th.Speed) = (s.UI, s.Checkpoints, 10, 5);
		GameObject f = s.Filter.gameObject;
		// Turns the thief to face along x, so that moving at speed 5 carries it past the limit of
		// 10.
		th.transform.localEulerAngles = new Vector3(0, 90, 0);
		Run(1.9f);
		// At 1.9 seconds no ending has begun. By 4.1 seconds the filter is opaque, the handlers
		// are cleared and the scene load is still pending; it completes 0.3 seconds later.
		Equal(new object[] { 0f, -1 }, new object[] { Alpha(f), Scene });
		Run(2.2f);
		Equal(new object[] { 1f, ";BlankFunction", -1 }, new object[] { Alpha(f), Handlers, Scene });
		Run(0.3f);
		Equal(1, Scene);
		// After the filter is made clear by hand it stays at alpha 0, which shows the ending ran
		// only once.
		f.GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 0);
		Run(3f);
		Equal(0f, Alpha(f));
	}

	[Fact]
	public void Level5CheckpointsResetOnlyTheirSceneAndLeavingUnlocks()
	{
		Level5_CheckPointManager k = Level5Scene();
		Levl5_WatchTower w = k.WatchTower;
		(Component a, int scene)[] movers = { (k.ThugPetrol1, 3), (k.ThugPetrol2, 3), (k.ThugStand3, 4), (k.ThugStand4, 4), (k.SlaveMale, 5), (k.Thug, 5), (k.Theif, 5),
			(k.Thug2, 6), (k.Thug3, 6), (k.Thug4, 7), (k.Thug5, 7) };
		(Animator a, int scene)[] initials = { (k.Lock1.animator, 4), (k.Lock2.animator, 4), (k.BrickArea.animator, 5), (k.Theif.animator, 5), (k.drawbridge.animator, 8), (w.DoorAnimator, 8) };
		// cp[i - 1] is CheckPoint i, for i from 1 to 8.
		GameObject[] cp = Enumerable.Range(1, 8).Select(i => Add<CheckPoint>("CheckPoint" + i).gameObject).ToArray();
		Engine.Step(Frame);
		for (int i = 1; i <= 8; i++)
		{
			Vector3 pose = new Vector3(48 * i, -9, 0);
			player.transform.localPosition = pose;
			Enter(cp[i - 1], player.gameObject);
			player.transform.localPosition = Vector3.one;
			System.Array.ForEach(movers, x => x.a.transform.localPosition = Vector3.one);
			System.Array.ForEach(initials, x => x.a.ResetTrigger("Initial"));
			w.ThugStartAI();
			k.Exit.TutorialEnd();
			k.Scene3DoorIN.gameObject.SetActive(false);
			k.Gate.OpenDoor();
			k.scene7event2.SetActive(false);
			k.scene9event2.SetActive(false);
			k.UICont.ResetLevel();
			Run(4.5f);
			Equal(pose, At(player));
			// Only the movers and Initial animators tagged with the current checkpoint number may
			// be restored by the reset.
			Equal(movers.Select(x => x.scene == i), movers.Select(x => At(x.a) == Vector3.zero));
			Equal(initials.Select(x => x.scene == i), initials.Select(x => x.a.GetBool("Initial")));
			// The Exit tutorial belongs to checkpoint 1, the scene 3 door to 3, the gate and
			// scene7event2 to 6, and scene9event2 and the watch tower's Thug1 to 8.
			Equal(new[] { 1, 3, 6, 6, 8, 8 }.Select(n => n == i), new[] { k.Exit.GetComponent<Animator>().GetBool("Tutorial"), k.Scene3DoorIN.gameObject.activeSelf,
				!k.Gate.animator.GetBool("Open"), k.scene7event2.activeSelf, k.scene9event2.activeSelf, !w.Thug1.gameObject.activeSelf });
		}
		// With OldUnlockedLevel set to 5, leaving the level leaves UnlockedLevel at 0, and the
		// scene load completes between 0.2 and 0.4 seconds.
		PlayerPrefs.SetInt("OldUnlockedLevel", 5);
		k.LoadLevel();
		Equal(new[] { ";BlankFunction", "0" }, new[] { Handlers, "" + PlayerPrefs.GetInt("UnlockedLevel") });
		Run(0.2f);
		Equal(-1, Scene);
		Run(0.2f);
		Equal(1, Scene);
		// With OldUnlockedLevel set to 4, leaving the level must set UnlockedLevel to 5.
		PlayerPrefs.SetInt("OldUnlockedLevel", 4);
		k.LoadLevel();
		Equal(5, PlayerPrefs.GetInt("UnlockedLevel"));
		k.SendMessage("CheckPoint6");
		k.LoadLevelSelector();
		Equal(";BlankFunction", Handlers);
	}

	[Fact]
	public void Level8CheckpointsResetPuzzlesAndShotsEndInTheCredits()
	{
		UIController ui = Hud(New("Events"), out player);
		// The first child of UIMute acts as the colliding object for the bird triggers.
		GameObject h = player.gameObject, jump = ui.UIMute.transform.GetChild(0).gameObject;
		Level8_CheckPointManager m = Add<Level8_CheckPointManager>("CK", null, "CheckpointManager");
		Level8_AudioManager am = Audio<Level8_AudioManager>(14);
		(m.UICont, m.Player, m.Step, m.Root1, m.Root2, m.Root3, m.MusicPlatform, m.MummyBird2) =
			(ui, player, new[] { 2, 3 }, Add<Level8_Root1>("Root1"), Add<Level8_Root2>("Root2"), Actor<Level8_Root3>(), Actor<Level8_MusicPlatform>(), Listener<Level8_MummyBird2>(ui.UIMute));
		(Level8_MusicPlatform p, Level8_MummyBird2 b2, Level8_MummyBird b) = (m.MusicPlatform, m.MummyBird2, Listener<Level8_MummyBird>(ui.UIMute));
		(m.MummyBirds, m.Root1.Uri, m.Root1.AM, m.Root2.Uri, m.Root2.AM, m.Root3.Uri, m.Root3.AM, m.Root3.RootWall) = (new[] { b }, player, am, player, am, player, am, Add<BoxCollider>("Wall"));
		Animator r1 = m.Root1.Root1 = Add<Animator>("R1"), r2 = m.Root2.Root2 = Add<Animator>("R2"), r3 = m.Root3.animator;
		(p.Platform, p.Uri, p.Dectetion, p.UICont) = (New("Platform", New("Rail")), h, p.gameObject.AddComponent<BoxCollider>(), ui);
		(b.AM, b.MusicPlatform, b.MusicPlatformPosition, b.CurrentBird) = (am, p, 10, 1);
		(b2.AM, b2.MusicPlatform, b2.MusicPlatformPosition) = (am, p, 20);
		GameObject[] cp = { Add<CheckPoint>("CheckPoint1").gameObject, Add<CheckPoint>("CheckPoint2").gameObject };
		Engine.Step(Frame);
		for (int i = 1; i <= 2; i++)
		{
			Vector3 pose = new Vector3(10 * i, -9, 0);
			h.transform.localPosition = pose;
			Enter(cp[i - 1], h);
			// Holds the player inside all three roots for 50 frames so that each root triggers.
			for (int f = 0; f < 50; f++)
			{
				Stay(m.Root1.gameObject, h);
				Stay(m.Root2.gameObject, h);
				Stay(m.Root3.gameObject, h);
				Engine.Step(Frame);
			}
			// The platform and birds are triggered only during the first pass, so a reset at
			// checkpoint 2 has to undo them.
			if (i == 1)
			{
				Enter(p.gameObject, h);
				Enter(b.gameObject, jump);
				Enter(b2.gameObject, jump);
			}
			Run(4.5f);
			ui.ResetLevel();
			Run(4.5f);
			Equal(pose, At(h));
			// The three roots and the root wall belong to checkpoint 1; the platform, its parent
			// and both birds belong to checkpoint 2.
			Equal(new[] { 1, 1, 1, 1, 2, 2, 2, 2, 2, 2 }.Select(n => n == i), new[] { r1.GetBool("GoDown"), r2.GetBool("GoUp"), r3.GetBool("GoUp"),
				!m.Root3.RootWall.enabled, p.Dectetion.enabled, !p.animator.GetBool("GetOn"), p.Platform.transform.parent.localPosition == Vector3.zero,
				!b.animator.GetBool("StartSing"), !b.RingEffect.isPlaying, !b2.animator.GetBool("StartSing") });
		}

		// The cinematic sequence follows. Each call is followed by a wait and a check of the
		// camera's size and position.
		Level8_CameraAnimation c = Rig<Level8_CameraAnimation>();
		(rig, view, c.UICont, c.CK, c.Title, c.FadeFilter, c.PlayerAnimator, c.LostusGirl) =
			(c, c.MainCamera, ui, m, Sprite("Title", null, 0f), ui.FadeFilter.gameObject, player.Uri.GetComponent<Animator>(), Add<Animator>("LotusGirl"));
		view.orthographicSize = 5;
		c.StartCinematic();
		c.Level8_Scene1();
		Shot(12f, 13.45f, 0, 0);
		Equal(new[] { 16f, 3f }, new[] { Bar, ui.FeithBar.Pages.Count });
		// The first elevator transition lifts the rig to near y = 36, and the second to near y =
		// 71.5.
		c.ElevatorTransition(1);
		Run(18f);
		Near(36, At(c).y);
		c.ElevatorTransition(2);
		Run(7f);
		Near(71.5f, At(c).y);
		c.WaterFallCamera1();
		Shot(8f, 5.8f, 0, -6.3f);
		c.StartCinematic();
		c.WaterFallCamera2();
		Shot(3f, 13.45f, 0, 0);
		c.WaterFallCamera3();
		Shot(14f, 5, 0, -7, 0);
		True(Alpha(c.FadeFilter) == 0 && c.PlayerAnimator.GetBool("LV8Cinematic10"));
		c.Scene11();
		Shot(26f, 13.45f, 0, 0);
		c.Scene11_Cinematic();
		Shot(10f, 7, 20, 7.6f);
		// Moves the view off to the left so that TreeSceneCamera1 has to pan it to near x = −0.2.
		view.transform.localPosition = new Vector3(-10, -9, 0);
		c.TreeSceneCamera1();
		Run(8f);
		Near(-0.2f, At(view).x);
		True(c.LostusGirl.GetBool("Saw"));
		c.TreeSceneCamera3();
		Shot(10f, 5, 0, -9);
		c.TreeSceneCamera2();
		Shot(14f, 13.45f, 0, 0);
		Equal(13.45f, ui.GetComponent<Camera>().orthographicSize);
		// About 21 seconds after the credits start, the title is opaque and the fade filter clear.
		// The camera then widens to 27, and at the end the filter is opaque, the handlers are
		// cleared and scene 1 is loaded.
		c.Credit2();
		Run(21f);
		Equal(new[] { 1f, 0f }, new[] { Alpha(c.Title), Alpha(ui.FadeFilter.gameObject) });
		Shot(4f, 27, 0, 8, 0.5f);
		Equal(new[] { "1", ";BlankFunction", "1" }, new[] { "" + Alpha(ui.FadeFilter.gameObject), Handlers, "" + Scene });
	}

	[Fact]
	public void Level3EventsSaveEachStepAndFrameTheirShots()
	{
		Level3Scene s = Level3Hints(0);
		Level3_EventManager e = s.Events;
		Level3_CameraAnimation c = s.Camera;
		Animator a = player.Uri.GetComponent<Animator>();
		(e.PSBackGround = Add<ParallaxScroll>("Background")).ScrollSpeed = 10;
		(e.scene1event2, e.scene5event1, e.Hint1, e.Door, e.DoorModel, e.BG, e.FlowerGirl) = (New("A"), New("C"), New("Hint1"), New("Door"), New("DoorModel"), New("BG"), New("Girl"));
		(e.FeithBar, e.Reset, e.Pause, e.Exit, e.scene2event1) = (s.FeithBar.gameObject, s.Reset.gameObject, s.Pause.gameObject, s.Exit.gameObject, New("B"));
		e.FlowerGirl.AddComponent<Animator>();
		e.scene2event1.SetActive(false);
		c.Scene1Camera1();
		Shot(7f, 7, -3.7f, -5);
		player.gameObject.SetActive(true);
		// While b_Die is set, the first event must not save, so Level3 stays 0.
		player.b_Die = true;
		Trigger(1, 1);
		Equal(0, PlayerPrefs.GetInt("Level3"));
		player.b_Die = false;
		// Sets the UI step and fades the UI in before the first save.
		s.UI.SetStep(2);
		s.UI.UIFadeIn(true);
		Saved(1, 1, 48);
		Equal(new[] { 3f, 0f }, new[] { player.transform.position.z, s.FeithBar.Pages.Count });
		Near(10, e.PSBackGround.transform.position.x);
		Equal(0f, Alpha(s.Pause.gameObject));

		Trigger(1, 2);
		False(e.scene1event2.activeSelf || Walking);
		Shot(3.9f, 5, 16.6f, -6);
		Shot(6f, 2, 17.8f, -7.14f);
		Shot(9f, 13.45f, 0, 0);
		// After the Scene1Event2 shots, the bar is 16, Pause is opaque, the FeithBar has 2 pages
		// and the player faces −1.
		Equal(new[] { 16f, 1f, 2f, -1f }, new[] { Bar, Alpha(s.Pause.gameObject), s.FeithBar.Pages.Count, player.Direction });
		Trigger(2, 1);
		True(a.GetBool("LookUp"));
		Trigger(2, 3);
		True(!e.scene2event3.activeSelf && a.GetBool("GetThing") && e.MuteUnlock);
		Saved(2, 4, 96);
		Trigger(2, 5);
		Shot(7.9f, 5, -9.7f, 4.3f);
		True(Alpha(c.TutorialBird) == 1 && e.Hint1.activeSelf);
		Shot(9.2f, 13.45f, 0, 0);
		True(Alpha(c.TutorialBird) == 0 && !e.Hint1.activeSelf && Walking);

		Saved(3, 1, 144);
		Equal(0f, s.Audio.SFX[3].volume);
		Trigger(3, 2);
		Shot(7.9f, 5, 8, -7);
		True(Alpha(c.Hint2) == 1 && c.Shoutingguy.animator.GetBool("Shout"));
		Shot(6.2f, 7, 8, 6.9f, 0.7f);
		True(Alpha(c.SignBoard.HintObject) == 1 && !e.Hint2.activeSelf && Walking);
		Shot(13f, 13.45f, 0, 0);
		Trigger(4, 1);
		Run(1f);
		True(!e.Door.activeSelf && e.DoorModel.transform.localEulerAngles.z == -90);
		Saved(4, 2, 192);
		Equal(new[] { 13f, 99.8f, 0f }, new[] { Bar, At(e.BG).x, s.Audio.SFX[4].volume });
		Trigger(5, 1);
		True(a.GetBool("LV3Cinematic1") && e.FlowerGirl.GetComponent<Animator>().GetBool("StartAnimation"));
		Trigger(5, 2);
		Shot(8f, 2.5f, 0, -4);
		// Scene2Event6 must enable dragging Mute with its tutorial and hide the FeithBar, Reset,
		// Pause and Exit objects.
		Trigger(2, 6);
		True(s.Mute.B_Dragable && s.Mute.GetComponent<Animator>().GetBool("Tutorial"));
		DoesNotContain(new[] { e.FeithBar, e.Reset, e.Pause, e.Exit }, o => o.activeSelf);

		// With the Object flag set, the player's entry must not activate scene2event1, but the
		// Crate collider's entry must.
		Trigger(2, 2, player);
		False(e.scene2event1.activeSelf);
		Trigger(2, 2, Add<BoxCollider>("Crate", null, "Object"));
		True(e.scene2event1.activeSelf);
		EventTransferLayer layer = Add<EventTransferLayer>("Layer2");
		(layer.Layer, layer.EventManager) = (2, e);
		// Entering the layer 2 transfer moves the player to z = −3.
		Enter(layer.gameObject, player.gameObject);
		Equal(-3, player.transform.position.z);
	}

	[Fact]
	public void Level5EventsSaveEachStepAndEndInTheNextLevel()
	{
		Level5_EventManager e = Level5Scene().EM;
		Level5_CameraAnimation c = e.Lv5Camera;
		Animator a = e.PlayerAnimator;
		e.UICont.SetStep(3);
		Saved(1, 1, 48);
		Trigger(2, 1);
		Run(2f);
		// Two seconds after Scene2Event1, the fade filter is opaque and the event manager's object
		// is inactive.
		True(Alpha(e.UICont.FadeFilter.gameObject) == 1 && !e.gameObject.activeSelf);
		Run(2.5f);
		Saved(2, 2, 96);
		Trigger(2, 3);
		True(!e.scene2event3.activeSelf && a.GetBool("UseLever"));
		Saved(3, 1, 144);
		Trigger(3, 2);
		True(e.ThugPetrol2.animator.GetBool("Walk"));

		// This pan takes longer, so Saved waits 18 seconds, and afterwards the player is mirrored
		// on z.
		Saved(4, 1, 204, 18f);
		Equal(-1, player.transform.localScale.z);
		Shot(0, 5, 0, -8.4f);
		Equal(13, Bar);
		c.EpicSceneZoomOut();
		Shot(7f, 20, 0, 6);
		Trigger(5, 1);
		True(a.GetBool("LV5Cinemtaic2") && a.GetBool("Level5Cinematic"));
		c.EpicSceneZoomBack();
		Shot(12f, 13.45f, 0, 0, 0.01f);
		Saved(5, 2, 264);
		Equal(new[] { 1f, 16f }, new[] { player.transform.localScale.z, Bar });
		Saved(6, 1, 311);

		Trigger(6, 2);
		True(!e.scene5event2.activeSelf && e.Theif.animator.GetBool("Start"));
		Shot(6f, 3.2f, -2.5f, -9);
		c.PointToGuard();
		Run(6f);
		Near(17, At(view).x);
		Shot(10f, 13.45f, 0, 0);
		Equal(new[] { 16f, 3f, 0f }, new[] { Bar, e.UICont.FeithBar.Pages.Count, Walking ? 1 : 0 });
		Run(3f);
		True(Walking);
		c.OpenGate();
		Shot(0, 7, 12, -4.5f, 0);
		c.ObjectCollap();
		Shot(2f, 7, 12, -1.6f, 0.02f);
		c.PushUri();
		Shot(0, 7, -11, -6, 0);
		c.StartingCinematic();
		Shot(10f, 13.45f, 0, 0, 0.01f);

		Saved(7, 1, 360);
		// With movement paused, Scene7Event2 leaves the player standing until it resumes walking
		// 1.6 seconds later.
		player.PauseMovement();
		Trigger(7, 2);
		True(!e.scene7event2.activeSelf && e.Gate5_7.animator.GetBool("Open") && !Walking);
		Run(1.6f);
		True(Walking);
		Trigger(7, 3);
		// Scene7Event3 plays SFX 6 at once, and the thug's AI starts within 0.7 seconds.
		True(e.AM.SFX[6].isPlaying && !e.Thug5_7.b_StartAI);
		Run(0.7f);
		True(e.Thug5_7.b_StartAI);
		Saved(8, 1, 408);
		Trigger(9, 2);
		True(!e.scene9event2.activeSelf && e.watchtower.DoorAnimator.GetBool("Start"));

		// Starting the achievement first lets Scene9Event1 record Achievement9 = 1 together with
		// CurrentUnlockLevel = 5 and Level5 = 8.
		e.achievement.StartAchievement();
		Trigger(9, 1);
		True(a.GetBool("Run") && log.Contains("Analytic: Pass5-9"));
		Equal(new[] { 5, 8, 1 }, new[] { PlayerPrefs.GetInt("CurrentUnlockLevel"), PlayerPrefs.GetInt("Level5"), PlayerPrefs.GetInt("Achievement9") });
		Run(5f);
		Near(455, At(c).x);
		// During the ending, the two music volumes together stay between 1 and 1.2.
		InRange(e.AM.BackgroundMusic.volume + e.AM.BackgroundMusic2.volume, 1f, 1.2f);
		Run(3.1f);
		// At 8.1 seconds the filter is opaque and UnlockedLevel is 5; scene 1 is loaded 0.3
		// seconds later.
		Equal(new[] { 1f, 5f }, new[] { Alpha(e.UICont.FadeFilter.gameObject), PlayerPrefs.GetInt("UnlockedLevel") });
		Run(0.3f);
		Equal(1, Scene);
	}
}
