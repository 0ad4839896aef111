using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The faith bar that follows the reset button and holds the scene's pages (filled by UIController).
/// </summary>
public class UIFeithBar : MonoBehaviour {

	public List<UIPage> Pages = new List<UIPage>();

	private Vector3 StartPosition;

	void Start ()
	{
		StartPosition = transform.localPosition;
	}

	/// <summary>
	/// Back where it started, beside the reset button's home.
	/// </summary>
	public void Reset ()
	{
		transform.localPosition = StartPosition;
	}

	public void OnDrag ()
	{
		GetComponent<Animator>().SetBool("OnDrag", true);
	}

	public void OffDrag ()
	{
		GetComponent<Animator>().SetBool("OnDrag", false);
	}

	/// <summary>
	/// The bar's collider is on only while the reset button is dragged.
	/// </summary>
	public void OnDrag_C ()
	{
		SetCollider(true);
	}

	public void OffDrag_C ()
	{
		SetCollider(false);
	}

	public void OnDragPage ()
	{
		foreach (UIPage page in Pages)
		{
			page.OnDrag();
		}
	}

	public void OffDragPage ()
	{
		foreach (UIPage page in Pages)
		{
			page.OffDrag();
		}
	}

	public void ResetPageAnimation ()
	{
		OffDragPage();
	}

	public void Spawn ()
	{
		LeanTween.alpha(gameObject, 1, 1);
	}

	void SetCollider (bool on)
	{
		// The collider may sit on a child (the "FaithPlatform" piece), or be missing.
		BoxCollider box = GetComponentInChildren<BoxCollider>();

		if (box != null)
		{
			box.enabled = on;
		}
	}
}
