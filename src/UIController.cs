using UnityEngine;
using System.Collections.Generic;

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
	private List<BoxCollider> Disabled = new List<BoxCollider>();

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
		// A death resets without the tap, so the reset button is locked here as the tap does.
		UIReset.b_Reset = false;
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
		foreach (UIBaseClass b in Buttons)
		{
			b.Reset();
		}

		FeithBar.Reset();
	}

	/// <summary>
	/// Button 1 is pause, 2 reset, 3 mute, 4 exit; the others that take input stop taking it until
	/// EnableButtonFunction turns them back on.
	/// </summary>
	public void DisableButtonFunction (int button)
	{
		UIBaseClass[] buttons = Buttons;

		for (int i = 0; i < buttons.Length; i++)
		{
			BoxCollider box = buttons[i].GetComponent<BoxCollider>();

			if (i + 1 != button && box.enabled)
			{
				box.enabled = false;
				Disabled.Add(box);
			}
		}
	}

	public void EnableButtonFunction ()
	{
		foreach (BoxCollider box in Disabled)
		{
			box.enabled = true;
		}

		Disabled.Clear();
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
			// The Player's trigger dips the page through this collider.
			go.AddComponent<BoxCollider>();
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
		foreach (UIBaseClass b in Buttons)
		{
			LeanTween.alpha(b.gameObject, alpha, 1f);
			b.GetComponent<BoxCollider>().enabled = on;
		}
	}

	/// <summary>
	/// Pause, reset, mute and exit, numbered 1 to 4 as DisableButtonFunction takes them.
	/// </summary>
	UIBaseClass[] Buttons
	{
		get { return new UIBaseClass[] { UIPause, UIReset, UIMute, UIExit }; }
	}
}
