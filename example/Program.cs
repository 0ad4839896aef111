// The host's part for level 3's opening: it builds the scene, then runs frames and sends the messages the engine
// would, printing one line a step.
using System;
using UnityEngine;
using static Host;

public static class Program
{
	public static void Main()
	{
		Clear();
		PlayerPrefs.SetString("ScreenSize", "16:9");
		PlayerPrefs.SetInt("Languague", 1);
		Level3Scene s = new Level3Scene();
		s.Hero.transform.localPosition = new Vector3(-18, -9, 0);
		s.CheckPoint1.transform.position = new Vector3(-12, -9, 0);
		s.Scene1Event1.transform.position = new Vector3(20, -9, 0);
		s.CheckPoint2.transform.position = new Vector3(30, -9, 0);
		s.Scene2Event3.transform.position = new Vector3(36, -9, 0);
		GameObject title = s.Title.BigTitle;

		Engine.Run(7f);
		Print("chapter title and level load", $"title sprite {title.GetComponent<SpriteRenderer>().sprite}, filter alpha {Alpha(s.Filter)}, camera size {s.Camera.MainCamera.orthographicSize}, hero shown {s.Hero.gameObject.activeSelf}");

		// The horse's clip brings the hero in and its last event sets him walking.
		s.Hero.gameObject.SetActive(true);
		s.HeroAnimation.SendMessage("Walk");
		Reach(s.CheckPoint1, s.Hero.gameObject);
		Reach(s.Scene1Event1, s.Hero.gameObject);
		Print("CheckPoint1 and Scene1Event1", $"hero {s.Hero.transform.position} moved to layer 4, saved Level3 {PlayerPrefs.GetInt("Level3")}");

		Reach(s.CheckPoint2, s.Hero.gameObject);
		Vector3 pose = s.Hero.transform.position;
		Engine.Run(13f);
		Print("CheckPoint2", $"camera x {s.Camera.transform.position.x:F2}, hero stopped at {pose}, pages {s.FeithBar.Pages.Count}");

		Tap(s.Pause);
		Engine.Step(1f / 30f);
		Print("pause tapped", $"Time.timeScale {Time.timeScale}, pause menu shown {s.Pause.PauseMenu.activeSelf}");
		Tap(s.Pause);
		Engine.Step(1f / 30f);
		Print("pause tapped again", $"Time.timeScale {Time.timeScale}, pause menu shown {s.Pause.PauseMenu.activeSelf}");

		Tap(s.Mute);
		Engine.Step(1f / 30f);
		Print("mute tapped", $"music muted {s.Audio.BGMusic.mute}");

		// Walk events from the hero's clips set him going from the checkpoint and again after the pick-up.
		s.HeroAnimation.SendMessage("Walk");
		Reach(s.Scene2Event3, s.Hero.gameObject);
		s.HeroAnimation.SendMessage("Walk");
		Engine.Run(1f);
		Print("Scene2Event3", $"silencing unlocked {s.Events.MuteUnlock}, hero walked on to {s.Hero.transform.position}");

		Tap(s.Reset);
		Engine.Run(5f);
		Print("reset tapped", $"hero back at {s.Hero.transform.position}, silencing unlocked {s.Events.MuteUnlock}, filter alpha {Alpha(s.Filter)}, pages {s.FeithBar.Pages.Count}");
	}

	static float Alpha(Component c) => (float)Math.Round(c.GetComponent<SpriteRenderer>().color.a, 2);

	static void Print(string step, string values) => Console.WriteLine($"== {step}: {values}");
}
