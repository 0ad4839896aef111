/*
 * Handles level 3's story triggers. The completing events save a new step, 2 to 5, under the
 * "Level3" preference, send an analytic and call NextScene; Level3_LevelController reads that step
 * back on the next load. The other events pause or release the player, run camera hints from
 * Level3_CameraAnimation, toggle UI pieces and start animations. Several of them chain timed
 * coroutines, so the wait lengths decide what the player sees and when.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Level3_EventManager : EventManager
{
    public Level3_CheckpointManager Checkpoint;
    public Level3_Bird Bird;
    public GameObject scene2event3;
    public GameObject Hint1;
    public GameObject Hint2;
    public Level3_CameraAnimation CameraAnimation;
    public bool MuteUnlock;
    public Level3_AudioManager AM;
    public GameObject scene1event2;
    public GameObject scene2event1;
    public GameObject scene2event2;
    public UIMute Mute;
    public GameObject FeithBar;
    public GameObject Reset;
    public GameObject Pause;
    public GameObject Exit;
    public GameObject Door;
    public GameObject DoorModel;
    public GameObject BG;
    public Level3_Theif Theif;
    public GameObject scene5event1;
    public GameObject FlowerGirl;

    void Scene1Event1()
    {
        Analytic.SendAnalytic("Pass3-1");
        // The step is saved before NextScene, so a later load starts at step 2 in
        // Level3_LevelController.
        PlayerPrefs.SetInt("Level3", 2);
        CS.Save();
        NextScene(2);
        TransferLayer(4);
    }

    void Scene1Event2()
    {
        scene1event2.SetActive(false);
        Player.GetComponent<UriMovement>().PauseMovement();
        CameraAnimation.PointToGuard();
        StartCoroutine(StartGame());
    }

    IEnumerator StartGame()
    {
        // Timeline from the trigger: guard framing at 0 s, paper close-up at 4 s, full view at 10
        // s, UI back at 11 s, and the player turned left at 12 s.
        yield return new WaitForSeconds(4f);
        CameraAnimation.ZoomInPaper();
        yield return new WaitForSeconds(6f);
        CameraAnimation.StartGame();
        yield return new WaitForSeconds(1f);
        UICont.UIFadeIn(true);
        yield return new WaitForSeconds(1f);
        Player.GetComponent<UriMovement>().TurnLeft();
    }

    void Scene2Event1()
    {
        // Acts only when Direction is -1. The player is turned right 3 s later in both cases, and
        // MuteUnlock chooses between looking up and a plain pause.
        if(Player.GetComponent<UriMovement>().Direction==-1)
        {
            StartCoroutine(DelayTurn());
            if (!MuteUnlock)
            {
                Player.GetComponent<UriMovement>().LookUp();
            }
            else
            {
                Player.GetComponent<UriMovement>().PauseMovement();
            }

        }
    }

    void Scene2Event2()
    {
        scene2event1.SetActive(true);
    }

    IEnumerator DelayTurn()
    {
        yield return new WaitForSeconds(3);
        Player.GetComponent<UriMovement>().TurnRight();
    }

    void Scene2Event3()
    {
        scene2event3.SetActive(false);
        Player.GetComponent<UriMovement>().PauseMovement();
        PlayerAnimator.SetTrigger("GetThing");
        Bird.Unlock();
    }

    void Scene2Event4()
    {
        Analytic.SendAnalytic("Pass3-2");
        PlayerPrefs.SetInt("Level3", 3);
        CS.Save();
        NextScene(3);
    }

    void Scene2Event5()
    {
        Player.GetComponent<UriMovement>().PauseMovement();
        UICont.UIFadeOut();
        CameraAnimation.Level3_Hint1();
        // The player is released and Hint1 hidden 8 s later, while the camera's own zoom-back
        // starts at 10 s.
        StartCoroutine(I_Scene2Event5());
    }

    void Scene2Event6()
    {
        Player.GetComponent<UriMovement>().PauseMovement();
        FeithBar.SetActive(false);
        Reset.SetActive(false);
        Pause.SetActive(false);
        Exit.SetActive(false); 
        // Hides the faith bar and the reset, pause and exit buttons during the mute tutorial.
        // Level3_TutorialObject shows them again when a MuteJump collider reaches it.
        Mute.TutorialStart();
    }

    IEnumerator I_Scene2Event5()
    {
        yield return new WaitForSeconds(8);
        Player.GetComponent<UriMovement>().UnPauseMovement();
        UICont.UIFadeIn();
        Hint1.SetActive(false);
    }

    void Scene3Event1()
    {

        PlayerPrefs.SetInt("Level3", 4);
        Analytic.SendAnalytic("Pass3-3");
        CS.Save();
        NextScene(4);
        TransferLayer(4);
        AM.FadeOutSFX(3);
    }

    void Scene3Event2()
    {
        Player.GetComponent<UriMovement>().PauseMovement();
        UICont.UIFadeOut();
        CameraAnimation.Level3_Hint2();
        // Follows the same pattern as Scene2Event5 with the second hint. Level3_Hint2's own
        // sequence runs 19 s, past this 8 s release.
        StartCoroutine(I_Scene3Event2());
    }

    IEnumerator I_Scene3Event2()
    {
        yield return new WaitForSeconds(8);
        Player.GetComponent<UriMovement>().UnPauseMovement();
        UICont.UIFadeIn();
        Hint2.SetActive(false);
    }

    void Scene4Event1()
    {
        Door.SetActive(false);
        // Rotates the door model to z -90 over one second. Level3_CheckpointManager.Scene4 puts it
        // back to 50 on a reset.
        LeanTween.rotateLocal(DoorModel, new Vector3(-90f, 0, -90f), 1f);
    }

    void Scene4Event2()
    {
        AM.FadeOutSFX(4);
        // Step 5 is saved before the cinematic starts, so a later load resumes at the ending. The
        // background then slides to local x 99.8 over one second.
        PlayerPrefs.SetInt("Level3", 5);
        Analytic.SendAnalytic("Pass3-4");
        CS.Save();
        NextScene(5);
        CameraAnimation.StartCinematic();
        LeanTween.moveLocalX(BG, 99.8f, 1f);
    }

    void Scene5Event1()
    {
        scene5event1.SetActive(false);
        Player.GetComponent<UriMovement>().PauseMovement();
        // Level3Cinematic stays set until Level3_UriAnimation.ChaseTheif clears it and unpauses
        // movement.
        PlayerAnimator.SetBool("Level3Cinematic", true);
        PlayerAnimator.SetTrigger("LV3Cinematic1");
        FlowerGirl.GetComponent<Animator>().SetBool("StartAnimation",true);
        
    }

    void Scene5Event2()
    {
        CameraAnimation.EndingCinematic();
    }
}
