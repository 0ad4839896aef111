/*
 * Drives the hero, its animation-event receivers, doors and enemies through the Host scene
 * helpers, then checks positions, animator flags, fades and audio after simulated time. Each test
 * builds its objects with Add, New, Sprite or Hud, advances the Engine clock with Run or Step, and
 * sends Unity messages such as Walk or Jump by name. The expected positions come from the
 * configured speeds multiplied by the simulated seconds.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Host;

public class ActorTests : SceneTest
{
	/// <summary>
	/// Rounds world x to three decimals, so speed-times-time checks such as 4 after one second
	/// compare exactly despite float drift.
	/// </summary>
	static float X(Component c) => (float)System.Math.Round(c.transform.position.x, 3);

	/// <summary>
	/// Builds a bare enemy with a CharacterController and an Animator, run speed 6, walk speed 2
	/// and a start at local x 10. The enemy tests derive their expected positions from these three
	/// numbers: for example, Run(-1) for one second gives 10 - 6 = 4.
	/// </summary>
	static T Enemy<T>() where T : EnemyMovement, new()
	{
		T e = Add<T>(typeof(T).Name);
		e.gameObject.AddComponent<CharacterController>();
		e.animator = e.gameObject.AddComponent<Animator>();
		e.RunSpeed = 6;
		e.WalkSpeed = 2;
		e.transform.localPosition = new Vector3(10, 0, 0);
		return e;
	}

	/// <summary>
	/// The hero walks at 4 units a second. Unpaused for one second it reaches 4. A resume delayed
	/// by 0.5 s keeps it at 4 for 0.4 s, and it reaches 8 one second after the delay ends. A resume
	/// with factor 2 runs it at 8 units a second, reaching 16.
	/// </summary>
	[Fact]
	public void HeroWalksPausesResumesAfterTheDelayRunsTurnsAndResetsToThePose()
	{
		Hud(New("Events"), out UriMovement h);
		Animator a = h.Uri.GetComponent<Animator>();
		Engine.Run(1f);
		Assert.Equal(0f, X(h));

		h.UnPauseMovement();
		Engine.Run(1f);
		Assert.True(X(h) == 4 && a.GetBool("Walk"));

		h.PauseMovement();
		h.UnPauseMovement(0.5f);
		Engine.Run(0.4f);
		Assert.True(X(h) == 4 && !a.GetBool("Walk"));
		Engine.Run(1.1f);
		Assert.Equal(8f, X(h));

		h.PauseMovement();
		h.UnPauseMovement(0.5f, 2);
		Engine.Run(1.5f);
		Assert.True(X(h) == 16 && a.GetBool("Run"));

		// TurnLeft keeps the running speed but reverses it: one second takes the hero from 16 to
		// 12, sets Direction to -1 and turns the Uri model to 270 degrees. TurnRight turns it back
		// to 90 at once.
		h.TurnLeft();
		Engine.Run(1f);
		Assert.Equal(12f, X(h));
		Assert.Equal(-1, h.Direction);
		Assert.Equal(270f, h.Uri.transform.localEulerAngles.y);
		h.TurnRight();
		Assert.Equal(90f, h.Uri.transform.localEulerAngles.y);

		// A delayed resume queued before Reset must not fire: two seconds later the hero still
		// holds the reset pose. The next plain resume walks it left from x 1 to -3, because Reset
		// kept Direction at -1.
		h.UnPauseMovement(1f);
		h.Reset(new Vector3(1, 2, 3), new Vector3(0, 270, 0), -1);
		Engine.Run(2f);
		Assert.Equal(new Vector3(1, 2, 3), h.transform.localPosition);
		Assert.True(h.Uri.transform.localEulerAngles.y == 270 && h.Direction == -1);
		h.UnPauseMovement();
		Engine.Run(1f);
		Assert.Equal(-3f, X(h));
	}

	/// <summary>
	/// Passes CheckPoint2 first and waits out its 12.2 s sequence, so that position (30, -9, 3) is
	/// the pose that Die and the later reset return to.
	/// </summary>
	[Fact]
	public void AnimationEventsMoveJumpLandSoundChaseAndDieIntoALevelReset()
	{
		Level3Scene s = Level3(2);
		UriMovement h = s.Hero;
		GameObject m = h.Uri;
		Animator a = m.GetComponent<Animator>();
		Level3_UriAnimation e = s.HeroAnimation;
		AudioSource au = e.AS;
		e.Theif = New("Theif");
		e.Theif.SetActive(false);
		e.Lotus = New("Lotus");
		e.LotusGirl = Sprite("LotusGirl");
		e.LotusGirl.AddComponent<Level3_FlowerGirl>();
		h.JumpHeight = 2;
		h.transform.localPosition = new Vector3(30, -9, 3);
		Enter(s.CheckPoint2, h.gameObject);
		Engine.Run(12.2f);

		// Walk moves the hero 4 units in a second, from 30 to 34, and PlayWalkAudio picks one of
		// the two walk clips.
		m.SendMessage("Walk");
		Engine.Run(1f);
		Assert.Equal(34f, X(h));
		m.SendMessage("PlayWalkAudio");
		Assert.True(au.isPlaying && au.clip == e.WalkClip[0] | au.clip == e.WalkClip[1]);

		// With JumpHeight 2 the Uri child peaks at y 2 after half a second and lands at 0 after
		// one. EndJump clears the Jump flag, and JumpHigh reaches y 10 in half a second.
		m.SendMessage("Jump");
		Engine.Run(0.5f);
		Assert.True(a.GetBool("Jump"));
		Assert.Equal(2f, m.transform.localPosition.y, 3);
		Engine.Run(0.5f);
		Assert.Equal(0f, m.transform.localPosition.y, 3);
		m.SendMessage("EndJump");
		Assert.False(a.GetBool("Jump"));
		m.SendMessage("JumpHigh");
		Engine.Run(0.5f);
		Assert.Equal(10f, m.transform.localPosition.y, 3);
		Engine.Run(0.5f);

		// Muting first and stopping the source shows that PlayRunAudio then plays nothing.
		// TheifRun shows the thief, clears Cape and holds the hero in place for 1.9 s; within the
		// next 0.2 s it hides the lotus and sets LV3Cinematic2.
		Tap(s.Mute);
		au.Stop();
		a.SetBool("Cape", true);
		m.SendMessage("LandingStop");
		m.SendMessage("PlayRunAudio");
		float x = X(h);
		m.SendMessage("TheifRun");
		Assert.True(e.Theif.activeSelf);
		Engine.Run(1.9f);
		Assert.Equal(x, X(h));
		Assert.False(au.isPlaying || a.GetBool("Cape"));
		Assert.True(e.Lotus.activeSelf);
		Engine.Run(0.2f);
		Assert.True(!e.Lotus.activeSelf && a.GetBool("LV3Cinematic2"));

		// ChaseTheif clears Level3Cinematic at once and carries the hero 8.8 units in 1.4 s.
		// Meanwhile the flower girl fades to about 0.2 alpha and is then deactivated. After
		// LandingStop, Run moves the hero 8 units a second.
		a.SetBool("Level3Cinematic", true);
		m.SendMessage("ChaseTheif");
		Assert.False(a.GetBool("Level3Cinematic"));
		Engine.Run(1.4f);
		Assert.Equal(x + 8.8f, X(h));
		Assert.Equal(0.2f, Alpha(e.LotusGirl), 1);
		Engine.Run(0.3f);
		Assert.False(e.LotusGirl.activeSelf);
		m.SendMessage("LandingStop");
		m.SendMessage("Run");
		x = X(h);
		Engine.Run(1f);
		Assert.Equal(x + 8, X(h));

		// Die followed by a reset tap puts the hero back at the checkpoint position 1.6 s after
		// the tap and raises FadeFilter.ResetEvent exactly once.
		int resets = 0;
		FadeFilter.ResetEvent += () => resets++;
		m.SendMessage("Die");
		Engine.Run(0.5f);
		Tap(s.Reset);
		Engine.Run(1.6f);
		Assert.Equal(new Vector3(30, -9, 3), h.transform.localPosition);
		Engine.Run(2f);
		Assert.Equal(1, resets);
	}

	[Fact]
	public void Level5EventsRunTheOpeningKeyChaseMusicAndPush()
	{
		// Wires Level5_UriAnimation to the hero, a camera rig, a key with its own Animator and a
		// ten-source audio manager whose second music track starts silent.
		UIController ui = Hud(New("Events"), out UriMovement h);
		Level5_CameraAnimation cam = Rig<Level5_CameraAnimation>();
		Level5_UriAnimation e = h.Uri.AddComponent<Level5_UriAnimation>();
		e.uriMovement = h;
		e.camera = cam;
		e.UICont = ui;
		e.key = Add<level5_key>("Key");
		e.key.animator = e.key.gameObject.AddComponent<Animator>();
		e.AM = Audio<Level5_AudioManager>(10);
		AudioSource m1 = e.AM.BackgroundMusic, m2 = e.AM.BackgroundMusic2 = Add<AudioSource>("Music2", e.AM.gameObject);
		m2.volume = 0;
		GameObject m = h.Uri;
		Animator a = m.GetComponent<Animator>();
		Camera c = cam.MainCamera;
		Engine.Step(Frame);
		ui.UIFadeOut();
		c.orthographicSize = 5;
		Engine.Run(1f);

		// After LookAroundEnd the mute button is fully shown, and the camera, set to size 5, eases
		// to 13.45 within ten seconds. StartingCinematicEnd sets Unlock on the key.
		m.SendMessage("LookAroundEnd");
		Engine.Run(10f);
		Assert.Equal(1f, Alpha(ui.UIMute.gameObject));
		Near(13.45f, c.orthographicSize, 0.01f);
		m.SendMessage("StartingCinematicEnd");
		Assert.True(e.key.animator.GetBool("Unlock"));

		// Setting the size to 20 first shows that the camera also eases back to 13.45 from above.
		// CinematicEnd clears Level5Cinematic and walks the hero to about 80.
		c.orthographicSize = 20;
		a.SetBool("Level5Cinematic", true);
		m.SendMessage("CinematicEnd");
		Engine.Run(10f);
		Assert.False(a.GetBool("Level5Cinematic"));
		Near(80f, X(h), 0.5f);
		Near(13.45f, c.orthographicSize, 0.01f);

		// EpicChangeMusic cross-fades the tracks over frames. After two frames the second track is
		// at 0.9; one more frame leaves the first at 0 and the second at full volume and playing.
		m.SendMessage("EpicChangeMusic");
		Engine.Run(2 * Frame);
		Assert.Equal(0.9f, m2.volume, 3);
		Engine.Step(Frame);
		Assert.Equal(new[] { 0f, 1f }, new[] { m1.volume, m2.volume });
		Assert.True(m2.isPlaying);

		// GetPush moves the hero even though movement is paused, reaching 290 after one second.
		// The fade filter is opaque by 5.9 s. By 8.1 s LV5Cinematic4 is set, Level5Cinematic is
		// cleared and the filter is clear again.
		h.PauseMovement();
		a.SetBool("Level5Cinematic", true);
		m.SendMessage("GetPush");
		Engine.Run(1f);
		Assert.Equal(290f, X(h));
		Engine.Run(4.9f);
		Assert.Equal(1f, Alpha(ui.FadeFilter.gameObject));
		Assert.False(a.GetBool("LV5Cinematic4"));
		Engine.Run(2.2f);
		Assert.True(a.GetBool("LV5Cinematic4") && !a.GetBool("Level5Cinematic"));
		Assert.Equal(0f, Alpha(ui.FadeFilter.gameObject));

		// EndPush resumes walking to about 330 and again eases the camera from size 5 to 13.45.
		c.orthographicSize = 5;
		m.SendMessage("EndPush");
		Engine.Run(10f);
		Assert.True(a.GetBool("Walk"));
		Near(330f, X(h), 0.5f);
		Near(13.45f, c.orthographicSize, 0.01f);
	}

	[Fact]
	public void DoorsTurnTheHeroInFadeMoveItToTheDoorAndTurnItOut()
	{
		// The hero walks for 0.5 s to x 2 before reaching DoorIn, whose sprite starts transparent.
		Hud(New("Events"), out UriMovement h);
		Engine.Step(Frame);
		h.UnPauseMovement();
		DoorIn d = Sprite("DoorIn", null, 0f).AddComponent<DoorIn>();
		d.Player = h.gameObject;
		d.door = New("Door");
		d.door.transform.position = new Vector3(40, 0, 0);
		d.door.SetActive(false);
		d.PlayerYPosition = -9;
		d.PlayerZposition = 6;
		DoorOut o = Sprite("DoorOut").AddComponent<DoorOut>();
		o.Player = h.gameObject;
		o.TurnLeft = true;
		Engine.Run(0.5f);

		// Entering DoorIn shows the door, stops the hero and turns it to face 180 while the sprite
		// fades in. One second in, the sprite is half visible. By 1.6 s the hero stands at the
		// door's x 40, with PlayerYPosition and PlayerZposition applied, and the sprite is
		// transparent again.
		Enter(d.gameObject, h.gameObject);
		Assert.True(d.door.activeSelf);
		Engine.Run(1f);
		Assert.Equal(2f, X(h));
		Assert.Equal(180f, h.Uri.transform.localEulerAngles.y);
		Assert.Equal(0.5f, Alpha(d.gameObject), 1);
		Engine.Run(0.6f);
		Assert.Equal(new Vector3(40, -9, 6), h.transform.position);
		Assert.Equal(0f, Alpha(d.gameObject));

		// DoorOut with TurnLeft deactivates itself and turns the hero to 270, after which the hero
		// walks left at 4 units a second.
		Enter(o.gameObject, h.gameObject);
		Engine.Run(0.6f);
		Assert.True(!o.gameObject.activeSelf && h.Uri.transform.localEulerAngles.y == 270);
		float x = X(h) - 4;
		Engine.Run(1f);
		Assert.Equal(x, X(h));

		// A DoorIn Reset in the middle of its sequence hides the door and leaves the hero where it
		// stopped, instead of moving it to the door.
		Enter(d.gameObject, h.gameObject);
		Engine.Run(1f);
		d.Reset();
		Engine.Run(1f);
		Assert.True(!d.door.activeSelf && X(h) == x);
	}

	[Fact]
	public void EnemiesMoveOnTheirAnimationEventsAndLevel5ActorsStartAndReset()
	{
		// The first block uses t alone to run through the shared EnemyMovement handlers.
		var t = Enemy<Level5_Thug5_7_1>();
		var p = Enemy<Level5_ThugPetrol>();
		var th = Enemy<Level5_Theif>();
		EnemyMovement[] early = { Enemy<Level5_Thug5_6>(), Enemy<LEvel5_Thug5_7_2>(), Enemy<Level5_SlaveMale>() };
		var st = Enemy<Level5_ThugStand>();
		Animator a = t.animator;
		Engine.Step(Frame);

		// Run(-1) moves t 6 units left to 4. Walk(1) moves it 2 units right to 6 but leaves the
		// Run flag set. Walk2(-1) sets Walk and clears Run. Stop halts it at 4 with Walk still
		// set. Stand, sent straight after Run(1), keeps it at 4 with Run cleared.
		t.SendMessage("Run", -1f);
		Engine.Run(1f);
		Assert.True(X(t) == 4 && a.GetBool("Run"));
		t.SendMessage("Walk", 1f);
		Engine.Run(1f);
		Assert.True(X(t) == 6 && a.GetBool("Run"));
		t.SendMessage("Walk2", -1f);
		Engine.Run(1f);
		Assert.Equal(new[] { true, false }, new[] { a.GetBool("Walk"), a.GetBool("Run") });
		t.SendMessage("Stop");
		Engine.Run(1f);
		Assert.True(X(t) == 4 && a.GetBool("Walk"));
		t.SendMessage("Run", 1f);
		t.SendMessage("Stand");
		Engine.Run(1f);
		Assert.True(X(t) == 4 && !a.GetBool("Run"));

		// Each type's start method sets its own course. t runs left from 4 to -2; p walks left to
		// 8 with Walk and Rotate set; th runs right to 16 with Start set.
		t.StartAI();
		p.StartAI();
		p.ShowRotate();
		th.StartAnimation();
		foreach (EnemyMovement e in early)
		{
			e.Run(1);
		}
		st.Walk2(1);
		Engine.Run(1f);
		Assert.Equal(new[] { -2f, 8f, 16f, 16f }, new[] { X(t), X(p), X(th), X(early[0]) });
		Assert.True(p.animator.GetBool("Walk") && p.animator.GetBool("Rotate") && th.animator.GetBool("Start"));
		// ResetEarly, sent only to t and the early group, halts them where they are, while p and
		// th keep going to 6 and 22.
		t.ResetEarly();
		foreach (EnemyMovement e in early)
		{
			e.SendMessage("ResetEarly");
		}
		Engine.Run(1f);
		Assert.Equal(new[] { -2f, 6f, 22f, 16f }, new[] { X(t), X(p), X(th), X(early[2]) });

		// Reset on every type returns it to local x 10 and clears both Walk and Run.
		foreach (EnemyMovement e in new EnemyMovement[] { t, p, th, st }.Concat(early))
		{
			e.Reset();
			Engine.Run(1f);
			Assert.Equal(new Vector3(10, 0, 0), e.transform.localPosition);
			Assert.False(e.animator.GetBool("Walk") || e.animator.GetBool("Run"));
		}
	}

	[Fact]
	public void WatchTowerPlaysSendsItsHiddenGuardsOutRingsAndResets()
	{
		// Four hidden Thug5_9 guards start at 10. The loop runs twice to show that Reset leaves
		// the tower ready to be played again.
		Levl5_WatchTower w = Add<Levl5_WatchTower>("WatchTower");
		w.ThugAnimator = Add<Animator>("TowerThug");
		w.DoorAnimator = Add<Animator>("TowerDoor");
		w.AM = Audio<Level5_AudioManager>(10);
		w.AM.BackgroundMusic2 = Add<AudioSource>("Music2", w.AM.gameObject);
		Level5_Thug5_9[] g = { w.Thug1 = Enemy<Level5_Thug5_9>(), w.Thug2 = Enemy<Level5_Thug5_9>(), w.Thug3 = Enemy<Level5_Thug5_9>(), w.Thug4 = Enemy<Level5_Thug5_9>() };
		foreach (Level5_Thug5_9 t in g)
		{
			t.gameObject.SetActive(false);
		}
		Animator[] an = { w.ThugAnimator, w.DoorAnimator };
		Engine.Step(Frame);

		for (int i = 0; i < 2; i++)
		{
			// ThugStartAI shows all four guards running left to 4 within one second, and PlayRing
			// plays effect 8. Reset hides the guards, returns them to 10 and sets Initial on both
			// tower animators.
			w.SendMessage("ThugStartAI");
			w.SendMessage("PlayRing");
			Engine.Run(1f);
			Assert.All(g, t => Assert.True(t.gameObject.activeSelf && t.animator.GetBool("Run") && X(t) == 4));
			Assert.True(w.AM.SFX[8].isPlaying);
			w.Reset();
			Assert.All(g, t => Assert.True(!t.gameObject.activeSelf && X(t) == 10));
			Assert.All(an, a => Assert.True(a.GetBool("Initial")));
		}
		// Play sets Start and clears Initial on both animators.
		w.Play();
		Assert.All(an, a => Assert.True(a.GetBool("Start") && !a.GetBool("Initial")));
	}

	[Fact]
	public void Level3SnakeGuyAndGuardResetAfterTheFlute()
	{
		Level3_AudioManager am = Audio<Level3_AudioManager>(6);
		am.BGMusic = am.BackgroundMusic;
		Level3_SnakeGuy s = Listener<Level3_SnakeGuy>(am.Mute);
		s.AM = am;
		// snake1, snake2 and NPC_Crowd share one Animator, so each flag checked below may have
		// been set by any of them.
		Animator an = s.snake1 = s.snake2 = s.NPC_Crowd = Add<Animator>("SnakesAndCrowd");
		s.achievement = Add<AchievementBaseclass>("Achievement");
		Level3_Guard guard = s.Guard = Enemy<Level3_Guard>();
		Engine.Run(1f);

		// The mute button's first child entering the snake guy starts the flute: the snakes, the
		// crowd, the ring effect and effect 4 all play. The guard, walking 2 units from 10 to 12,
		// gets LookSnake.
		Enter(s.gameObject, s.Mute.transform.GetChild(0).gameObject);
		guard.SendMessage("Walk2", 1f);
		Engine.Run(1f);
		Assert.True(an.GetBool("Unpause") && an.GetBool("StartAnimation") && s.RingEffect.isPlaying && s.AM.SFX[4].isPlaying);
		Assert.True(guard.animator.GetBool("LookSnake") && X(guard) == 12);

		// Reset on both clears every one of those flags and sounds, sets Initial and returns the
		// guard to 10.
		s.Reset();
		guard.Reset();
		Engine.Run(1f);
		Assert.True(an.GetBool("Initial"));
		Assert.False(an.GetBool("Unpause") || an.GetBool("StartAnimation") || s.RingEffect.isPlaying || s.AM.SFX[4].isPlaying);
		Assert.False(guard.animator.GetBool("LookSnake") || guard.animator.GetBool("Walk"));
		Assert.Equal(10f, X(guard));
	}
}
