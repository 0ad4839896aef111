/*
 * Covers the level 8 music platform, roots, birds, symbol and waterfall, the fades of the shared
 * and level-specific audio managers, parallax scrolling and the debugger screenshot coroutine.
 * Each test wires components by hand, advances the simulated clock and checks positions, animator
 * flags, volumes and playing states at fixed times. The expected numbers follow from the
 * positions, speeds and durations each test sets up.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static Host;

public class Level8AudioTests : SceneTest
{
	static float X(Component c) => (float)System.Math.Round(c.transform.position.x, 3);

	/// <summary>
	/// Makes a mute listener and sets its AM field by reflection. T must declare a public instance
	/// field named AM; otherwise GetField returns null and SetValue throws.
	/// </summary>
	static T Bird<T>(UIMute mute, Level8_AudioManager am) where T : MuteObject, new()
	{
		T b = Listener<T>(mute);
		typeof(T).GetField("AM").SetValue(b, am);
		return b;
	}

	[Fact]
	public void BirdsMoveTheMusicPlatformInOrderAndReleaseTheHeroAfterThreeSteps()
	{
		UIController ui = Hud(New("Events"), out UriMovement h);
		Level8_AudioManager am = Audio<Level8_AudioManager>(14);
		Level8_MusicPlatform mp = Add<Level8_MusicPlatform>("MusicPlatform");
		Transform rail = New("Rail").transform;
		mp.Platform = New("Platform", rail.gameObject);
		mp.animator = mp.gameObject.AddComponent<Animator>();
		mp.Dectetion = mp.gameObject.AddComponent<BoxCollider>();
		mp.Uri = h.gameObject;
		mp.UICont = ui;
		// Birds 1 to 3 send the platform to 10, 20 and 30, and index 0 is unused. MummyBird2 is
		// sent to 50.
		Level8_MummyBird[] b = new Level8_MummyBird[4];
		for (int i = 1; i < 4; i++)
		{
			b[i] = Bird<Level8_MummyBird>(ui.UIMute, am);
			b[i].MusicPlatform = mp;
			b[i].MusicPlatformPosition = 10 * i;
			b[i].CurrentBird = i;
		}
		Level8_MummyBird2 b2 = Bird<Level8_MummyBird2>(ui.UIMute, am);
		b2.MusicPlatform = mp;
		b2.MusicPlatformPosition = 50;
		GameObject mute = ui.UIMute.transform.GetChild(0).gameObject;
		// Snaps the mute button's first child onto a bird and waits long enough for the platform
		// move to finish.
		void Sing(MuteObject bird, float seconds = 3.1f)
		{
			Enter(bird.gameObject, mute);
			Engine.Run(seconds);
		}
		Engine.Step(Frame);
		h.UnPauseMovement();
		Engine.Run(1f);

		// Stepping onto the platform sets GetOn and b_FirstDrag and disables detection.
		Enter(mp.gameObject, h.gameObject);
		Engine.Step(Frame);
		Assert.True(ui.b_FirstDrag && mp.animator.GetBool("GetOn"));
		Assert.False(mp.Dectetion.enabled);
		// Singing bird 2 before bird 1 leaves the rail at 0. After that, birds 1 and 2 alternate
		// the rail between 10 and 20, and the parented hero is carried from 4 to 24.
		Sing(b[2]);
		Assert.Equal(0f, X(rail));
		var xs = new List<float>();
		foreach (int i in new[] { 1, 2, 1, 2 })
		{
			Sing(b[i]);
			xs.Add(X(rail));
		}
		Assert.Equal(new[] { 10f, 20f, 10f, 20f }, xs);
		Assert.Equal(24f, X(h));
		Assert.Equal(mp.Platform.transform, h.transform.parent);

		// Bird 3 unparents the hero, clears the platform flags and lets the hero walk on. After
		// that, bird 2 moves the rail only to 30.
		Sing(b[3]);
		Assert.False(h.transform.parent || ui.b_FirstDrag || mp.animator.GetBool("GetOn") || mp.animator.GetBool("Move"));
		Engine.Run(1f);
		Assert.True(X(h) > 34);
		Sing(b[2]);
		Assert.Equal(30f, X(rail));

		// Reset returns the rail to 0 and re-enables detection. MummyBird2 then carries the rail
		// and the hero 50 units and releases the hero, and bird 1 still works afterwards.
		mp.Reset();
		Assert.Equal(0f, X(rail));
		Assert.True(mp.Dectetion.enabled);
		Enter(mp.gameObject, h.gameObject);
		float x = X(h);
		Sing(b2, 4.1f);
		Assert.Equal(50f, X(rail));
		Assert.Null(h.transform.parent);
		Assert.Equal(x + 50, X(h));
		Sing(b[1]);
		Assert.Equal(10f, X(rail));

		// A Reset 1.4 s into a move leaves the rail at 0 once the remaining time passes, and bird
		// 1 then moves it normally.
		Sing(b[2], 1.4f);
		mp.Reset();
		Engine.Run(2f);
		Assert.Equal(0f, X(rail));
		Sing(b[1]);
		Assert.Equal(10f, X(rail));
	}

	[Fact]
	public void RootsReactToTheHeroStayingAndGoBackTwoSecondsAfterItLeaves()
	{
		Hud(New("Events"), out UriMovement h);
		Level8_AudioManager am = Audio<Level8_AudioManager>(5);
		Level8_Root1 r1 = Add<Level8_Root1>("Root1");
		r1.Root1 = r1.gameObject.AddComponent<Animator>();
		Level8_Root2 r2 = Add<Level8_Root2>("Root2");
		r2.Root2 = r2.gameObject.AddComponent<Animator>();
		Level8_Root3 r3 = Add<Level8_Root3>("Root3");
		r3.animator = r3.gameObject.AddComponent<Animator>();
		r3.RootWall = r3.gameObject.AddComponent<BoxCollider>();
		r3.RootWall.enabled = false;
		r1.Uri = r2.Uri = r3.Uri = h;
		r1.AM = r2.AM = r3.AM = am;
		Engine.Step(Frame);
		// Each tuple gives the root, its resting flag and the effect indexes for rising (3) and
		// sinking (2).
		foreach ((MonoBehaviour r, string rest, int rise, int sink) in new (MonoBehaviour, string, int, int)[] { (r1, "GoDown", 3, 2), (r2, "GoUp", 3, 2), (r3, "GoUp", 3, 2) })
		{
			Animator a = r.GetComponent<Animator>();
			r.SendMessage("Reset");
			Assert.True(a.GetBool(rest));
			Assert.False(am.SFX[2].isPlaying || am.SFX[3].isPlaying || r3.RootWall.enabled);
			h.UnPauseMovement();
			// The resting flag holds for the first 42 frames of staying and is cleared by frame
			// 47. Only Root3 enables RootWall.
			for (int i = 0; i < 47; i++)
			{
				Engine.Step(Frame);
				Stay(r.gameObject, h.gameObject);
				Assert.True(i > 41 || a.GetBool(rest));
			}
			Assert.True(!a.GetBool(rest) && am.SFX[rise].isPlaying && !am.SFX[sink].isPlaying);
			Assert.Equal(r == r3, r3.RootWall.enabled);
			// The hero is held for 2.9 s and moves again by 3.1 s.
			float x = X(h);
			Engine.Run(2.9f);
			Assert.Equal(x, X(h));
			Engine.Run(0.2f);
			Assert.True(X(h) > x);

			// After the hero leaves, the root stays up for 1.9 s and is back at rest by 2.1 s,
			// with the sinking sound playing and RootWall off.
			Exit(r.gameObject, h.gameObject);
			Engine.Run(1.9f);
			Assert.False(a.GetBool(rest));
			Engine.Run(0.2f);
			Assert.True(a.GetBool(rest) && am.SFX[sink].isPlaying && !r3.RootWall.enabled);
		}
	}

	[Fact]
	public void MummyBird3SlidesThePlatformSingingThenGivesTheHeroBack()
	{
		Hud(New("Events"), out UriMovement h);
		Level8_MummyBird3 b = Add<Level8_MummyBird3>("MummyBird3");
		b.animator = b.gameObject.AddComponent<Animator>();
		b.MusicParticle = Add<ParticleSystem>("Music", b.gameObject);
		b.AM = Audio<Level8_AudioManager>(12);
		b.MusicPlatform = New("MusicPlatform");
		b.Event4 = New("Scene4Event4");
		b.Uri = h;
		Engine.Step(Frame);

		// Singing lasts under 3.1 s. Afterwards the platform sits at x -116; the sound, particle
		// and flag are off and Event4 is inactive. A second later the hero walks.
		b.StartSing();
		Engine.Run(2.9f);
		Assert.True(b.AM.SFX[11].isPlaying && b.MusicParticle.isPlaying && b.animator.GetBool("StartSing"));
		Engine.Run(0.2f);
		Assert.Equal(-116f, b.MusicPlatform.transform.localPosition.x);
		Assert.False(b.AM.SFX[11].isPlaying || b.MusicParticle.isPlaying || b.animator.GetBool("StartSing") || b.Event4.activeSelf);
		Engine.Run(1f);
		Assert.True(h.Uri.GetComponent<Animator>().GetBool("Walk"));
	}

	[Fact]
	public void SymbolFadesInTheFourIconsShrinksThemToItsCentreAndCallsBack()
	{
		Level8_Symbol s = Add<Level8_Symbol>("Symbol");
		GameObject[] icons = { s.Pause = Sprite("Pause", s.gameObject, 0f), s.Mute = Sprite("Mute", s.gameObject, 0f), s.Exit = Sprite("Exit", s.gameObject, 0f), s.Reset = Sprite("Reset", s.gameObject, 0f) };
		for (int i = 0; i < 4; i++)
		{
			icons[i].transform.localPosition = new Vector3(i - 2, 2, 0);
		}
		int finished = 0;
		Engine.Step(Frame);

		// FadeIn keeps the icons transparent for 2 s and has them opaque by 4 s; at 5.9 s they are
		// full size and the symbol is unrotated. By 8.1 s all icons have shrunk to the centre, the
		// symbol has rotated and the callback has run once.
		s.FadeIn(() => finished++);
		Engine.Run(2f);
		Assert.All(icons, i => Assert.Equal(0f, Alpha(i)));
		Engine.Run(2f);
		Assert.All(icons, i => Assert.Equal(1f, Alpha(i)));
		Engine.Run(1.9f);
		Assert.All(icons, i => Assert.Equal(Vector3.one, i.transform.localScale));
		Assert.Equal(Quaternion.identity, s.transform.rotation);
		Engine.Run(2.2f);
		Assert.All(icons, i => Assert.True(i.transform.localPosition == Vector3.zero && i.transform.localScale == Vector3.zero));
		Assert.Equal(1, finished);
		Assert.NotEqual(Quaternion.identity, s.transform.rotation);
	}

	[Fact]
	public void WaterFallWavesRunToTheEndAndStartAgain()
	{
		Level8_WaterFallAnimation w = Add<Level8_WaterFallAnimation>("WaterFall");
		w.Wave1 = New("Wave1").AddComponent<RectTransform>();
		w.Wave2 = New("Wave2").AddComponent<RectTransform>();
		w.Wave2.localPosition = new Vector3(3, 0, 0);
		w.EndPosition = new Vector3(6, 0, 0);
		// Wave1 moves 3 units a second. Wave2, starting at 3, reaches EndPosition 6 after one
		// second, and the next frame puts it back at 0.
		Engine.Run(1f);
		Assert.Equal(new[] { 3f, 6f }, new[] { X(w.Wave1), X(w.Wave2) });
		Engine.Step(Frame);
		Assert.Equal(new[] { 3.1f, 0f }, new[] { X(w.Wave1), X(w.Wave2) });
	}

	[Fact]
	public void AudioManagerPlaysStopsAndFadesAndFadeOutMusicFadesOverFrames()
	{
		AudioManager am = Audio<AudioManager>(3);
		FadeOutMusic f = Add<FadeOutMusic>("FadeOutMusic");
		f.AS = Add<AudioSource>("Source", f.gameObject);
		am.BackgroundMusic.Play();
		Engine.Step(Frame);

		// With mute tapped, PlaySoundEffect plays nothing.
		am.PlaySoundEffect(1);
		Assert.True(am.SFX[1].isPlaying);
		am.StopSoundEffect(1);
		Tap(am.Mute);
		am.PlaySoundEffect(2);
		Assert.False(am.SFX[1].isPlaying || am.SFX[2].isPlaying);

		// FadeOutSFX leaves effect 0 at 0.09 after 3 s and stops it by 3.5 s. FadeOutBGMusic
		// lowers the music by 0.003 a step; 60 steps in 3 s give 0.82. The music is silent and
		// stopped by 12.5 s.
		am.SFX[0].Play();
		am.FadeOutSFX(0);
		am.FadeOutBGMusic(1);
		Engine.Run(3f);
		Assert.Equal(0.09f, am.SFX[0].volume, 2);
		Assert.True(am.SFX[0].isPlaying);
		Assert.Equal(1 - 0.003f * 60, am.BackgroundMusic.volume, 2);
		Engine.Run(0.5f);
		Assert.False(am.SFX[0].isPlaying);
		Engine.Run(9f);
		Assert.False(am.BackgroundMusic.volume > 0 || am.BackgroundMusic.isPlaying);

		// FadeOut takes about a second to reach 0 and stop. FadeIn follows scaled time: it barely
		// rises while time scale is 0, is near 0.5 one second after time resumes, and reaches 1 by
		// 2.1 s.
		f.AS.Play();
		f.FadeOut();
		Engine.Run(0.5f);
		Assert.True(f.AS.volume > 0.4f && f.AS.isPlaying);
		Engine.Run(0.6f);
		Assert.False(f.AS.volume > 0 || f.AS.isPlaying);
		Time.timeScale = 0;
		f.FadeIn();
		Engine.Run(1f);
		Assert.True(f.AS.volume < 0.1f && f.AS.isPlaying);
		Time.timeScale = 1;
		Engine.Run(1f);
		Assert.True(f.AS.volume > 0.4f && f.AS.volume < 0.6f);
		Engine.Run(1.1f);
		Assert.Equal(1f, f.AS.volume);
	}

	[Fact]
	public void Level5MusicTwoTakesOverAndFadesOutWithItsEffect()
	{
		Level5_AudioManager am = Audio<Level5_AudioManager>(10);
		AudioSource m1 = am.BackgroundMusic, m2 = am.BackgroundMusic2 = Add<AudioSource>("Music2", am.gameObject);
		m1.Play();
		am.SFX[9].Play();
		Engine.Step(Frame);

		// ActivateMusic2 stops the first track at volume 0 and starts the second at 0.5.
		am.ActivateMusic2();
		Assert.True(m2.isPlaying && !m1.isPlaying);
		Assert.Equal(new[] { 0f, 0.5f }, new[] { m1.volume, m2.volume });

		// After 3 s the second track is at 0.5 - 0.003 × 91, about 0.227, and effect 9 sits 0.5
		// above it. Effect 9 ends at 0.5 once the music reaches 0.
		am.FadeOutBGMusic(0.1f);
		Engine.Run(3f);
		Assert.Equal(0.5f - 0.003f * 91, m2.volume, 2);
		Assert.Equal(m2.volume + 0.5f, am.SFX[9].volume, 3);
		Engine.Run(3f);
		Assert.Equal(0f, m2.volume);
		Assert.Equal(0.5f, am.SFX[9].volume, 2);
	}

	[Fact]
	public void Level8SteamAndMusicFadeInAndOut()
	{
		Level8_AudioManager am = Audio<Level8_AudioManager>(5);
		am.Pre_Credit = Add<AudioSource>("PreCredit", am.gameObject);
		AudioSource steam = am.SFX[4], music = am.BackgroundMusic;
		steam.volume = music.volume = 0;
		Engine.Step(Frame);

		// Steam reaches 0.09 after 3 s and stops rising at 0.1, while the music stops at 0.2.
		am.FadeInSteam();
		am.FadeInBGM();
		Engine.Run(3f);
		Assert.True(steam.isPlaying && music.isPlaying);
		Assert.Equal(0.09f, steam.volume, 2);
		Engine.Run(4f);
		Assert.Equal(0.1f, steam.volume, 3);
		Assert.Equal(0.2f, music.volume, 3);

		// After FadeOutSteam the steam still plays at 6 s. After StopBGMusic neither source plays,
		// and PlayBGM restarts the music at 0.2 whatever its volume was before.
		am.FadeOutSteam();
		Engine.Run(6f);
		Assert.True(steam.isPlaying);
		Engine.Run(1f);
		am.StopBGMusic();
		Assert.False(steam.isPlaying || music.isPlaying);
		music.volume = 1;
		am.PlayBGM();
		am.PlayerPreCredit();
		Assert.True(music.isPlaying && music.volume == 0.2f && am.Pre_Credit.isPlaying);
	}

	[Fact]
	public void ParallaxEasesToStartPlusSceneTimesSpeed()
	{
		ParallaxScroll p = Add<ParallaxScroll>("Background");
		p.transform.localPosition = new Vector3(5, 2, 1);
		p.ScrollSpeed = 20;
		Engine.Step(Frame);

		// MoveNextScene(3) with ScrollSpeed 20 eases from x 5 towards 5 + 3 × 20 = 65, keeping y
		// and z; after one second x is between 30 and 60.
		p.MoveNextScene(3);
		Engine.Run(1f);
		Assert.InRange(X(p), 30f, 60f);
		Engine.Run(9f);
		Assert.Equal(new Vector3(65, 2, 1), p.transform.position);
	}

	[Fact]
	public void ScreenshotCoroutineLeavesAPngOfTheScreenAndWarnsWhenItOverwritesOne()
	{
		var warnings = new List<string>();
		Application.LogCallback log = (text, trace, type) => warnings.Add(type + text);
		Application.logMessageReceived += log;
		MonoBehaviour any = Add<ParallaxScroll>("Any");
		// The first capture logs nothing. The second, started before the frame step, logs one
		// overwrite warning.
		for (int i = 0; i < 2; i++)
		{
			any.StartCoroutine(SRDebugger.Internal.BugReportScreenshotUtil.ScreenshotCaptureCo());
			Assert.Equal(i, warnings.Count);
			Engine.Step(Frame);
		}
		Application.logMessageReceived -= log;
		byte[] png = SRDebugger.Internal.BugReportScreenshotUtil.ScreenshotData;
		// The first four bytes must match a fixed header. Bytes 16 to 19 and bytes 20 to 23, read
		// big-endian, must equal the screen width and height.
		Assert.Equal(new byte[] { 137, 80, 78, 71 }, png[..4]);
		Assert.Equal(Screen.width, png[16] << 24 | png[17] << 16 | png[18] << 8 | png[19]);
		Assert.Equal(Screen.height, png[20] << 24 | png[21] << 16 | png[22] << 8 | png[23]);
		Assert.Equal(new[] { "Warning[SRDebugger] Warning, overriding existing screenshot data." }, warnings);
	}
}
