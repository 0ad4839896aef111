/*
 * Plays this level's opening sequence. Start puts UriAnimator into the cinematic and swaps the
 * exit sprite. When the inherited B_Cinematic1 flag is raised, Update clears it and, after one
 * second, fades the filter out. The fade's completion callback ends the animator cinematic and
 * fades the title. Two seconds later it activates CheckPoint1 and starts the camera's starting
 * zoom.
 */
using System.Collections; using System.Collections.Generic; using UnityEngine;
public class Level5_CinematicController : CinematicController
{
    public UIController UICont;
    public UIReset Reset;
    public Level5_CameraAnimation Camera;
    public ChapterTitle Title;
    public Animator UriAnimator;

    public SpriteRenderer ExitRenderer;
    public Sprite ExitSprite;

    public GameObject CheckPoint1;

    void Start()
    {
        UriAnimator.SetBool("Level5Cinematic",true);
        UriAnimator.SetTrigger("LV5Cinematic1");

        ExitRenderer.sprite = ExitSprite;
    } 

    // Update is called once per frame
    void Update()
    {
        if (B_Cinematic1) {
            B_Cinematic1 = false;
            StartCoroutine(DelayStart());
        }
    }

    IEnumerator DelayStart() {
        yield return new WaitForSeconds(1);

        UICont.FilterFadeOut(FinishFadeOut);
        UriAnimator.SetTrigger("LV5Cinematic1");
    }

    void FinishFadeOut() {
        UriAnimator.SetBool("Level5Cinematic", false);
        Title.FadeOut();
        StartCoroutine(DelayCamera());
    }

    IEnumerator DelayCamera() {
        yield return new WaitForSeconds(2);

        CheckPoint1.SetActive(true);
        Camera.StartingCinematic();
    }
}
