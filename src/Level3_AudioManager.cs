/*
 * Copies the Mute.Mute flag onto BGMusic's mute each frame, then runs the base update.
 */
using UnityEngine;

public class Level3_AudioManager : AudioManager
{
	public AudioSource BGMusic;

	override protected void Update()
    {
		if (Mute.Mute) { BGMusic.mute = true; }
		else if (BGMusic.mute) { BGMusic.mute = false; }

		base.Update();
	}
}
