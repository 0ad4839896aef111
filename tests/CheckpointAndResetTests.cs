/*
 * Checks that reaching CheckPoint2 records the hero's pose and the page layout. It also checks
 * that a level reset, whether by ResetLevel or by tapping the reset button, fades back to that
 * pose and to the HUD's home positions in a fixed order before the HUD becomes usable again.
 */
using UnityEngine;
using Xunit;
using static Host;

public class CheckpointAndResetTests : SceneTest
{
	[Fact]
	public void PlayerEnteringCheckPoint2SnapshotsThePoseAndLaysOutTheStepsPages()
	{
		Level3Scene s = Level3(2);
		s.Hero.transform.localPosition = new Vector3(30, -9, 3);
		s.Hero.TurnLeft();

		// After the 12.2 s checkpoint sequence the trigger is off, the wall is up and three pages
		// sit at indexes 0 to 2, the third at (2, 0.2, 0).
		Enter(s.CheckPoint2, s.Hero.gameObject);
		Engine.Run(12.2f);

		Assert.False(s.CheckPoint2.activeSelf);
		Assert.True(s.Checkpoints.Wall.activeSelf);
		Assert.Equal(new Vector3(30, -9, 3), s.Hero.transform.localPosition);
		Assert.Equal(new[] { 0, 1, 2 }, s.FeithBar.Pages.ConvertAll(p => p.Index));
		Assert.Equal(new Vector3(2, 0.2f, 0), s.FeithBar.Pages[2].transform.localPosition);

		s.Hero.UnPauseMovement();
		Engine.Run(1f);
		// ResetLevel restores the position, Direction -1 and the 270 facing within 2.1 s, even
		// after the hero has walked on.
		s.UI.ResetLevel();
		Engine.Run(2.1f);
		Assert.Equal(new Vector3(30, -9, 3), s.Hero.transform.localPosition);
		Assert.Equal(-1, s.Hero.Direction);
		Assert.Equal(270f, s.Hero.Uri.transform.localEulerAngles.y);
	}

	[Fact]
	public void ResetTapFadesOutRestoresTheCheckpointAndBringsTheHudBack()
	{
		Level3Scene s = Level3(2);
		s.Hero.transform.localPosition = new Vector3(30, -9, 3);
		Enter(s.CheckPoint2, s.Hero.gameObject);
		Engine.Run(12.2f);
		s.Hero.UnPauseMovement();
		Engine.Run(1f);
		s.Mute.B_Dragable = true;
		Drag(s.Mute, new Vector3(600, 300, 0));
		Assert.NotEqual(new Vector3(20, 11, 1), s.Mute.transform.localPosition);
		Drag(s.Reset, new Vector3(500, 200, 0));
		Assert.NotEqual(new Vector3(-21, -9.5f, 1), s.FeithBar.transform.localPosition);

		// The first tap clears b_Reset and hides Events. The hero keeps moving for the first
		// second; the dragged buttons return home at 2.1 s, Events reappear by 2.7 s, and the HUD
		// is fully back by 4.2 s.
		Tap(s.Reset);
		Assert.False(s.Reset.b_Reset);
		Assert.False(s.Events.gameObject.activeSelf);
		Tap(s.Reset);
		Engine.Run(1f);
		Assert.True(s.Hero.transform.localPosition.x > 33);

		Engine.Run(1.1f);
		Assert.Equal(new Vector3(30, -9, 3), s.Hero.transform.localPosition);
		Assert.Equal(new Vector3(20, 11, 1), s.Mute.transform.localPosition);
		Assert.Equal(new Vector3(-21, -9.5f, 1), s.FeithBar.transform.localPosition);
		Assert.False(s.Events.gameObject.activeSelf);
		Engine.Run(0.6f);
		Assert.True(s.Events.gameObject.activeSelf);

		Engine.Run(1.5f);
		Assert.Equal(0f, Alpha(s.Filter.gameObject));
		Assert.Equal(1f, Alpha(s.Reset.gameObject));
		Assert.True(s.Reset.b_Reset);
		Assert.True(s.Reset.GetComponent<BoxCollider>().enabled);
		Assert.Equal(new Vector3(30, -9, 3), s.Hero.transform.localPosition);
	}
}
