/*
 * Runs level 3's scripted camera moves. Each public method starts a coroutine that eases
 * MainCamera's orthographic size and local position toward a fixed framing with SmoothDamp, one
 * step per frame. The loop stops once the size crosses a threshold just short of the target.
 * Framings differ by ScreenSize, "16:9" or "4:3", and the methods that branch on it do nothing for
 * any other value. The hint methods also switch cinematic mode and start timed follow-ups that
 * fade hint objects and zoom back to the full view: size 13.45 or 16, centered on the origin.
 * Every coroutine damps the size through the one size field, so two moves running at once both
 * update it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Level3_CameraAnimation : CameraAnimation
{
    public GameObject Player;
    public UIController UIcont;
    /// <summary>
    /// Rate of change of the orthographic size, carried from frame to frame by every size
    /// SmoothDamp here. It is never reset, so a new move begins with whatever rate the last one
    /// left.
    /// </summary>
    float size;
    public GameObject TutorialBird;
    public Level3_Bird Level3Bird;
    public GameObject Hint2;
    public Level3_ShoutingGuy Shoutingguy;
    public Level3_SignBoard SignBoard;
    /// <summary>
    /// Position velocity for the zoom-in moves. The zoom-outs and both Hint2 coroutines use the
    /// inherited velocity instead, so zoom-in and zoom-out keep separate position rates.
    /// </summary>
    Vector3 velocity2 = Vector3.zero;

    public void StartGame()
    {
        StartCoroutine(I_StartGame());
    }

    IEnumerator I_StartGame()
    {
        // Leaves cinematic mode, then widens to the full view. Only the size is tested, so the
        // position stops wherever it is when the size passes 13.44 (15.9 on 4:3), 0.01 or 0.1
        // short of the target.
        EndCinematic();

        if (ScreenSize == "16:9")
        {
            while (MainCamera.orthographicSize < 13.44f)
            {
                MainCamera.orthographicSize = Mathf.SmoothDamp(MainCamera.orthographicSize, 13.45f, ref size, 1.5f);
                MainCamera.transform.localPosition = Vector3.SmoothDamp(MainCamera.transform.localPosition, new Vector3(0, 0, 0), ref velocity, 1.5f);
                yield return null;
            }
        }
        else if (ScreenSize == "4:3")
        {
            while (MainCamera.orthographicSize < 15.9f)
            {
                MainCamera.orthographicSize = Mathf.SmoothDamp(MainCamera.orthographicSize, 16f, ref size, 1.5f);
                MainCamera.transform.localPosition = Vector3.SmoothDamp(MainCamera.transform.localPosition, new Vector3(0, 0, 0), ref velocity, 1.5f);
                yield return null;
            }
        }
    }

    public void ZoomInPaper()
    {
        StartCoroutine(I_ZoomInPaper());
    }

    IEnumerator I_ZoomInPaper()
    {
        if (ScreenSize == "16:9")
        {
            while (MainCamera.orthographicSize > 2.05f)
            {
                MainCamera.orthographicSize = Mathf.SmoothDamp(MainCamera.orthographicSize, 2f, ref size, 1f);
                MainCamera.transform.localPosition = Vector3.SmoothDamp(MainCamera.transform.localPosition, new Vector3(17.8f, -7.14f, 0), ref velocity2, 1f);
                yield return null;
            }
        }
        else if (ScreenSize == "4:3")
        {
            while (MainCamera.orthographicSize > 2.05f)
            {
                MainCamera.orthographicSize = Mathf.SmoothDamp(MainCamera.orthographicSize, 2f, ref size, 1f);
                // The 4:3 framing sits 2.5 units left of the 16:9 one: x 15.3 instead of 17.8.
                MainCamera.transform.localPosition = Vector3.SmoothDamp(MainCamera.transform.localPosition, new Vector3(17.8f - 2.5f, -7.14f, 0), ref velocity2, 1f);
                yield return null;
            }
        }
    }

    public void PointToGuard()
    {
        StartCoroutine(I_PointToGuard());
    }

    IEnumerator I_PointToGuard()
    {
        // Zooms to size 5 on both ratios. Only the target x differs: 16.6 on 16:9 and 14 on 4:3.
        if (ScreenSize == "16:9")
        {
            while (MainCamera.orthographicSize > 5.01f)
            {
                MainCamera.orthographicSize = Mathf.SmoothDamp(MainCamera.orthographicSize, 5f, ref size, 1f);
                MainCamera.transform.localPosition = Vector3.SmoothDamp(MainCamera.transform.localPosition, new Vector3(16.6f, -6, 0), ref velocity2, 1f);
                yield return null;
            }
        }
        else if (ScreenSize == "4:3")
        {
            while (MainCamera.orthographicSize > 5.01f)
            {
                MainCamera.orthographicSize = Mathf.SmoothDamp(MainCamera.orthographicSize, 5f, ref size, 1f);
                MainCamera.transform.localPosition = Vector3.SmoothDamp(MainCamera.transform.localPosition, new Vector3(14, -6, 0), ref velocity2, 1f);
                yield return null;
            }
        }
    }

    public void Scene1Camera1()
    {
        StartCoroutine(I_Scene1Camera1());
    }

    IEnumerator I_Scene1Camera1()
    {
        if (ScreenSize == "16:9")
        {
            // Exits just above 7, because SmoothDamp comes down to its target without passing it.
            while (MainCamera.orthographicSize > 7.01f)
            {
                MainCamera.orthographicSize = Mathf.SmoothDamp(MainCamera.orthographicSize, 7, ref size, 1f);
                // The pan uses smoothTime 0.8 against 1 for the size, so the pan settles ahead of
                // the zoom. The 4:3 branch aims at size 9 and x -7 instead.
                MainCamera.transform.localPosition = Vector3.SmoothDamp(MainCamera.transform.localPosition, new Vector3(-3.7f, -5, 0), ref velocity2, 0.8f);
                yield return null;
            }
        }
        else if (ScreenSize == "4:3")
        {
            while (MainCamera.orthographicSize > 9.01f)
            {
                MainCamera.orthographicSize = Mathf.SmoothDamp(MainCamera.orthographicSize, 9, ref size, 1f);
                MainCamera.transform.localPosition = Vector3.SmoothDamp(MainCamera.transform.localPosition, new Vector3(-7f, -4, 0), ref velocity2, 0.8f);
                yield return null;
            }
        }
    }

    public void Level3_Hint1()
    {
        StartCoroutine(I_Level3Hint1());
    }

    IEnumerator I_Level3Hint1()
    {
        // I_Level3Hint1End starts at once, so its ten-second wait runs alongside the zoom-in
        // instead of after it.
        StartCinematic();
        StartCoroutine(I_Level3Hint1End());
        if (ScreenSize == "16:9")
        {
            while (MainCamera.orthographicSize > 5.1f)
            {
                MainCamera.orthographicSize = Mathf.SmoothDamp(MainCamera.orthographicSize, 5, ref size, 1.5f);
                MainCamera.transform.localPosition = Vector3.SmoothDamp(MainCamera.transform.localPosition, new Vector3(-9.7f, 4.3f, 0), ref velocity2, 1.5f);
                yield return null;
            }
        }
        else if (ScreenSize == "4:3")
        {
            while (MainCamera.orthographicSize > 7.1f)
            {
                MainCamera.orthographicSize = Mathf.SmoothDamp(MainCamera.orthographicSize, 7, ref size, 1.5f);
                MainCamera.transform.localPosition = Vector3.SmoothDamp(MainCamera.transform.localPosition, new Vector3(-9.7f, 4.3f, 0), ref velocity2, 1.5f);
                yield return null;
            }
        }
        // Reached once the size drops below 5.1 (7.1 on 4:3), a wider margin than the other moves.
        // The bird then fades in over one second.
        LeanTween.alpha(TutorialBird, 1f, 1f);
    }

    /// <summary>
    /// Ten seconds after the hint starts, this reverses it: the bird fades out, cinematic mode ends
    /// and the camera widens with the same targets and thresholds as I_StartGame.
    /// </summary>
    IEnumerator I_Level3Hint1End()
    {
        yield return new WaitForSeconds(10);

        LeanTween.alpha(TutorialBird, 0f, 1f);
        EndCinematic();
        if (ScreenSize == "16:9")
        {
            while (MainCamera.orthographicSize < 13.44f)
            {
                MainCamera.orthographicSize = Mathf.SmoothDamp(MainCamera.orthographicSize, 13.45f, ref size, 1.5f);
                MainCamera.transform.localPosition = Vector3.SmoothDamp(MainCamera.transform.localPosition, new Vector3(0, 0, 0), ref velocity, 1.5f);
                yield return null;
            }
        }
        else if (ScreenSize == "4:3")
        {
            while (MainCamera.orthographicSize < 15.9f)
            {
                MainCamera.orthographicSize = Mathf.SmoothDamp(MainCamera.orthographicSize, 16f, ref size, 1.5f);
                MainCamera.transform.localPosition = Vector3.SmoothDamp(MainCamera.transform.localPosition, new Vector3(0, 0, 0), ref velocity, 1.5f);
                yield return null;
            }
        }
    }

    public void Level3_Hint2()
    {
        StartCoroutine(I_Level3Hint2());
    }

    IEnumerator I_Level3Hint2()
    {
        StartCinematic();
        // HintPlayerZoomIn runs as a coroutine of this component, so it stops if this object is
        // disabled or destroyed.
        StartCoroutine(Shoutingguy.HintPlayerZoomIn());
        // Timeline from this call: at 10 s the hint fades out and the camera pans up toward the
        // sign board. At 19 s cinematic mode ends, the camera widens, and then the UI fades back
        // in.
        StartCoroutine(Level3_Hint2Delay());
        while (MainCamera.orthographicSize > 5.1f)
        {
            MainCamera.orthographicSize = Mathf.SmoothDamp(MainCamera.orthographicSize, 5, ref size, 1.5f);

            // The size target and threshold don't depend on ScreenSize here. Only the position
            // branches, and both branches aim at (8, -7).
            if(ScreenSize=="16:9")
            {
                MainCamera.transform.localPosition = Vector3.SmoothDamp(MainCamera.transform.localPosition, new Vector3(8, -7, 0), ref velocity, 1.5f);
            }
            else if(ScreenSize=="4:3")
            {
                MainCamera.transform.localPosition = Vector3.SmoothDamp(MainCamera.transform.localPosition, new Vector3(8, -7, 0), ref velocity, 1.5f);
            }
            yield return null;
        }

        LeanTween.alpha(Hint2, 1f, 1f);
    }

    IEnumerator Level3_Hint2Delay()
    {
        yield return new WaitForSeconds(10);
        LeanTween.alpha(Hint2, 0f, 1f);
        StartCoroutine(Level3_Hint2_2Delay());
        StartCoroutine(SignBoard.Hint());
        if (ScreenSize == "16:9")
        {
            // Widens from about 5 to 7 while panning up to (8, 6.9).
            while (MainCamera.orthographicSize < 6.9f)
            {
                MainCamera.orthographicSize = Mathf.SmoothDamp(MainCamera.orthographicSize, 7, ref size, 1.5f);
                MainCamera.transform.localPosition = Vector3.SmoothDamp(MainCamera.transform.localPosition, new Vector3(8, 6.9f, 0), ref velocity, 1.5f);
                yield return null;
            }
        }
        else if (ScreenSize == "4:3")
        {
            // On 4:3 only y is eased, toward 9, and the loop tests y against 8.9, so the size
            // stays where the zoom-in left it.
            while (MainCamera.transform.localPosition.y < 8.9f)
            {
                MainCamera.transform.localPosition = Vector3.SmoothDamp(MainCamera.transform.localPosition, new Vector3(8, 9, 0), ref velocity, 1.5f);
                yield return null;
            }
        }
    }

    /// <summary>
    /// Started by Level3_Hint2Delay, so its nine-second wait ends 19 s after Level3_Hint2 began.
    /// </summary>
    IEnumerator Level3_Hint2_2Delay()
    {
        yield return new WaitForSeconds(9);

        EndCinematic();
        if (ScreenSize == "16:9")
        {
            while (MainCamera.orthographicSize < 13.44f)
            {
                MainCamera.orthographicSize = Mathf.SmoothDamp(MainCamera.orthographicSize, 13.45f, ref size, 1.5f);
                MainCamera.transform.localPosition = Vector3.SmoothDamp(MainCamera.transform.localPosition, new Vector3(0, 0, 0), ref velocity, 1.5f);
                yield return null;
            }
        }
        else if (ScreenSize == "4:3")
        {
            while (MainCamera.orthographicSize < 15.9f)
            {
                MainCamera.orthographicSize = Mathf.SmoothDamp(MainCamera.orthographicSize, 16f, ref size, 1.5f);
                MainCamera.transform.localPosition = Vector3.SmoothDamp(MainCamera.transform.localPosition, new Vector3(0, 0, 0), ref velocity, 1.5f);
                yield return null;
            }
        }
        // Runs only after the zoom-out loop exits, so the UI returns once the full view is
        // reached.
        UIcont.UIFadeIn(true);
    }

    public void EndingCinematic()
    {
        StartCoroutine(I_EndingCinematic());
    }

    /// <summary>
    /// Has no ScreenSize branch: both ratios close in on (0, -4) at size 2.5.
    /// </summary>
    IEnumerator I_EndingCinematic()
    {
        while (MainCamera.orthographicSize > 2.51f)
        {
            MainCamera.orthographicSize = Mathf.SmoothDamp(MainCamera.orthographicSize, 2.5f, ref size, 1f);
            MainCamera.transform.localPosition = Vector3.SmoothDamp(MainCamera.transform.localPosition, new Vector3(0, -4, 0), ref velocity2, 1f);
            yield return null;
        }

    }
}
