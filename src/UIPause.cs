/*
 * A pause button that toggles a pause state each time its UI action fires. Opening shows PauseMenu
 * and the pause filter, then either freezes Time.timeScale and all tweens, or, in golem mode,
 * pauses the tweens and tells the golem and the player to hold. Closing undoes this, and
 * ExternelUnpause performs a similar close from outside. When the app is backgrounded,
 * OnApplicationPause makes the button visible; on resume it runs UIFunction once, which opens the
 * menu if it was not already paused. Events report the start and end of a drag and each accepted
 * press. Reset and GolemFunctionOff clear the pause state.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UIPause : UIBaseClass
{
    public delegate void DPauseHintStart();
    public event DPauseHintStart PauseHintStart;

    public delegate void DPauseHintEnd();
    public event DPauseHintEnd PauseHintEnd;

    public delegate void DPausePress();
    public event DPausePress PausePress;

    public UriMovement Player;

    /// <summary>
    /// Pause is true while the menu is open, and B_PauseButtonPause marks a pause opened through
    /// UIFunction; both close paths require B_PauseButtonPause.
    /// </summary>
    public bool Pause;
    public GameObject PauseMenu;
    public bool GolemPause;
    private bool OnPressDown;

    public bool B_PauseButtonPause;
    public GameObject PauseFunction;

    /// <summary>
    /// onApplicationPause records that the app-pause path revealed the button, so that closing can
    /// hide it again. pauseapplication makes each background and resume pair act only once.
    /// onApplicationPausing stops a resume from calling UIFunction again until the menu is closed.
    /// </summary>
    private bool onApplicationPause;
    private bool pauseapplication;
    private bool onApplicationPausing;

    protected override void Start()
    {
        // The object is looked up by name, and OnApplicationPause and UIFunction both read its
        // SpriteRenderer.
        PauseFunction = GameObject.Find("PauseFunction");

        base.Start();
    }

    /// <summary>
    /// Unity passes true when the app is paused and false when it resumes. If the button is fully
    /// transparent (alpha 0), it is made opaque and its collider enabled, so it can be tapped after
    /// the return.
    /// </summary>
    void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus)
        {
            if (!pauseapplication)
            {
                pauseapplication = true;

                if (PauseFunction.GetComponent<SpriteRenderer>().color.a == 0)
                {
                    GetComponent<BoxCollider>().enabled = true;
                    PauseFunction.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
                    onApplicationPause = true;
                }
            }
        }
        else
        {
            if (pauseapplication)
            {
                pauseapplication = false;

                // If UIFunction's guard blocks it, this flag still stays set, and no later resume
                // triggers UIFunction until the close branch clears it.
                if (!onApplicationPausing)
                {
                    onApplicationPausing = true;
                    UIFunction();
                }
            }
        }
    }

    /// <summary>
    /// Unlike the close branch in UIFunction, this leaves the sorting order, the app-pause
    /// visibility, onApplicationPausing and the controller buttons unchanged, and it does not raise
    /// PausePress.
    /// </summary>
    public void ExternelUnpause()
    { 
        if (B_PauseButtonPause)
        {
            B_PauseButtonPause = false;
            LeanTween.resumeAll();
            PauseMenu.SetActive(false);
            Pause = false;
            Time.timeScale = 1.0f;

            if (GolemPause)
            {
                Golem.StickPauseButton();
                Golem.UIUnpause();
                Player.GolemUnpauseMovement();
            }

            if (!b_Dream)
            {
                PauseFilter.SetActive(false);
            }
            else
            {
                // In dream mode the filter stays visible, dimmed to alpha 80 instead of the 180
                // used while paused.
                PauseFilter.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 80);
            }

            base.UIFunction();
        }
    }

    public void DisablePauseMenu()
    {
        PauseMenu.SetActive(false);
    }

    protected override void UIFunction()
    {
        // Acts only while the reset button's b_Reset is set and no transform effect is playing.
        // Whenever this guard passes, PausePress is raised, even if neither branch changes any
        // state.
        if (UIResetButton.b_Reset && !b_Tranform)
        {
            if (!Pause)
            {
                // While paused the button draws at sorting order 11; the close branch returns it
                // to 0.
                PauseFunction.GetComponent<SpriteRenderer>().sortingOrder = 11;

                if (UICont != null) {
                    UICont.DisableButtonFunction(1);
                }

                PauseMenu.SetActive(true);
                Pause = true;

                B_PauseButtonPause = true;

                if (!b_Dream)
                {
                    PauseFilter.SetActive(true);
                }
                else
                {
                    PauseFilter.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 180);
                }

                // A normal pause stops game time and all tweens. A golem pause leaves
                // Time.timeScale unchanged. It hides DragPauseEffect by scaling it to zero,
                // disables the animator, gives the sprite named PauseFunction its DefaultSprite,
                // and has the golem and the player pause their own movement.
                if (!GolemPause)
                {
                    LeanTween.pauseAll();
                    Time.timeScale = 0.0f;
                }
                else
                {
                    DragPauseEffect.transform.localScale = new Vector3(0, 0, 0);

                    foreach (SpriteRenderer spriteRenderer in AllUISprite)
                    {
                        if (spriteRenderer != null && spriteRenderer.gameObject.name == "PauseFunction")
                        {
                            animator.enabled = false;
                            spriteRenderer.sprite = DefaultSprite;
                        }
                    }

                    LeanTween.pauseAll();
                    Golem.WalkRightPause();
                    Player.GolemPauseMovement();
                }

                base.UIFunction();
            }
            else
            {
                // A second press closes the pause only if it was opened here. It restores sorting
                // order 0, hides the button again if the app-pause path revealed it, re-enables
                // the controller buttons, and resumes tweens and time.
                if (B_PauseButtonPause)
                {
                    PauseFunction.GetComponent<SpriteRenderer>().sortingOrder = 0;
                    onApplicationPausing = false;

                    if (onApplicationPause)
                    {
                        onApplicationPause = false;
                        GetComponent<BoxCollider>().enabled = false;
                        PauseFunction.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 0);
                    }

                    if (UICont != null) {
                        UICont.EnableButtonFunction();
                    }

                    B_PauseButtonPause = false;
                    LeanTween.resumeAll();
                    PauseMenu.SetActive(false);
                    Pause = false;

                    Time.timeScale = 1.0f;

                    // In golem mode the golem and the player are released as well, mirroring the
                    // golem branch of the open path.
                    if (GolemPause)
                    {
                        Golem.StickPauseButton();
                        Golem.UIUnpause();
                        Player.GolemUnpauseMovement();
                    }

                    if (!b_Dream)
                    {
                        PauseFilter.SetActive(false);
                    }
                    else
                    {
                        PauseFilter.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 80);
                    }

                    base.UIFunction();
                }
            }

            if (PausePress != null) {
                PausePress();
            }
        }
    }

    protected override void Update()
    {
        base.Update();
    }

    /// <summary>
    /// Clearing b_Tranform here undoes PlayPlatformEffect, so UIFunction can react again.
    /// </summary>
    protected override void OffDragging()
    {
        if (PauseHintEnd != null)
        {
            PauseHintEnd();
        }

        b_Tranform = false;

        base.OffDragging();
    }

    /// <summary>
    /// On press, this notifies the golem if there is one, starts the hint, and clears the
    /// animator's Pause and Puzzle flags. It also unpauses the player character before the base
    /// drag handling runs.
    /// </summary>
    protected override void OnDragging()
    {
        OnPressDown = true;

        if (Golem != null)
        {
            Golem.PausePress();
        }

        if (PauseHintStart != null)
        {
            PauseHintStart();
        }

        animator.SetBool("Pause", false);
        animator.SetBool("Puzzle", false);
        Player.UnpauseCharacter();

        base.OnDragging();
    }

    /// <summary>
    /// While b_Tranform is true, UIFunction ignores presses; OffDragging clears it.
    /// </summary>
    public void PlayPlatformEffect() {
        b_Tranform = true;
        animator.SetBool("Pause", true);
    }

    /// <summary>
    /// Forces the unpaused state whatever B_PauseButtonPause was, and also leaves golem mode. In
    /// dream mode the filter is left as it is.
    /// </summary>
    public override void Reset()
    {
        B_PauseButtonPause = false;
        animator.SetBool("Pause", false);
        LeanTween.resumeAll();
        PauseMenu.SetActive(false);

        if (!b_Dream)
        {
            PauseFilter.SetActive(false);
        }

        Pause = false;
        Time.timeScale = 1.0f;
        UICont.EnableButtonFunction();

        if (GolemPause)
        {
            Golem.UIUnpause();
        }

        GolemPause = false;

        base.Reset();
    }

    public void GolemFunctionOn()
    {
        GolemPause = true;
    }

    /// <summary>
    /// Leaving golem mode closes an open pause and resumes tweens. It does not change
    /// Time.timeScale, B_PauseButtonPause or the golem.
    /// </summary>
    public void GolemFunctionOff()
    {
        if (GolemPause)
        {
            GolemPause = false;
            LeanTween.resumeAll();
            PauseMenu.SetActive(false);
            PauseFilter.SetActive(false);
            Pause = false;
        }
    }

    /// <summary>
    /// Turns off every collider in AllBoxCollider, so the button can no longer be touched.
    /// </summary>
    public void DisableFunction()
    {
        foreach (BoxCollider b_collider in AllBoxCollider)
        {
            b_collider.enabled = false;
        }
    }

    /// <summary>
    /// Moves the button out of the way when it lands within 1 world unit of a MuteJump,
    /// ExitTransfer or ResetButton object. With a golem that is not in slot mode, either of the
    /// first two tags drops it by 3.5. Otherwise MuteJump pushes it 1.5 to the right and
    /// ExitTransfer pushes it 3 to the right. ResetButton always drops it by 3.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if(other.tag == "MuteJump" || other.tag == "ExitTransfer")
        {
            float distFrom = Vector3.Distance(transform.position, other.gameObject.transform.position);

            if(distFrom < 1)
            {
                if (Golem != null)
                {
                    if (!Golem.B_SlotMode)
                    {
                        transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y - 3.5f, transform.localPosition.z);
                    }
                    else
                    {
                        if (other.tag == "MuteJump")
                        {
                            transform.localPosition = new Vector3(transform.localPosition.x + 1.5f, transform.localPosition.y, transform.localPosition.z);
                        }

                        if (other.tag == "ExitTransfer")
                        {
                            transform.localPosition = new Vector3(transform.localPosition.x + 3f, transform.localPosition.y, transform.localPosition.z);
                        }
                    }
                }
                else
                {
                    if (other.tag == "MuteJump")
                    {
                        transform.localPosition = new Vector3(transform.localPosition.x + 1.5f, transform.localPosition.y, transform.localPosition.z);
                    }

                    if (other.tag == "ExitTransfer")
                    {
                        transform.localPosition = new Vector3(transform.localPosition.x + 3f, transform.localPosition.y, transform.localPosition.z);
                    }
                }
            }
        }

        if(other.tag == "ResetButton")
        {
            float distFrom = Vector3.Distance(transform.position, other.gameObject.transform.position);

            if(distFrom < 1)
            {
                transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y - 3f, transform.localPosition.z);
            }
        }
    }
}
