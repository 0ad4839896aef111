/*
 * Connects this level's player animator to the rest of the level, forwarding to the camera
 * animation, audio manager, key and UI controller. GetPush tweens the parent object to x 290 over
 * one second. Six seconds later it fades the filter out and triggers the next cinematic animation.
 * EndPush then restarts the camera's starting zoom and sets the player walking.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Level5_UriAnimation : UriAnimation
{
    public Level5_CameraAnimation camera;
    public UIController UICont;
    public level5_key key;
    public Level5_AudioManager AM;

    public void LookAroundEnd() {
        UICont.UIFadeIn(true);
        camera.StartingCinematic();
    }
    public void StartingCinematicEnd() {
        key.Unlock();
    }

    public void CinematicEnd() {
        GetComponent<Animator>().SetBool("Level5Cinematic",false);
        uriMovement.UnPauseMovement(0,2);
        camera.EpicSceneZoomBack();
    }

    public void EpicZoomOut() {
        camera.EpicSceneZoomOut();
    }

    public void EpicChangeMusic() {
        AM.ChangeMusic();
    }

    public void GetPush() {
        LeanTween.moveX(transform.parent.gameObject,290,1);
        StartCoroutine(DelayFadeIn());
    }

    IEnumerator DelayFadeIn() {
        yield return new WaitForSeconds(6);
        UICont.FilterFadeOut();
        GetComponent<Animator>().SetTrigger("LV5Cinematic4");
        GetComponent<Animator>().SetBool("Level5Cinematic", false);
    }

    public void EndPush() {
        camera.StartingCinematic();
        uriMovement.Walk();
    }
}
