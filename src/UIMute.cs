/*
 * A button whose function toggles the Mute flag and then raises MutePress. It also raises start
 * and end hint events as dragging begins and ends, and every override finishes by calling the base
 * class.
 */
using UnityEngine;

public class UIMute : UIBaseClass {

	public delegate void DMuteHintStart();
	public event DMuteHintStart MuteHintStart;

	public delegate void DMuteHintEnd();
	public event DMuteHintEnd MuteHintEnd;

	public delegate void DMutePress();
	public event DMutePress MutePress;

	public bool Mute;

	protected override void UIFunction ()
	{
		// The flag flips before MutePress fires, so handlers already read the new state.
		Mute = !Mute;

		if (MutePress != null)
		{
			MutePress();
		}

		base.UIFunction();
	}

	protected override void OnDragging ()
	{
		if (MuteHintStart != null)
		{
			MuteHintStart();
		}

		base.OnDragging();
	}

	protected override void OffDragging ()
	{
		if (MuteHintEnd != null)
		{
			MuteHintEnd();
		}

		base.OffDragging();
	}

	public void ChangeColorWhite ()
	{
		GetComponent<SpriteRenderer>().color = Color.white;
	}
}
