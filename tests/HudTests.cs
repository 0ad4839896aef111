/*
 * Exercises the HUD buttons of the level 3 test scene: pause, mute, reset and exit are tapped,
 * held, dragged onto snap objects and released. The tests check time scale, collider states, snap
 * positions, animator flags, hint particles and audio. Px converts UI-camera coordinates to screen
 * pixels so that drags land on chosen points, and Hold and DragAway send the mouse messages in the
 * order a drag produces them. ScreenSize in PlayerPrefs selects the 16:9 or 4:3 snap positions and
 * bounds.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static Host;

public class HudTests : SceneTest
{
	/// <summary>
	/// Counts PressFunction calls so a test can tell whether a pause tap reached the object.
	/// </summary>
	class CountingPauseObject : PauseObject
	{
		public int Presses;
		public override void PressFunction() => Presses++;
	}

	/// <summary>
	/// Maps a point in the UI camera's orthographic space to screen pixels. x is divided by size
	/// times aspect and y by size; each result is shifted from the -1..1 range to 0..2 and scaled
	/// by half the screen, so (0, 0) always maps to the screen centre.
	/// </summary>
	static Vector3 Px(Level3Scene s, float x, float y)
	{
		float size = s.UI.GetComponent<Camera>().orthographicSize;
		return new Vector3((x / (size * Screen.width / Screen.height) + 1) * Screen.width / 2, (y / size + 1) * Screen.height / 2, 0);
	}

	/// <summary>
	/// Sets the mouse position between OnMouseDown and OnMouseDrag so the drag handler reads the
	/// new point. It never releases the button.
	/// </summary>
	static void Hold(Component button, Vector3 point)
	{
		button.SendMessage("OnMouseDown");
		Input.mousePosition = point;
		button.SendMessage("OnMouseDrag");
	}

	/// <summary>
	/// The frame between the drag and the release lets the button's per-frame logic see the new
	/// position before OnMouseUp.
	/// </summary>
	static void DragAway(Component button, Vector3 point)
	{
		Hold(button, point);
		Engine.Step(Frame);
		button.SendMessage("OnMouseUp");
	}

	/// <summary>
	/// Compares the vectors exactly and only adds both values to the failure message.
	/// </summary>
	static void Near(Vector3 expected, Vector3 actual) => Assert.True(expected == actual, expected + " != " + actual);

	static ParticleSystem Particles(Component owner) => owner.gameObject.AddComponent<ParticleSystem>();

	[Fact]
	public void PauseTapFreezesTheGameAndASecondTapUndoesItButNotDuringAReset()
	{
		Level3Scene s = Level3(2);
		// The faded sprite tweens on estimated time and the sparks ignore time scale, so the test
		// can show that pausing freezes the tween while particles still advance.
		ParticleSystem sparks = Add<ParticleSystem>("Sparks");
		sparks.gameObject.AddComponent<ParticleIgnoreTimeScale>();
		GameObject faded = Sprite("Faded", null, 0f);
		LeanTween.alpha(faded, 1f, 2f).setUseEstimatedTime(true);
		Engine.Step(Frame);

		// Pausing shows the menu and filter, sets time scale to 0 and freezes the tween. Only the
		// pause collider stays enabled, and the sparks still advance one second.
		Tap(s.Pause);
		float alpha = Alpha(faded);
		Engine.Run(1f);
		Assert.True(s.Pause.PauseMenu.activeSelf);
		Assert.True(s.Pause.PauseFilter.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(alpha, Alpha(faded));
		Assert.True(s.Pause.GetComponent<BoxCollider>().enabled);
		Assert.All(new Component[] { s.Reset, s.Mute, s.Exit }, b => Assert.False(b.GetComponent<BoxCollider>().enabled));
		Assert.Equal(1f, sparks.time, 3);

		// Unpausing reverses all of this; the sparks' time stays at 1 through the half second that
		// follows.
		Tap(s.Pause);
		Engine.Run(0.5f);
		Assert.False(s.Pause.PauseMenu.activeSelf);
		Assert.False(s.Pause.PauseFilter.activeSelf);
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Alpha(faded) > alpha);
		Assert.All(new Component[] { s.Reset, s.Mute, s.Exit }, b => Assert.True(b.GetComponent<BoxCollider>().enabled));
		Assert.Equal(1f, sparks.time, 3);
		// With UICont cleared, two taps leave time scale at 1. The controller is restored
		// afterwards.
		UIController ui = s.Pause.UICont;
		s.Pause.UICont = null;
		Tap(s.Pause);
		Tap(s.Pause);
		Assert.Equal(1f, Time.timeScale);
		s.Pause.UICont = ui;

		// A pause tap during a reset is refused: Pause stays false and the menu stays hidden.
		Tap(s.Reset);
		Tap(s.Pause);
		Assert.False(s.Pause.Pause);
		Assert.False(s.Pause.PauseMenu.activeSelf);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void ReturningToTheAppOpensThePauseAndADreamLevelKeepsItsFilter()
	{
		Level3Scene s = Level3(2);
		SpriteRenderer function = GameObject.Find("PauseFunction").GetComponent<SpriteRenderer>();
		function.color = new Color(1, 1, 1, 0);
		s.UI.UIFadeOut();
		s.Pause.b_Dream = true;
		s.Pause.PauseFilter.SetActive(true);

		// OnApplicationPause(true) only readies the button, enabling its collider and showing the
		// function sprite. The menu opens on the false message that follows.
		s.Pause.SendMessage("OnApplicationPause", true);
		Assert.True(s.Pause.GetComponent<BoxCollider>().enabled);
		Assert.Equal(1f, function.color.a);
		Assert.False(s.Pause.PauseMenu.activeSelf);
		s.Pause.SendMessage("OnApplicationPause", false);
		Assert.True(s.Pause.PauseMenu.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		// The filter is at 180/255 while paused. With b_Dream set, unpausing leaves the filter
		// active at 80/255 and hides the function sprite again. Because UIFadeOut ran, every HUD
		// collider stays off.
		Assert.Equal(180f / 255f, Alpha(s.Pause.PauseFilter), 3);

		Tap(s.Pause);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(s.Pause.PauseMenu.activeSelf);
		Assert.Equal(0f, function.color.a);
		Assert.True(s.Pause.PauseFilter.activeSelf);
		Assert.Equal(80f / 255f, Alpha(s.Pause.PauseFilter), 3);
		Assert.All(new Component[] { s.Pause, s.Reset, s.Mute, s.Exit }, b => Assert.False(b.GetComponent<BoxCollider>().enabled));
	}

	/// <summary>
	/// ScreenSize picks the snap point: 16:9 uses SnapPositionIphone and 4:3 uses SnapPositionIpad,
	/// each placed at z 1.
	/// </summary>
	[Theory]
	[InlineData("16:9", -5f, 3f)]
	[InlineData("4:3", 6f, -2f)]
	public void PauseButtonDroppedOnAPauseObjectSnapsByRatioAndPressesReachItUntilDraggedAway(string ratio, float x, float y)
	{
		PlayerPrefs.SetString("ScreenSize", ratio);
		Level3Scene s = Level3(2);
		CountingPauseObject door = Add<CountingPauseObject>("Door");
		door.Pause = s.Pause;
		door.HintParticle = Particles(door);
		door.SnapPositionIphone = new Vector3(-5, 3, 0);
		door.SnapPositionIpad = new Vector3(6, -2, 0);
		Engine.Step(Frame);

		// The hint particle plays only while the button is held. Entering the object with the
		// PauseStop child snaps the button and sets Puzzle within half a second.
		Hold(s.Pause, Px(s, 0, 0));
		Assert.True(door.HintParticle.isPlaying);
		s.Pause.SendMessage("OnMouseUp");
		Assert.False(door.HintParticle.isPlaying);
		Enter(door.gameObject, GameObject.Find("PauseStop"));
		Engine.Run(0.5f);
		Assert.Equal(new Vector3(x, y, 1), s.Pause.transform.localPosition);
		Assert.True(s.Pause.GetComponent<Animator>().GetBool("Puzzle"));

		// A tap while the button is snapped calls PressFunction once. After the button is dragged
		// away, a tap no longer reaches the object.
		Tap(s.Pause);
		Assert.Equal(1, door.Presses);
		DragAway(s.Pause, Px(s, 8, 8));
		Tap(s.Pause);
		Assert.Equal(1, door.Presses);
	}

	[Fact]
	public void MuteTapSilencesTheLevelsMusicAndFootstepsUntilTappedAgain()
	{
		Level3Scene s = Level3(2);
		Level5_AudioManager audio5 = Add<Level5_AudioManager>("Audio5");
		audio5.Mute = s.Mute;
		audio5.BackgroundMusic = Add<AudioSource>("Music", audio5.gameObject);
		audio5.BackgroundMusic2 = Add<AudioSource>("Music2", audio5.gameObject);
		Level8_AudioManager audio8 = Add<Level8_AudioManager>("Audio8");
		audio8.Mute = s.Mute;
		audio8.BackgroundMusic = Add<AudioSource>("Music", audio8.gameObject);
		AudioSource[] music = { s.Audio.BGMusic, audio5.BackgroundMusic, audio5.BackgroundMusic2, audio8.BackgroundMusic };

		// One tap mutes every music source of the level 3, level 5 and level 8 managers that share
		// this mute button, and walk footsteps stop playing. A second tap unmutes them all, and
		// walk audio plays one of the WalkClip clips.
		Tap(s.Mute);
		Engine.Step(Frame);
		Assert.All(music, m => Assert.True(m.mute));
		s.Hero.Uri.SendMessage("PlayWalkAudio");
		Assert.False(s.HeroAnimation.AS.isPlaying);

		Tap(s.Mute);
		Engine.Step(Frame);
		Assert.All(music, m => Assert.False(m.mute));
		s.Hero.Uri.SendMessage("PlayWalkAudio");
		Assert.True(s.HeroAnimation.AS.isPlaying);
		Assert.Contains(s.HeroAnimation.AS.clip, s.HeroAnimation.WalkClip);
	}

	[Fact]
	public void MuteButtonOnTheSnakeGuySnapsAndCharmsTheSnakesUntilDraggedAway()
	{
		// The asserted snap (4, 2, 1) comes from SnapPositionIphone.
		Level3Scene s = Level3(3);
		Level3_SnakeGuy guy = Listener<Level3_SnakeGuy>(s.Mute);
		guy.snake1 = Add<Animator>("Snake1");
		guy.snake2 = Add<Animator>("Snake2");
		guy.Guard = Add<Level3_Guard>("Guard");
		guy.Guard.animator = guy.Guard.gameObject.AddComponent<Animator>();
		guy.NPC_Crowd = Add<Animator>("Crowd");
		guy.AM = s.Audio;
		guy.achievement = Add<AchievementBaseclass>("Achievement");
		guy.SnapPositionIphone = new Vector3(4, 2, 0);
		Engine.Step(Frame);

		// Snapping the mute button onto the guy starts effect 4, the ring and both snakes. The
		// guard looks at the snakes, the crowd animates, and AchievementFlute is stored as 1.
		Hold(s.Mute, Px(s, 0, 0));
		Assert.True(guy.HintParticle.isPlaying);
		s.Mute.SendMessage("OnMouseUp");
		Enter(guy.gameObject, GameObject.Find("MuteJump"));
		Engine.Run(0.5f);
		Assert.Equal(new Vector3(4, 2, 1), s.Mute.transform.localPosition);
		Assert.True(s.Mute.GetComponent<Animator>().GetBool("Puzzle"));
		Assert.True(s.Audio.SFX[4].isPlaying);
		Assert.True(guy.Guard.animator.GetBool("LookSnake"));
		Assert.True(guy.snake1.GetBool("Unpause") && guy.snake2.GetBool("Unpause"));
		Assert.True(guy.RingEffect.isPlaying);
		Assert.True(guy.NPC_Crowd.GetBool("StartAnimation"));
		Assert.Equal(1, PlayerPrefs.GetInt("AchievementFlute"));

		// Dragging the button away stops every one of these again.
		DragAway(s.Mute, Px(s, 8, 8));
		Assert.False(s.Audio.SFX[4].isPlaying);
		Assert.False(guy.Guard.animator.GetBool("LookSnake"));
		Assert.False(guy.snake1.GetBool("Unpause") || guy.snake2.GetBool("Unpause"));
		Assert.False(guy.RingEffect.isPlaying);
		Assert.False(guy.NPC_Crowd.GetBool("StartAnimation"));
	}

	[Fact]
	public void MuteButtonOnBrotherAndMummyBirdRingsOpensTheDoorAndSingsThePlatformAlong()
	{
		// Both listeners react to the same MuteJump child. The brother rings and opens its door.
		// The bird sings, plays exactly one of the fourteen effects and, after 3.1 s, has moved
		// the platform's parent to MusicPlatformPosition 12.
		Level3Scene s = Level3(3);
		Level4_Brother2 brother = Listener<Level4_Brother2>(s.Mute);
		brother.Door = New("Door");
		brother.Door.SetActive(false);
		Level8_MummyBird bird = Listener<Level8_MummyBird>(s.Mute);
		bird.AM = Add<Level8_AudioManager>("Audio8");
		bird.AM.Mute = s.Mute;
		bird.AM.BackgroundMusic = Add<AudioSource>("Music", bird.AM.gameObject);
		bird.AM.SFX = Sources(14, bird.AM.gameObject);
		bird.MusicPlatform = Add<Level8_MusicPlatform>("MusicPlatform");
		bird.MusicPlatform.animator = bird.MusicPlatform.gameObject.AddComponent<Animator>();
		bird.MusicPlatform.Platform = New("Platform", New("PlatformRoot"));
		bird.MusicPlatformPosition = 12;
		bird.CurrentBird = 1;
		Engine.Step(Frame);

		GameObject jump = GameObject.Find("MuteJump");
		Enter(brother.gameObject, jump);
		Enter(bird.gameObject, jump);
		Assert.True(brother.RingEffect.isPlaying);
		Assert.True(brother.Door.activeSelf);
		Assert.True(bird.animator.GetBool("StartSing"));
		Assert.True(bird.RingEffect.isPlaying);
		Assert.Single(bird.AM.SFX, a => a.isPlaying);
		Engine.Run(3.1f);
		Assert.Equal(12f, bird.MusicPlatform.Platform.transform.parent.localPosition.x);

		// Dragging away stops the bird's singing, its ring and every effect.
		DragAway(s.Mute, Px(s, 8, 8));
		Assert.False(bird.animator.GetBool("StartSing"));
		Assert.False(bird.RingEffect.isPlaying);
		Assert.DoesNotContain(bird.AM.SFX, a => a.isPlaying);
	}

	[Fact]
	public void MuteTutorialHidesTheHudUntilTheMuteButtonReachesTheTutorialObject()
	{
		Level3Scene s = Level3(2);
		// The four HUD objects are assigned to Events and to the tutorial object alike, so hiding
		// and restoring act on the same objects.
		GameObject[] hud = { s.Events.FeithBar = s.FeithBar.gameObject, s.Events.Reset = s.Reset.gameObject, s.Events.Pause = s.Pause.gameObject, s.Events.Exit = s.Exit.gameObject };
		Event start = Add<Event>("Scene2Event6");
		start.Player = true;
		Level3_TutorialObject end = Add<Level3_TutorialObject>("MuteTutorial");
		end.Mute = s.Mute;
		end.Player = s.Hero;
		end.Feithbar = s.FeithBar.gameObject;
		end.Reset = s.Reset.gameObject;
		end.Pause = s.Pause.gameObject;
		end.Exit = s.Exit.gameObject;
		s.Hero.UnPauseMovement();
		Engine.Step(Frame);

		// Scene2Event6 stops the hero, hides the HUD and puts the mute button into its Tutorial
		// state.
		Enter(start.gameObject, s.Hero.gameObject);
		Vector3 at = s.Hero.transform.position;
		Engine.Run(1f);
		Assert.Equal(at, s.Hero.transform.position);
		Assert.All(hud, g => Assert.False(g.activeSelf));
		Assert.True(s.Mute.GetComponent<Animator>().GetBool("Tutorial"));

		// Dragging the button to the centre and into MuteTutorial ends the tutorial, restores the
		// HUD and deactivates the tutorial object. The hero then walks more than 3 units in a
		// second.
		Drag(s.Mute, Px(s, 0, 0));
		Assert.Equal(0f, s.Mute.transform.localPosition.x, 3);
		Enter(end.gameObject, GameObject.Find("MuteJump"));
		Engine.Run(1f);
		Assert.False(s.Mute.GetComponent<Animator>().GetBool("Tutorial"));
		Assert.All(hud, g => Assert.True(g.activeSelf));
		Assert.False(end.gameObject.activeSelf);
		Assert.True(s.Hero.transform.position.x > at.x + 3);
	}

	[Fact]
	public void ExitDragLightsTheLayerAndHintThenTheExitObjectSnapsTheButton()
	{
		PlayerPrefs.SetString("ScreenSize", "4:3");
		Level3Scene s = Level3(2);
		ExitObject door = Add<ExitObject>("ExitDoor");
		door.Exit = s.Exit;
		door.HintParticle = Particles(door);
		door.SnapPositionIpad = new Vector3(7, -3, 0);
		ExitLayer layer = Add<Renderer>("Layer").gameObject.AddComponent<ExitLayer>();
		layer.Exit = s.Exit;
		layer.Original = new Material();
		layer.Fade = new Material();
		layer.LayerColorHint = new Color32(255, 255, 255, 100);
		layer.LayerColorOriginal = new Color32(255, 255, 255, 255);
		Renderer renderer = layer.GetComponent<Renderer>();
		Engine.Step(Frame);

		// Holding the exit button for half a second starts the door's hint and swaps the layer to
		// the Fade material at alpha 100/255. Releasing the button restores Original at full
		// alpha.
		Hold(s.Exit, Px(s, 0, 0));
		Engine.Run(0.5f);
		Assert.True(door.HintParticle.isPlaying);
		Assert.Same(layer.Fade, renderer.material);
		Assert.Equal(100f / 255f, renderer.material.color.a, 3);

		s.Exit.SendMessage("OnMouseUp");
		Engine.Run(0.5f);
		Assert.False(door.HintParticle.isPlaying);
		Assert.Same(layer.Original, renderer.material);
		Assert.Equal(1f, renderer.material.color.a, 3);

		// With 4:3 set, ExitTransfer entering the door snaps the button to SnapPositionIpad at z 1
		// and sets OnDrag.
		Enter(door.gameObject, GameObject.Find("ExitTransfer"));
		Engine.Run(0.5f);
		Assert.Equal(new Vector3(7, -3, 1), s.Exit.transform.localPosition);
		Assert.True(s.Exit.GetComponent<Animator>().GetBool("OnDrag"));
	}

	[Fact]
	public void UISnapHoldsTheFaithBarWithTheResetButtonAndTheExitButton()
	{
		Level3Scene s = Level3(2);
		UISnap bar = Add<UISnap>("BarSnap");
		bar.FaithBar = true;
		bar.SnapY = -4;
		bar.ResetButton = s.Reset.gameObject;
		UISnap exit = Add<UISnap>("ExitSnap");
		exit.ExitButton = true;
		exit.SnapX = 3;
		exit.SnapY = 5;

		// Holding reset while FaithPlatform stays in the bar snap puts the bar at SnapY -4 and the
		// reset button 1.5 below, at -5.5. The exit snap places the exit button at (SnapX, SnapY,
		// 1).
		Hold(s.Reset, Px(s, -6, -2));
		Stay(bar.gameObject, GameObject.Find("FaithPlatform"));
		Assert.Equal(-4f, s.FeithBar.transform.localPosition.y);
		Assert.Equal(-5.5f, s.Reset.transform.localPosition.y);
		Hold(s.Exit, Px(s, 1, 1));
		Stay(exit.gameObject, GameObject.Find("ExitTransfer"));
		Assert.Equal(new Vector3(3, 5, 1), s.Exit.transform.localPosition);
	}

	[Fact]
	public void ExitTutorialEndsWhenTheExitButtonReachesTheTutorialObject()
	{
		Level3Scene s = Level3(2);
		Level5_TutorialObject end = Add<Level5_TutorialObject>("ExitTutorial");
		end.Exit = s.Exit;
		end.Player = s.Hero;
		end.FeithBar = s.FeithBar.gameObject;
		end.Reset = s.Reset.gameObject;
		end.Pause = s.Pause.gameObject;
		end.Mute = s.Mute.gameObject;
		GameObject[] hud = { end.FeithBar, end.Reset, end.Pause, end.Mute };
		foreach (GameObject g in hud)
		{
			g.SetActive(false);
		}
		// TutorialStart runs after the HUD is hidden, so the tutorial's end can be checked
		// restoring all four objects.
		s.Exit.TutorialStart();

		Drag(s.Exit, Px(s, 0, 0));
		Enter(end.gameObject, GameObject.Find("ExitTransfer"));
		Vector3 at = s.Hero.transform.position;
		Engine.Run(1f);
		Assert.False(s.Exit.GetComponent<Animator>().GetBool("Tutorial"));
		Assert.All(hud, g => Assert.True(g.activeSelf));
		Assert.False(end.gameObject.activeSelf);
		Assert.True(s.Hero.transform.position.x > at.x + 3);
	}

	/// <summary>
	/// Each row gives the requested y, where the button ends and where the bar follows. The 16:9
	/// row keeps -13 with the bar 2.5 higher. The first 4:3 row clamps 14 to 13.5 with the bar 1.5
	/// higher. The Level7 row keeps -17 with the bar 2.5 higher.
	/// </summary>
	[Theory]
	[InlineData("16:9", false, -13f, -13f, -10.5f)]
	[InlineData("4:3", false, 14f, 13.5f, 15f)]
	[InlineData("4:3", true, -17f, -17f, -14.5f)]
	public void DraggedResetButtonCarriesTheFaithBarWithinTheRatiosBoundsAndShowsTheResetHint(string ratio, bool level7, float y, float buttonY, float barY)
	{
		PlayerPrefs.SetString("ScreenSize", ratio);
		PlayerPrefs.SetInt("Level3", 2);
		// The scene is built directly so that Level7 can be set on the level and the reset button
		// before the seven seconds of start-up run.
		Level3Scene s = new Level3Scene();
		s.Level.Level7 = s.Reset.Level7 = level7;
		ResetObject spot = Add<ResetObject>("ResetSpot");
		spot.ResetButton = s.Reset;
		spot.HintParticle = Particles(spot);
		Engine.Run(7f);

		// While the button is held, FaithPlatform's collider is on and the spot's hint plays;
		// releasing it turns both off.
		Hold(s.Reset, Px(s, -5, y));
		Near(new Vector3(-5, buttonY, 1), s.Reset.transform.localPosition);
		Near(new Vector3(-6, barY, 1), s.FeithBar.transform.localPosition);
		Assert.True(GameObject.Find("FaithPlatform").GetComponent<BoxCollider>().enabled);
		Assert.True(spot.HintParticle.isPlaying);
		s.Reset.SendMessage("OnMouseUp");
		Assert.False(spot.HintParticle.isPlaying);
		Assert.False(GameObject.Find("FaithPlatform").GetComponent<BoxCollider>().enabled);
	}

	[Fact]
	public void PagesLineUpDipUnderThePlayerAndFallAwayWhenRemoved()
	{
		Level3Scene s = Level3(2);
		// SetStep(3) with UIFadeIn lays out three opaque pages at x 0, 1 and 2.
		s.UI.SetStep(3);
		s.UI.UIFadeIn(true);
		Engine.Run(1f);
		// A copy is taken because RemoveAllPages empties FeithBar.Pages while the page objects
		// live on for a while.
		List<UIPage> pages = new List<UIPage>(s.FeithBar.Pages);
		Assert.Equal(new[] { 0f, 1f, 2f }, pages.ConvertAll(p => p.transform.localPosition.x));
		Assert.All(pages, p => Assert.Equal(1f, Alpha(p.gameObject)));

		// The hero standing on a page dips it to y -0.3 within half a second, and leaving raises
		// it back to 0.
		Enter(pages[1].gameObject, s.Hero.gameObject);
		Engine.Run(0.5f);
		Assert.Equal(-0.3f, pages[1].transform.localPosition.y, 3);
		Exit(pages[1].gameObject, s.Hero.gameObject);
		Engine.Run(0.5f);
		Assert.Equal(0f, pages[1].transform.localPosition.y, 3);

		float top = pages[0].transform.position.y;
		// Removed pages fall 5 units and reach half alpha in one second. They are destroyed by 2.1
		// s, which Unity's overloaded == reports as null.
		s.UI.RemoveAllPages();
		Engine.Run(1f);
		Assert.Empty(s.FeithBar.Pages);
		Assert.Equal(top - 5, pages[0].transform.position.y, 2);
		Assert.Equal(0.5f, Alpha(pages[0].gameObject), 2);
		Engine.Run(1.1f);
		Assert.All(pages, p => Assert.True(p == null));
	}

	[Fact]
	public void PetalsCircleTheResetButtonAndFadeOutAfterAReset()
	{
		Level3Scene s = Level3(2);
		// The petal circles the reset button at radius 1 and turns a quarter clockwise each
		// second, so an offset of (0, 1) becomes (1, 0).
		Transform petal = s.Reset.uipetal[0].transform;
		Vector3 before = petal.position - s.Reset.transform.position;
		Engine.Run(1f);
		Vector3 after = petal.position - s.Reset.transform.position;
		Assert.Equal(1f, after.magnitude, 3);
		Assert.Equal(before.y, after.x, 2);
		Assert.Equal(-before.x, after.y, 2);

		// PlayResetNoPage shows the petals fully, and a reset tap fades them to 0 within 3.1 s.
		s.Reset.SendMessage("PlayResetNoPage");
		Engine.Run(1f);
		Assert.All(s.Reset.uipetal, p => Assert.Equal(1f, Alpha(p.gameObject)));
		Tap(s.Reset);
		Engine.Run(3.1f);
		Assert.All(s.Reset.uipetal, p => Assert.Equal(0f, Alpha(p.gameObject)));
	}
}
