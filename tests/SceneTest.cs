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

	protected static float Alpha(GameObject go) => go.GetComponent<SpriteRenderer>().color.a;
}
