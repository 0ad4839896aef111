/*
 * Sets up level 3 on load from the step saved under the "Level3" preference. Start places the
 * camera and player with CameraPosition[n] and PlayerPosition[n], and picks the cinematic or
 * draggable-mute setup for step n. For steps 1 to 4 it also turns CheckPoint[n] off. Once the base
 * fade-out finishes, FinishFadeOut turns that checkpoint back on and starts the step's opening
 * action. A step outside 0 to 5 matches no case, so only the base setup runs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Level3_LevelController : LevelController
{
    public SpriteRenderer Mute;
    public SpriteRenderer MuteX;
    public Sprite MuteDefault;
    public Sprite MuteXDefault;
    public Level3_Horse Horse;
    public UIMute uiMute;
    public GameObject[] CheckPoint;
    public int _level;

    protected override void Start()
    {
        base.Start();

        // Stores _level plus two. For example, _level 1 stores 3.
        PlayerPrefs.SetInt("Lastplaylevel", _level+2);

        // GetInt returns 0 for a key never saved, so a first play takes case 0.
        CurrentSceneLevel = PlayerPrefs.GetInt("Level3");

        // The arrays need an entry at the saved step: step 4 reads CheckPoint[4], and step 5 reads
        // CameraPosition[5].
        switch (CurrentSceneLevel)
        {
            case 0:
                UICont.SetStep(8);
                Uri.SetActive(false);
                Mute.sprite = MuteDefault;
                MuteX.sprite = MuteXDefault;
                Camera.transform.localPosition = CameraPosition[0];
                Camera.GetComponent<CameraAnimation>().StartCinematic();
                break;

            case 1:
                UICont.SetStep(8);
                Uri.SetActive(false);
                Mute.sprite = MuteDefault;
                MuteX.sprite = MuteXDefault;
                Camera.transform.localPosition = CameraPosition[1];
                Uri.transform.localPosition = PlayerPosition[1];
                Camera.GetComponent<CameraAnimation>().StartCinematic();
                // Matches the framing Level3_CameraAnimation.Scene1Camera1 reaches on 16:9: size 7
                // at (-3.7, -5).
                Maincamera.orthographicSize = 7;
                Maincamera.transform.localPosition = new Vector3(-3.7f, -5, 0);
                Horse.transform.localPosition = new Vector3(-18f, -8.3f, -8);
                CheckPoint[1].SetActive(false);
                break;

            case 2:
                
                Mute.sprite = MuteDefault;
                MuteX.sprite = MuteXDefault;
                Camera.transform.localPosition = CameraPosition[2];
                Uri.transform.localPosition = PlayerPosition[2];
                CheckPoint[2].SetActive(false);
                break;

            case 3:
                uiMute.B_Dragable = true;
                Camera.transform.localPosition = CameraPosition[3];
                Uri.transform.localPosition = PlayerPosition[3];
                CheckPoint[3].SetActive(false);
                break;

            case 4:
                uiMute.B_Dragable = true;
                Camera.transform.localPosition = CameraPosition[4];
                Uri.transform.localPosition = PlayerPosition[4];
                CheckPoint[4].SetActive(false);
                break;

            case 5:
                // Step 5 switches no checkpoint off. Movement is unpaused later in FinishFadeOut.
                Camera.GetComponent<CameraAnimation>().StartCinematic();
                Camera.transform.localPosition = CameraPosition[5];
                Uri.transform.localPosition = PlayerPosition[5];
                break;
        }
    }

    protected override void FinishFadeOut()
    {
        base.FinishFadeOut();

        // Re-enables the checkpoint that Start turned off. While inactive, it gets no trigger
        // events during the fade.
        switch (CurrentSceneLevel)
        {
            case 0:
                Horse.StartAnimation();

                break;

            case 1:
                Horse.StartAnimation();
                CheckPoint[1].SetActive(true);
                break;

            case 2:
                CheckPoint[2].SetActive(true);
                break;

            case 3:
                CheckPoint[3].SetActive(true);
                break;

            case 4:
                CheckPoint[4].SetActive(true);
                UICont.UIFadeIn(true);
                break;

            case 5:

                Uri.GetComponent<UriMovement>().UnPauseMovement();
                break;

        }
    }
}
