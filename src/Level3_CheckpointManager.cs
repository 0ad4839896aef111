/*
 * Restores level-3 sections after a reset and leaves the level. Each checkpoint method places the
 * character, records its step, and swaps which handler is subscribed to FadeFilter.ResetEvent. A
 * reset therefore rebuilds the objects of the section reached last. Checkpoints 2 and 3 also
 * freeze the player and start a delayed camera hint. Leaving the level unsubscribes handlers and
 * loads scene 1 after a short delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Level3_CheckpointManager : CheckpointManager
{
    public GameObject Wall;
    public GameObject Event;
    public GameObject Event2;
    public BookCharge Book;
    public Level3_Bird Bird;
    public UIMute Mute;
    public Level3_CameraAnimation CameraAnimation;
    public Level3_ShoutingGuy ShoutingGuy;
    public GameObject VirtualWall;
    public Level3_Guard Guard;
    public Level3_SnakeGuy SnakeGuy;
    public GameObject Door;
    public GameObject DoorModel;

    protected override void Start()
    {
        base.Start();
    }

    void CheckPoint1()
    {
        SetCharacterPosition();
        // Scene1 is empty, so a reset before checkpoint 2 runs no level-specific restore from this
        // class.
        FadeFilter.ResetEvent += Scene1;
    }

    void Scene1()
    {

    }

    void CheckPoint2()
    {
        Wall.SetActive(true);
        Player.PauseMovement();
        SetCharacterPosition();
        SetStep(2);
        StartCoroutine(StartHint1());

        // Delegates are compared by target and method, so removing the method drops the handler
        // added earlier.
        FadeFilter.ResetEvent -= Scene1;
        FadeFilter.ResetEvent += Scene2;
        FadeFilter.ResetEventEarly += Scene2Early;
    }

    IEnumerator StartHint1()
    {
        // The camera hint starts 2 s after the checkpoint. The UI fades in at 12 s, the same
        // moment I_Level3Hint1End starts zooming out.
        yield return new WaitForSeconds(2);
        CameraAnimation.Level3_Hint1();
        yield return new WaitForSeconds(10);
        UICont.UIFadeIn(true);
    }

    void Scene2()
    {

        Event2.SetActive(false);
        Event.SetActive(true);
        Book.Reset();
        Book.gameObject.SetActive(true);
        Bird.Reset();
        Bird.gameObject.SetActive(true);
        Mute.ChangeColorWhite();
        // The mute icon is left non-draggable here. Level3_LevelController makes it draggable when
        // a load starts at step 3 or 4.
        Mute.B_Dragable = false;
    }

    void Scene2Early()
    {
        Book.EarlyReset();
    }

    void CheckPoint3()
    {
        VirtualWall.SetActive(true);
        Player.PauseMovement();
        SetCharacterPosition();
        SetStep(3);
        StartCoroutine(StartHint2());

        FadeFilter.ResetEvent += Scene3;

        FadeFilter.ResetEvent -= Scene2;
        FadeFilter.ResetEventEarly -= Scene2Early;
    }

    IEnumerator StartHint2()
    {
        yield return new WaitForSeconds(2);
        CameraAnimation.Level3_Hint2();
    }

    void Scene3()
    {
        ShoutingGuy.Reset();
    }

    void CheckPoint4()
    {
        // Checkpoint 4 hands placement and step setup to StartNewScene(4) instead of doing them
        // here.
        StartNewScene(4);

        FadeFilter.ResetEvent -= Scene3;
        FadeFilter.ResetEvent += Scene4;
    }

    void Scene4()
    {
        Guard.Reset();
        SnakeGuy.Reset();
        Door.GetComponent<DoorIn>().Reset();
        // Returns the door model to z 50, undoing the rotation to -90 applied by
        // Level3_EventManager.Scene4Event1.
        DoorModel.transform.eulerAngles = new Vector3(-90f, 0, 50f);
    }

    public override void LoadLevel()
    {
        FadeFilter.ResetEvent -= Scene4;
        // The coroutine runs up to its first wait and then returns, so base.LoadLevel runs next
        // and scene 1 loads 0.3 s later.
        StartCoroutine(LoadLevelDelay(1));
        base.LoadLevel();
    }

    public void LoadLevelSelector()
    {
        // Removes every handler this class can add, whichever checkpoint was reached. Removing a
        // handler that isn't subscribed leaves the event unchanged.
        FadeFilter.ResetEventEarly -= Scene2Early;
        FadeFilter.ResetEvent -= Scene4;
        FadeFilter.ResetEvent -= Scene3;
        FadeFilter.ResetEvent -= Scene2;
        FadeFilter.ResetEvent -= Scene1;

        StartCoroutine(LoadLevelDelay(1));
        base.LoadLevel();
    }

    /// <summary>
    /// Waits 0.3 s, then loads the scene with this build index. Both callers pass 1.
    /// </summary>
    IEnumerator LoadLevelDelay(int scenenumber)
    {
        yield return new WaitForSeconds(0.3f);
        SceneManager.LoadScene(scenenumber);
    }
}
