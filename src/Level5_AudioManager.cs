/*
 * Adds a second background track for this level. Update mirrors the mute control onto both tracks.
 * ChangeMusic cross-fades from the first track to the second, ActivateMusic2 switches to the
 * second at once, and FadeOutBGMusic also fades the second track and one sound effect.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Level5_AudioManager : AudioManager
{
    public AudioSource BackgroundMusic2;
    public AudioLowPassFilter BackgroundMusic2LowPass;

    protected override void Update()
    {
        if (Mute.Mute) {
            BackgroundMusic.mute = true;
            BackgroundMusic2.mute = true;
        } else if (BackgroundMusic.mute) {
            BackgroundMusic.mute = false;
            BackgroundMusic2.mute = false;
        }

        base.Update();
    }

    public void ChangeMusic() {
        BackgroundMusic2.Play();
        LowPassFilter = BackgroundMusic2LowPass;
        StartCoroutine(I_ChangeMusic());
    }
    IEnumerator I_ChangeMusic() {
        // The volumes move in steps of 0.3 per frame, so from a volume of 1.0 the loop ends after
        // four frames.
        while (BackgroundMusic.volume > 0) {
            BackgroundMusic.volume -= 0.3f;
            BackgroundMusic2.volume += 0.3f;
            yield return null;
        }
    }

    public void ActivateMusic2() {
        BackgroundMusic2.Play();
        BackgroundMusic2.volume = 0.5f;
        BackgroundMusic.Stop();
        BackgroundMusic.volume = 0;
        LowPassFilter = BackgroundMusic2LowPass;
    }

    public override void FadeOutBGMusic(float delay)
    {
        StartCoroutine(FadeOutSfx());

        base.FadeOutBGMusic(delay);
    }
    IEnumerator FadeOutSfx() {
        while (BackgroundMusic2.volume > 0) {
            BackgroundMusic2.volume -= 0.003f;
            SFX[9].volume -= 0.003f;
            yield return null;
        }
    }
}
