using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Each CheckPointN swaps the FadeFilter reset handler for its own scene, so a retry resets only
/// the current scene's puzzle.
/// </summary>
public class Level8_CheckPointManager : CheckpointManager
{
	public Level8_Root1 Root1;
	public Level8_Root2 Root2;
	public Level8_Root3 Root3;
	public Level8_MusicPlatform MusicPlatform;
	public Level8_MummyBird[] MummyBirds;
	public Level8_MummyBird2 MummyBird2;

	void CheckPoint1()
	{
		StartNewScene(1);

		FadeFilter.ResetEvent += Scene1;
	}

	void Scene1()
	{
		Root1.Reset();
		Root2.Reset();
		Root3.Reset();
	}

	void CheckPoint2()
	{
		StartNewScene(2);

		FadeFilter.ResetEvent -= Scene1;
		FadeFilter.ResetEvent += Scene2;
	}

	void Scene2()
	{
		MusicPlatform.Reset();
		foreach (Level8_MummyBird bird in MummyBirds)
		{
			bird.Reset();
		}
		MummyBird2.Reset();
	}

	public override void LoadLevel()
	{
		// Removing a handler that was never added does nothing.
		FadeFilter.ResetEvent -= Scene1;
		FadeFilter.ResetEvent -= Scene2;
		// The scene loads after 0.3 seconds, so the base LoadLevel runs first.
		StartCoroutine(LoadLevelDelay(1));
		base.LoadLevel();
	}

	IEnumerator LoadLevelDelay(int scenenumber)
	{
		yield return new WaitForSeconds(0.3f);
		SceneManager.LoadScene(scenenumber);
	}
}
