/*
 * Drives this level's scripted camera moves on top of the base camera animation. The public
 * methods only raise a flag, or snap the camera. Each frame, Update runs the move for every raised
 * flag, damping the orthographic size and local position toward fixed targets, and lowers the flag
 * once a near-target threshold is crossed. Where a target depends on aspect ratio, only the "16:9"
 * and "4:3" ScreenSize values are handled. PointOnGuard, PointToGuard and the delayed return form
 * a chain that ends the cinematic.
 */
using System.Collections; using System.Collections.Generic; using UnityEngine;
public class Level5_CameraAnimation : CameraAnimation
{
    bool b_StartingCinematic;
    bool b_EpicSceneZoomIn;
    bool b_EpicSceneZoomOut;
    bool b_EpicSceneZoomBack;
    bool b_PointOnGuard;
    bool b_PointToGuard;
    bool b_ReturnNormal;
    bool b_ObjectCollap;

    public UriMovement Uri;

    /// <summary>
    /// Damping velocity for the orthographic size, passed by ref to every Mathf.SmoothDamp call in
    /// Update.
    /// </summary>
    float size;
    /// <summary>
    /// Damping velocity shared by every positional move, so a move started while another is still
    /// running inherits that move's velocity.
    /// </summary>
    protected Vector3 velocity2 = Vector3.zero;

    public UIController UICont;

    public void StartingCinematic() {
        b_StartingCinematic = true;
    }

    public void EpicSceneZoomIn() {
        b_EpicSceneZoomIn = true;
    }

    public void EpicSceneZoomOut() {
        b_EpicSceneZoomOut = true;
    }

    public void EpicSceneZoomBack() {
        b_EpicSceneZoomBack = true;
    }

    public void PointOnGuard() {
        // Starts the inherited cinematic mode before zooming in. The matching EndCinematic call
        // happens when the ReturnNormal move finishes.
        StartCinematic();
        b_PointOnGuard = true;
    }

    public void PointToGuard() {
        b_PointToGuard = true;
    }

    /// <summary>
    /// Snaps the camera with no damping. The x offset depends on aspect ratio (12 for 16:9, 15 for
    /// 4:3), and these are the same x targets the ObjectCollap move keeps while it raises y.
    /// </summary>
    public void OpenGate() {
        if (ScreenSize == "16:9")
        {
            MainCamera.transform.localPosition = new Vector3(12, -4.5f, 0);
            MainCamera.orthographicSize = 7;
        }
        else if (ScreenSize == "4:3")
        {
            MainCamera.transform.localPosition = new Vector3(15, -4.5f, 0);
            MainCamera.orthographicSize = 7;
        }
    }

    public void ObjectCollap() {
        b_ObjectCollap = true;
    }

    public void PushUri() {
        MainCamera.transform.localPosition = new Vector3(-11f,-6,0);
    }

    /// <summary>
    /// Waits half a second after the pan to the guard completes before the return move begins.
    /// </summary>
    IEnumerator returntonormal() {
        yield return new WaitForSeconds(0.5f);
        b_ReturnNormal = true;
    }

    protected override void Update()
    {
        if (b_StartingCinematic)
        {
            if (ScreenSize == "16:9") {
                MainCamera.orthographicSize = Mathf.SmoothDamp(MainCamera.orthographicSize, 13.45f, ref size, 1.5f);
                MainCamera.transform.localPosition = Vector3.SmoothDamp(MainCamera.transform.localPosition, new Vector3(0, 0, 0), ref velocity2, 1.5f);

                // SmoothDamp only approaches its target, so the move ends at a threshold just
                // short of 13.45 rather than on equality. This test assumes the size is growing
                // toward the target.
                if (MainCamera.orthographicSize >= 13.449f)
                {
                    b_StartingCinematic = false;
                }
            }
            else if (ScreenSize == "4:3")
            {
                MainCamera.orthographicSize = Mathf.SmoothDamp(MainCamera.orthographicSize, 16, ref size, 1.5f);
                MainCamera.transform.localPosition = Vector3.SmoothDamp(MainCamera.transform.localPosition, new Vector3(0, 0, 0), ref velocity2, 1.5f);

                if (MainCamera.orthographicSize >= 15.99f)
                {
                    b_StartingCinematic = false;
                }
            }
        }
        

        if (b_EpicSceneZoomIn) {
            MainCamera.orthographicSize = Mathf.SmoothDamp(MainCamera.orthographicSize,5,ref size,1.5f);
            MainCamera.transform.localPosition = Vector3.SmoothDamp(MainCamera.transform.localPosition, new Vector3(0, -8.4f, 0), ref velocity2, 1.5f);

            if (MainCamera.orthographicSize <= 5.01f) {
                b_EpicSceneZoomIn = false;
            }
        }

        if (b_EpicSceneZoomOut) {
            MainCamera.orthographicSize = Mathf.SmoothDamp(MainCamera.orthographicSize, 20, ref size, 1.5f);
            MainCamera.transform.localPosition = Vector3.SmoothDamp(MainCamera.transform.localPosition, new Vector3(0,6, 0), ref velocity2, 1.5f);

            if (MainCamera.orthographicSize >= 19.98f) {
                b_EpicSceneZoomOut = false;
            }
        }

        if (b_EpicSceneZoomBack)
        {
            if (ScreenSize == "16:9")
            {
                MainCamera.orthographicSize = Mathf.SmoothDamp(MainCamera.orthographicSize, 13.45f, ref size, 1.5f);
                MainCamera.transform.localPosition = Vector3.SmoothDamp(MainCamera.transform.localPosition, new Vector3(0, 0, 0), ref velocity2, 1.5f);

                // Unlike the starting move, this test expects the size to shrink toward 13.45, as
                // it does after the zoom-out to 20. The flag clears once the size is within 0.001
                // of the target.
                if (MainCamera.orthographicSize <= 13.451f)
                {
                    b_EpicSceneZoomBack = false;
                }
            }
            else if (ScreenSize == "4:3")
            {
                MainCamera.orthographicSize = Mathf.SmoothDamp(MainCamera.orthographicSize, 16, ref size, 1.5f);
                MainCamera.transform.localPosition = Vector3.SmoothDamp(MainCamera.transform.localPosition, new Vector3(0, 0, 0), ref velocity2, 1.5f);

                if (MainCamera.orthographicSize <= 16.01f)
                {
                    b_EpicSceneZoomBack = false;
                }
            }
        }

        if (b_PointOnGuard) {
            MainCamera.orthographicSize = Mathf.SmoothDamp(MainCamera.orthographicSize, 3f, ref size, 1.5f);
            MainCamera.transform.localPosition = Vector3.SmoothDamp(MainCamera.transform.localPosition, new Vector3(-2.5f,-9,0), ref velocity2, 1.5f);

            // The 3.2 threshold is looser than the others, so the zoom stops around size 3.2
            // rather than at 3.
            if (MainCamera.orthographicSize <= 3.2f) {
                b_PointOnGuard = false;
            }
        }

        if (b_PointToGuard) {
            MainCamera.transform.localPosition = Vector3.SmoothDamp(MainCamera.transform.localPosition, new Vector3(17f, -8.5f, 0), ref velocity2, 1.5f);

            // Only x is tested. Once x passes 16.9, the flag drops and the return move is
            // scheduled after a 0.5 second wait.
            if (MainCamera.transform.localPosition.x >= 16.9f) {
                b_PointToGuard = false;
                StartCoroutine(returntonormal());
            }
        }

        if (b_ReturnNormal) {
            // If ScreenSize is neither value, this block does nothing and the flag stays raised,
            // as with the other aspect-dependent moves.
            if (ScreenSize == "16:9")
            {
                MainCamera.orthographicSize = Mathf.SmoothDamp(MainCamera.orthographicSize, 13.45f, ref size, 1.5f);
                MainCamera.transform.localPosition = Vector3.SmoothDamp(MainCamera.transform.localPosition, new Vector3(0, 0, 0), ref velocity2, 1.5f);

                // Finishing the return ends the cinematic begun by PointOnGuard. In the same frame
                // it unpauses UriMovement with argument 3 and fades the UI back in.
                if (MainCamera.orthographicSize >= 13.449f)
                {
                    EndCinematic();
                    b_ReturnNormal = false;
                    Uri.UnPauseMovement(3);
                    UICont.UIFadeIn(true);
                }
            }
            else if (ScreenSize == "4:3")
            {
                MainCamera.orthographicSize = Mathf.SmoothDamp(MainCamera.orthographicSize, 16, ref size, 1.5f);
                MainCamera.transform.localPosition = Vector3.SmoothDamp(MainCamera.transform.localPosition, new Vector3(0, 0, 0), ref velocity2, 1.5f);

                if (MainCamera.orthographicSize >= 15.99f)
                {
                    EndCinematic();
                    b_ReturnNormal = false;
                    Uri.UnPauseMovement(3);
                    UICont.UIFadeIn(true);
                }
            }
        }

        if (b_ObjectCollap)
        {
            if (ScreenSize == "16:9")
            { 
                // This move uses a 0.3 second smooth time, five times faster than the others. It
                // ends when y rises past -1.61, so it expects to start below that, for example
                // from the -4.5 set by OpenGate.
                MainCamera.transform.localPosition = Vector3.SmoothDamp(MainCamera.transform.localPosition, new Vector3(12, -1.6f, 0), ref velocity2, 0.3f);

                if (MainCamera.transform.localPosition.y >= -1.61f)
                {
                    b_ObjectCollap = false;
                }
            }
            else if (ScreenSize == "4:3")
            {
                MainCamera.transform.localPosition = Vector3.SmoothDamp(MainCamera.transform.localPosition, new Vector3(15, -1.6f, 0), ref velocity2, 0.3f);

                if (MainCamera.transform.localPosition.y >= -1.61f)
                {
                    b_ObjectCollap = false;
                }
            }
        }
        base.Update();
    }
}
