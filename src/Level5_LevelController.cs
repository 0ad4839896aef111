/*
 * Restores this level from its saved progress when the scene starts. Start reads the "Level5"
 * PlayerPrefs value written by Level5_EventManager and places Uri and the camera at that
 * checkpoint's stored positions. It keeps that checkpoint's object inactive. After the base fade,
 * FinishFadeOut activates it, or for scene 4 unpauses movement instead. A value of 0 sets up the
 * opening cinematic.
 */
using System.Collections; using System.Collections.Generic; using UnityEngine;
public class Level5_LevelController : LevelController
{
    public SpriteRenderer ExitRenderer;
    public Sprite ExitSprite;
    public UIExit uiExit;
    public GameObject[] CheckPoint;
    public GameObject Cat;
    public int _level;
    public Level5_AudioManager AM;

    protected override void Start()
    {
        base.Start();

        // Stores the level index offset by two, for example 5 when _level is 3.
        PlayerPrefs.SetInt("Lastplaylevel", _level + 2);

        // GetInt returns 0 when nothing is saved, so a first play takes case 0. Values above 8
        // match no case, and only the base start runs.
        CurrentSceneLevel = PlayerPrefs.GetInt("Level5");

        // Indices up to 8 are used, so CheckPoint, PlayerPosition and CameraPosition need at least
        // nine entries.
        switch (CurrentSceneLevel)
        {
            case 0:
                uiExit.InitialLayer = 2;
                Uri.GetComponent<UriMovement>().ShadowLayer = true;
                ExitRenderer.sprite = ExitSprite;
                uiExit.B_Dragable = false;
                // Case 0 frames a close view of size 5 at (-6, -1.4) on Maincamera, separately
                // from the Camera position set below.
                Maincamera.orthographicSize = 5;
                Maincamera.transform.localPosition = new Vector3(-6, -1.4f, 0);
                UriAnimator.SetBool("Level5Cinematic", true);
                UriAnimator.SetTrigger("LV5Cinematic1");
                Uri.transform.localPosition = PlayerPosition[0];
                Camera.transform.localPosition = CameraPosition[0];

                Cat.SetActive(true);
                break;
            case 1:
                // Checkpoint objects stay inactive until FinishFadeOut re-enables them after the
                // fade.
                CheckPoint[1].SetActive(false);
                Uri.transform.localPosition = PlayerPosition[1];
                Camera.transform.localPosition = CameraPosition[1];
                break;
            case 2:
                CheckPoint[2].SetActive(false);
                Uri.transform.localPosition = PlayerPosition[2];
                Camera.transform.localPosition = CameraPosition[2];
                break;
            case 3:
                CheckPoint[3].SetActive(false);
                Uri.transform.localPosition = PlayerPosition[3];
                Camera.transform.localPosition = CameraPosition[3];
                break;
            case 4:
                // Scene 4 leaves CheckPoint[4] untouched. Its FinishFadeOut case unpauses movement
                // instead.
                Uri.transform.localPosition = PlayerPosition[4];
                Camera.transform.localPosition = CameraPosition[4];
                break;
            case 5:
                // Scenes 5 to 8 come after the music change, so the second track is switched on
                // directly here.
                AM.ActivateMusic2();
                CheckPoint[5].SetActive(false);
                Uri.transform.localPosition = PlayerPosition[5];
                Camera.transform.localPosition = CameraPosition[5];
                break;
            case 6:
                AM.ActivateMusic2();
                CheckPoint[6].SetActive(false);
                Uri.transform.localPosition = PlayerPosition[6];
                Camera.transform.localPosition = CameraPosition[6];
                break;
            case 7:
                AM.ActivateMusic2();
                CheckPoint[7].SetActive(false);
                Uri.transform.localPosition = PlayerPosition[7];
                Camera.transform.localPosition = CameraPosition[7];
                break;
            case 8:
                AM.ActivateMusic2();
                CheckPoint[8].SetActive(false);
                Uri.transform.localPosition = PlayerPosition[8];
                Camera.transform.localPosition = CameraPosition[8];
                break;
        }
    }

    protected override void FinishFadeOut()
    {
        base.FinishFadeOut();
        switch (CurrentSceneLevel)
        {
            case 0:
                // Fires the cinematic trigger a second time, after Start has already fired it, and
                // only then enables the first checkpoint.
                UriAnimator.SetTrigger("LV5Cinematic1");
                CheckPoint[0].SetActive(true);
                break;
            case 1:
                CheckPoint[1].SetActive(true);
                break;
            case 2:
                CheckPoint[2].SetActive(true);
                break;
            case 3:
                CheckPoint[3].SetActive(true);
                break;
            case 4:
                Uri.GetComponent<UriMovement>().UnPauseMovement();
                break;
            case 5:
                CheckPoint[5].SetActive(true);
                break;
            case 6:
                CheckPoint[6].SetActive(true);
                break;
            case 7:
                CheckPoint[7].SetActive(true);
                break;
            case 8:
                CheckPoint[8].SetActive(true);
                break;
        }
    }
}
