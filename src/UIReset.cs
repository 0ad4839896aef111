/*
 * A reset button that asks the controller to reset the level when its UI action fires. It does so
 * once, until Reset re-arms it, and not while reset is disabled, the game is paused or a transform
 * effect is playing. While it is dragged, its height is clamped to limits that depend on the
 * screen, and the faith bar follows one unit to the left and 1.5 above it. Drag start and end are
 * passed on to UIFeithBar and raised as hint events. It also drives the petal fades, the pulse
 * shown while a page is dragged, and a sound that plays once.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIReset : UIBaseClass
{
    public delegate void DResetHintStart();
    public event DResetHintStart ResetHintStart;

    public delegate void DResetHintEnd();
    public event DResetHintEnd ResetHintEnd;

    public GameObject FeithBar;
    public SpriteRenderer ResetButton;
    public bool b_Reset = true;
    public AudioSource Audio;
    public UIPetal[] uipetal;
    public bool DisableReset;

    private bool b_PlayAudio = true;

    protected override void Start()
    {
        base.Start();
    }

    protected override void OnDragging()
    {
        // The clamped _localposY places the bar, but only the upper limit is written back to the
        // button. Below the floor the button keeps going while the bar stops. For example, on 16:9
        // with y = -13, the bar sits at -12 + 1.5 = -10.5.
        float _localposY = transform.localPosition.y;

        if (ScreenSize == "16:9")
        {
            if (_localposY > 11)
            {
                _localposY = 11;
                transform.localPosition = new Vector3(transform.localPosition.x, 11, transform.localPosition.z);
            }
            else if (_localposY < -12)
            {
                _localposY = -12;
            }

            FeithBar.transform.localPosition = new Vector3(transform.localPosition.x - 1, _localposY + 1.5f, transform.localPosition.z);
        }
        else
        {
            // Other screen sizes use limits of 13.5 and -15, or 14.5 and -16 when Level7 is set.
            if (!Level7)
            {
                if (_localposY > 13.5f)
                {
                    _localposY = 13.5f;
                    transform.localPosition = new Vector3(transform.localPosition.x, 13.5f, transform.localPosition.z);
                }
                else if (_localposY < -15f)
                {
                    _localposY = -15;
                }

                FeithBar.transform.localPosition = new Vector3(transform.localPosition.x - 1, _localposY + 1.5f, transform.localPosition.z);
            }
            else
            {
                if (_localposY > 14.5f)
                {
                    _localposY = 14.5f;
                    transform.localPosition = new Vector3(transform.localPosition.x, 14.5f, transform.localPosition.z);
                }
                else if (_localposY < -16)
                {
                    _localposY = -16;
                }

                FeithBar.transform.localPosition = new Vector3(transform.localPosition.x - 1, _localposY + 1.5f, transform.localPosition.z);
            }
        }

        // The bar receives OnDrag_C and then OnDrag before base.OnDragging runs, and the hint
        // event is raised last.
        FeithBar.GetComponent<UIFeithBar>().OnDrag_C();
        FeithBar.GetComponent<UIFeithBar>().OnDrag();

        base.OnDragging();

        if (ResetHintStart != null)
        {
            ResetHintStart();
        }
    }

    public void DisableCollider()
    {
        foreach (BoxCollider boxCollider in AllBoxCollider)
        {
            boxCollider.enabled = false;
        }
    }

    public void EnableCollider()
    {
        foreach (BoxCollider boxCollider in AllBoxCollider)
        {
            boxCollider.enabled = true;
        }
    }

    protected override void OffDragging()
    {
        if (ResetHintEnd != null)
        {
            ResetHintEnd();
        }

        FeithBar.GetComponent<UIFeithBar>().OffDrag();
        FeithBar.GetComponent<UIFeithBar>().OffDrag_C();

        base.OffDragging();
    }

    protected override void UIFunction()
    {
        // ResetLevel runs only once until Reset sets b_Reset again, while base.UIFunction still
        // runs on every accepted press. Dream levels pass true to ResetLevel.
        if (!DisableReset && !UIPauseButton.Pause && !b_Tranform)
        {
            if (b_Reset)
            {
                b_Reset = false;

                if (b_Dream)
                {
                    UICont.ResetLevel(true);
                }
                else
                {
                    UICont.ResetLevel();
                }
            }

            base.UIFunction();
        }
    }

    protected override void Update()
    {
        base.Update();
    }

    /// <summary>
    /// Ends the transform state, stops the drag pulse and fades every petal in.
    /// </summary>
    public void PlayResetNoPage()
    {
        b_Tranform = false;
        animator.SetBool("OnDrag", false);

        foreach (UIPetal petal in uipetal)
        {
            petal.FadeIn();
        }
    }

    /// <summary>
    /// Fades every petal out over 1 second; Reset also calls this.
    /// </summary>
    public void PlayResetGotPage()
    {
        foreach (UIPetal petal in uipetal)
        {
            petal.FadeOut(1f);
        }
    }

    /// <summary>
    /// Setting b_Tranform blocks UIFunction until OffDrag, StopAnimation, PlayResetNoPage or Reset
    /// clears it.
    /// </summary>
    public void OnDrag()
    {
        b_Tranform = true;
        animator.enabled = true;
        animator.SetBool("OnDrag", true);
    }

    public void OffDrag()
    {
        b_Tranform = false;
        animator.SetBool("OnDrag", false);
    }

    /// <summary>
    /// Stops any sound, fades the petals out and re-arms b_Reset, so that the next UIFunction can
    /// reset again.
    /// </summary>
    public override void Reset()
    {
        b_Tranform = false;

        if (Audio != null)
        {
            Audio.Stop();
        }

        PlayResetGotPage();

        b_Reset = true;

        base.Reset();
    }

    /// <summary>
    /// GetComponentInChildren also checks this object. The faith bar spawns only once the 2-second
    /// fade-in has finished.
    /// </summary>
    public void FadeInSpawn() {
        ResetButton = GetComponentInChildren<SpriteRenderer>();
        LeanTween.alpha(ResetButton.gameObject, 1f, 2f).setOnComplete(FadeInSpawnFinish);
    }

    public void SetPoition()
    {
        transform.position = new Vector3(0, 0, 0);
    }

    void FadeInSpawnFinish()
    {
        FeithBar.GetComponent<UIFeithBar>().Spawn();
    }

    public override void StartEffect()
    {
        // The sound plays only when it is not muted and Audio is idle, so repeated calls do not
        // restart it.
        if (!UICont.GetMute() && !Audio.isPlaying)
        {
            Audio.clip = EffectSfx;
            Audio.Play();
        }

        base.StartEffect();
    }

    /// <summary>
    /// b_PlayAudio limits the sound to once per page drag, and StopAnimation re-arms it. b_Tranform
    /// blocks UIFunction while the page is held.
    /// </summary>
    public void PlayAnimation()
    {
        b_Tranform = true;

        if (!UICont.GetMute() && !Audio.isPlaying && b_PlayAudio)
        {
            b_PlayAudio = false;
            Audio.clip = EffectSfx;
            Audio.Play();
        }

        animator.SetBool("OnDrag", true);
        FeithBar.GetComponent<UIFeithBar>().OnDragPage();
    }

    public void StopAnimation()
    {
        b_PlayAudio = true;
        b_Tranform = false;
        FeithBar.GetComponent<UIFeithBar>().ResetPageAnimation();
        animator.SetBool("OnDrag", false);
        FeithBar.GetComponent<UIFeithBar>().OffDragPage();
    }
}
