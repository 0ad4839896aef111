/*
 * A button that raises its start and end hint events as dragging begins and ends. On reset it
 * restores its layer and clears its drag animation, and each override then hands on to the base
 * class.
 */
using UnityEngine;

public class UIExit : UIBaseClass {

	public delegate void DExitHintStart();
	public event DExitHintStart ExitHintStart;

	public delegate void DExitHintEnd();
	public event DExitHintEnd ExitHintEnd;

	public int InitialLayer;
	public int CurrentLayer;

	protected override void OnDragging ()
	{
		if (ExitHintStart != null)
		{
			ExitHintStart();
		}

		base.OnDragging();
	}

	protected override void OffDragging ()
	{
		if (ExitHintEnd != null)
		{
			ExitHintEnd();
		}

		base.OffDragging();
	}

	public override void Reset ()
	{
		CurrentLayer = InitialLayer;
		// OnDragAnimation sets this same OnDrag flag to true; Reset clears it.
		animator.SetBool("OnDrag", false);

		base.Reset();
	}

	public void OnDragAnimation ()
	{
		animator.SetBool("OnDrag", true);
	}
}
