/*
 * Holds this level's scene event handlers, one SceneNEventM method per event. Most scene-exit
 * handlers move the camera on, store the scene number under the "Level5" PlayerPrefs key, send a
 * "Pass5-N" analytic and call CS.Save. Level5_LevelController reads that key on the next load to
 * pick the restart point. The other handlers start cinematics, AI and gates, and disable objects
 * that Level5_CheckPointManager turns back on after a reset.
 */
using System.Collections; using System.Collections.Generic; using UnityEngine;
using UnityEngine.SceneManagement;
public class Level5_EventManager : EventManager
{
    public Level5_CheckPointManager CheckPoint;
    public GameObject scene2event3;
    public Level5_ThugPetrol ThugPetrol1;
    public Level5_ThugPetrol ThugPetrol2;
    public Level5_CameraAnimation Lv5Camera;
    public Level5_Theif Theif;
    public GameObject scene5event2;
    public Level5_Thug5_7_1 Thug5_7;
    public Level5_Gate Gate5_7;
    public GameObject scene7event2;
    public Level5_AudioManager AM;

    public GameObject Thug1, Thug2, Thug3, Thug4;
    public Levl5_WatchTower watchtower;
    public Level5_CheckPointManager CK;
    public GameObject scene9event2;

    public AchievementBaseclass achievement;

    #region Scene1
    void Scene1Event1() {
        NextScene(2);
        // Stores 1 after leaving scene 1, so the next load of Level5_LevelController starts from
        // checkpoint 1.
        PlayerPrefs.SetInt("Level5", 1);
        Analytic.SendAnalytic("Pass5-1");
        CS.Save();
    }
    #endregion

    #region Scene2
    void Scene2Event1() {
        UICont.ResetLevel();
    }

    void Scene2Event2() {
        NextScene(3);
        PlayerPrefs.SetInt("Level5", 2);
        Analytic.SendAnalytic("Pass5-2");
        CS.Save();
    }

    void Scene2Event3() {
        scene2event3.SetActive(false);
        Player.GetComponent<UriMovement>().PauseMovement();
        PlayerAnimator.SetTrigger("UseLever");
    }

    #endregion

    #region Scene3
    void Scene3Event1() {
        NextScene(4);
        PlayerPrefs.SetInt("Level5", 3);
        Analytic.SendAnalytic("Pass5-3");
        CS.Save();
    }

    void Scene3Event2() {
        ThugPetrol1.StartAI();
        ThugPetrol2.StartAI();
    }
    #endregion

    #region Scene4
    void Scene4Event1() {
        Camera.StartCinematic();
        UICont.UIFadeOut();
        UICont.RemoveAllPages();
        // The negative z scale set here is restored to (1, 1, 1) in Scene5Event2.
        Player.transform.localScale = new Vector3(1,1,-1);

        Lv5Camera.EpicSceneZoomIn();
        Camera.MoveNextSceneHardcode(204, 4);
        UICont.RemoveAllPages();

        PlayerPrefs.SetInt("Level5", 4);
        Analytic.SendAnalytic("Pass5-4");
        CS.Save();
    }
    #endregion

    #region Scene5
    void Scene5Event1() {
        Player.GetComponent<UriMovement>().PauseMovement();
        PlayerAnimator.SetTrigger("LV5Cinemtaic2");
        PlayerAnimator.SetBool("Level5Cinematic",true);
    }
    void Scene5Event2()
    {
        Camera.EndCinematic();
        Player.transform.localScale = new Vector3(1, 1, 1);
        Camera.MoveNextSceneHardcode(264);
        PlayerPrefs.SetInt("Level5", 5);
        Analytic.SendAnalytic("Pass5-5");
        CS.Save();
    }
    #endregion

    #region Scene6
    public void Scene6Event1() {
        Camera.MoveNextSceneHardcode(311);
        UICont.UIFadeOut();       
        UICont.RemoveAllPages();

        PlayerPrefs.SetInt("Level5", 6);
        Analytic.SendAnalytic("Pass5-6");
        CS.Save();
    }

    void Scene6Event2() {
        // This scene 6 handler disables scene5event2, then starts the guard cinematic with the
        // player paused.
        scene5event2.SetActive(false);
        Lv5Camera.PointOnGuard();
        Theif.StartAnimation();
        Player.GetComponent<UriMovement>().PauseMovement();
    }

    void Scene7Event1() {
        Camera.MoveNextSceneHardcode(360);
        UICont.UIFadeOut();
        UICont.RemoveAllPages();

        PlayerPrefs.SetInt("Level5", 7);
        Analytic.SendAnalytic("Pass5-7");
        CS.Save();
    }

    void Scene7Event2() {
        scene7event2.SetActive(false);
        Player.GetComponent<UriMovement>().PauseMovement();
        PlayerAnimator.SetTrigger("UseLever");
        // Movement is paused, and UnPauseMovement(1.5f) is called in the same frame, around the
        // lever animation trigger.
        Player.GetComponent<UriMovement>().UnPauseMovement(1.5f);
        Gate5_7.OpenDoor();
    }

    void Scene7Event3() {
        // Skips the sound and the delayed start when the thug's AI is already running.
        if (!Thug5_7.b_StartAI) {
            AM.PlaySoundEffect(6);
            StartCoroutine(DelayStartAI());
        }   
    }

    IEnumerator DelayStartAI() {
        yield return new WaitForSeconds(0.6f);
        Thug5_7.StartAI();
    }

    /// <summary>
    /// Called from Level5_CheckPointManager's scene 6 reset, so a DelayStartAI still waiting out
    /// its 0.6 seconds is cancelled.
    /// </summary>
    public void Reset() {
        StopAllCoroutines();
    }
    #endregion

    void Scene8Event1() {
        Camera.MoveNextSceneHardcode(408);
        UICont.UIFadeOut();
        UICont.RemoveAllPages();

        PlayerPrefs.SetInt("Level5", 8);
        Analytic.SendAnalytic("Pass5-8");
        CS.Save();
    }

    void Scene9Event1() {
        UICont.UIFadeOut();

        Camera.MoveNextSceneHardcode(455);
        Player.GetComponent<UriMovement>().Run();
        // The final scene does not write the "Level5" key. Instead it records CurrentUnlockLevel
        // as 5 and passes CheckPoint.LoadLevel to the fade as its callback.
        PlayerPrefs.SetInt("CurrentUnlockLevel", 5);
        UICont.FilterFadeIn(CheckPoint.LoadLevel,8);
        AM.FadeOutBGMusic(0.1f);

        achievement.EndAchivement("9");

        Analytic.SendAnalytic("Pass5-9");
    }

    void Scene9Event2() {
        scene9event2.SetActive(false);
        watchtower.Play();
    }

}
