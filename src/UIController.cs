using UnityEngine;

/// <summary>
/// The HUD hub on the UI camera's object: hands on to the screen filter and the HUD buttons and
/// lays out the scene's pages on the faith bar.
/// </summary>
public class UIController : MonoBehaviour {

	public FadeFilter FadeFilter;
	public UIPause UIPause;
	public UIReset UIReset;
	public UIMute UIMute;
	public UIExit UIExit;
	public UIFeithBar FeithBar;
	public bool b_FirstDrag;

	private int Step;

	public void FilterFadeOut ()
	{
		FadeFilter.FadeOut();
	}

	public void FilterFadeOut (System.Action finish)
	{
		FadeFilter.FadeOut(finish);
	}

	public void FilterFadeIn (System.Action finish, float time)
	{
		FadeFilter.FadeIn(finish, time);
	}

	public void ResetLevel ()
	{
		FadeFilter.FadeOutReset();
	}

	/// <summary>
	/// Dream levels reset without bringing the HUD back.
	/// </summary>
	public void ResetLevel (bool dream)
	{
		FadeFilter.FadeOutResetNoSpawnUI();
	}

	public void Spawn ()
	{
		UIReset.FadeInSpawn();
	}

	public void ResetUIPosition ()
	{
		UIPause.Reset();
		UIReset.Reset();
		UIMute.Reset();
		UIExit.Reset();
	}

	/// <summary>
	/// Button 1 is pause, 2 reset, 3 mute, 4 exit; the others stop taking input.
	/// </summary>
	public void DisableButtonFunction (int button)
	{
		if (button != 1)
		{
			UIPause.GetComponent<BoxCollider>().enabled = false;
		}

		if (button != 2)
		{
			UIReset.GetComponent<BoxCollider>().enabled = false;
		}

		if (button != 3)
		{
			UIMute.GetComponent<BoxCollider>().enabled = false;
		}

		if (button != 4)
		{
			UIExit.GetComponent<BoxCollider>().enabled = false;
		}
	}

	public void EnableButtonFunction ()
	{
		SetButtons(true);
	}

	public bool GetMute ()
	{
		return UIMute.Mute;
	}

	public void UIFadeOut ()
	{
		FadeButtons(0f, false);
	}

	public void UIFadeIn ()
	{
		FadeButtons(1f, true);
	}

	/// <summary>
	/// Brings the HUD back and lays out the pages stored by SetStep on the faith bar.
	/// </summary>
	public void UIFadeIn (bool pages)
	{
		UIFadeIn();
		RemoveAllPages();

		for (int i = 0; i < Step; i++)
		{
			GameObject go = new GameObject("Page");
			// Pages start clear and fade in from UIPage.Start.
			go.AddComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
			go.AddComponent<Animator>();
			UIPage page = go.AddComponent<UIPage>();
			go.transform.parent = FeithBar.transform;
			go.transform.localPosition = Vector3.zero;
			page.Setup(i, i == Step - 1, true);
			FeithBar.Pages.Add(page);
		}
	}

	public void UIFadeIn (bool pages, int type)
	{
		UIFadeIn(pages);
	}

	public void SetStep (int step)
	{
		Step = step;
	}

	public void RemoveAllPages ()
	{
		foreach (UIPage page in FeithBar.Pages)
		{
			page.Remove();
		}

		FeithBar.Pages.Clear();
	}

	void FadeButtons (float alpha, bool on)
	{
		LeanTween.alpha(UIPause.gameObject, alpha, 1f);
		LeanTween.alpha(UIReset.gameObject, alpha, 1f);
		LeanTween.alpha(UIMute.gameObject, alpha, 1f);
		LeanTween.alpha(UIExit.gameObject, alpha, 1f);
		SetButtons(on);
	}

	void SetButtons (bool on)
	{
		UIPause.GetComponent<BoxCollider>().enabled = on;
		UIReset.GetComponent<BoxCollider>().enabled = on;
		UIMute.GetComponent<BoxCollider>().enabled = on;
		UIExit.GetComponent<BoxCollider>().enabled = on;
	}
}
