/*
 * Sets up each checkpoint of this level and decides what FadeFilter's reset events restore. Each
 * CheckPointN method moves play to its scene and swaps the previous scene's handler on ResetEvent
 * for its own; for scenes 5 and 6 it does the same on ResetEventEarly. When the checkpoints are
 * reached in order, one scene's handlers are subscribed at a time. The SceneN handlers return that
 * scene's objects to their start state. LoadLevelSelector removes every handler before leaving,
 * while LoadLevel removes the last one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;

public class Level5_CheckPointManager : CheckpointManager
{
    public AchievementBaseclass Achievement;

    public GameObject VirtualWall;
    public GameObject scene2event3;

    public UIExit Exit;

    public Level5_ThugPetrol ThugPetrol1,ThugPetrol2;
    public DoorIn Scene3DoorIN;
    public DoorOut Scene3DoorOUt;

    public Level5_ThugStand ThugStand3,ThugStand4;
    public Level5_Lock Lock1, Lock2;
    public Level5_BrickActiveArea BrickArea;
    public Level5_SlaveMale SlaveMale;
    public Level5_Thug5_6 Thug;
    public Level5_Theif Theif;
    public Level5_Thug5_7_1 Thug2;
    public LEvel5_Thug5_7_2 Thug3;
    public Level5_Gate Gate;
    public GameObject scene7event2;
    public Level5_EventManager EM;

    public Level5_ThugStand Thug4, Thug5;
    public GameObject VirtualWall7;
    public GameObject VirtualWall8;

    public Level5_DrawBridge_5_9 drawbridge;
    public Levl5_WatchTower WatchTower;
    public GameObject scene9event2;

    /// <summary>
    /// Starts achievement tracking and places the character at step 1 directly, rather than through
    /// StartNewScene.
    /// </summary>
    private void CheckPoint1() {
        Achievement.StartAchievement();
        SetStep(1);
        SetCharacterPosition();

        // The first checkpoint only adds a handler. Every later checkpoint removes its
        // predecessor's handler first.
        FadeFilter.ResetEvent += scene1;
    }

    private void scene1() {
        Exit.OnDragAnimation();
        Exit.TutorialStart();
    }

    private void CheckPoint2() {
        Exit.InitialLayer = 1;
        Exit.CurrentLayer = 1;
        VirtualWall.SetActive(true);

        StartNewScene(2);

        FadeFilter.ResetEvent -= scene1;
        FadeFilter.ResetEvent += Scene2;
    }

    void Scene2() {
    }

    void CheckPoint3() {
        ThugPetrol1.ShowRotate();

        StartNewScene(3);

        FadeFilter.ResetEvent -= Scene2;
        FadeFilter.ResetEvent += Scene3;
    }

    void Scene3() {
        ThugPetrol1.Reset();
        ThugPetrol2.Reset();
        Scene3DoorIN.Reset();
    }

    void CheckPoint4() {
        StartNewScene(4);

        FadeFilter.ResetEvent -= Scene3;
        FadeFilter.ResetEvent += Scene4;
    }

    void Scene4() {
        ThugStand3.Reset();
        ThugStand4.Reset();

        Lock1.Reset();
        Lock2.Reset();

    }

    void CheckPoint5() {
        // Movement is paused around the repositioning and then unpaused with arguments (1, 1),
        // instead of going through StartNewScene like the neighbouring checkpoints.
        Player.PauseMovement();
        SetStep(5);
        SetCharacterPosition();

        Player.UnPauseMovement(1,1);

        FadeFilter.ResetEvent -= Scene4;
        FadeFilter.ResetEvent += Scene5;
        // Scene 5 also needs an early reset, for SlaveMale and Thug, which have ResetEarly
        // methods.
        FadeFilter.ResetEventEarly += Scene5EarlyEvent;  
    }

    void Scene5() {
        BrickArea.Reset();

        SlaveMale.Reset();
        Thug.Reset();
        Theif.Reset();
    }

    void Scene5EarlyEvent() {
        SlaveMale.ResetEarly();
        Thug.ResetEarly();
    }

    void CheckPoint6() {
        StartNewScene(6);

        FadeFilter.ResetEvent -= Scene5;
        FadeFilter.ResetEventEarly -= Scene5EarlyEvent;
        FadeFilter.ResetEvent += Scene6;
        FadeFilter.ResetEventEarly += Scene6EarlyEvent;
    }

    void Scene6() {
        // EM.Reset stops the event manager's coroutines, which cancels a pending delayed AI start.
        EM.Reset();
        Thug2.Reset();
        Thug3.Reset();
        Gate.Reset();
        // Re-enables the object that Level5_EventManager.Scene7Event2 deactivates, so it is active
        // again after a reset.
        scene7event2.SetActive(true);
    }

    void Scene6EarlyEvent() {
        Thug2.ResetEarly();
        Thug3.ResetEarly();
    }

    void CheckPoint7() {
        StartNewScene(7);
        VirtualWall7.SetActive(true);

        // Checkpoint 7 drops the early handler without adding one of its own.
        FadeFilter.ResetEventEarly -= Scene6EarlyEvent;
        FadeFilter.ResetEvent -= Scene6;
        FadeFilter.ResetEvent += Scene7;
    }

    void Scene7() {
        Thug4.Reset();
        Thug5.Reset();
    }

    void CheckPoint8() {
        StartNewScene(8);
        VirtualWall8.SetActive(true);

        FadeFilter.ResetEvent -= Scene7;
        FadeFilter.ResetEvent += Scene8;
    }

    void Scene8() { 
        drawbridge.Reset();
        WatchTower.Reset();

        // scene9event2 is deactivated by Level5_EventManager.Scene9Event2. It is turned back on
        // 0.3 seconds after the drawbridge and watchtower resets.
        StartCoroutine(DelayReset());
    }
    IEnumerator DelayReset() {
        yield return new WaitForSeconds(0.3f);
        scene9event2.SetActive(true);
    }

    /// <summary>
    /// Removing a handler that isn't subscribed does nothing, so this list works whichever
    /// checkpoint was last reached. Scene index 1 loads after 0.3 seconds, while base.LoadLevel
    /// runs at once.
    /// </summary>
    public void LoadLevelSelector() {
        FadeFilter.ResetEvent -= scene1;
        FadeFilter.ResetEvent -= Scene2;
        FadeFilter.ResetEvent -= Scene3;
        FadeFilter.ResetEvent -= Scene4;
        FadeFilter.ResetEvent -= Scene5;
        FadeFilter.ResetEvent -= Scene6;
        FadeFilter.ResetEvent -= Scene7;
        FadeFilter.ResetEvent -= Scene8;

        FadeFilter.ResetEventEarly -= Scene6EarlyEvent;
        FadeFilter.ResetEventEarly -= Scene5EarlyEvent;
        StartCoroutine(LoadLevelDelay(1));
        base.LoadLevel();
    }

    public override void LoadLevel()
    {
        // GetInt returns 0 when the key is missing, so a player with no stored value also has
        // UnlockedLevel raised to 5. A stored value of 5 or more leaves it unchanged.
        int OldUnlockedLevel = PlayerPrefs.GetInt("OldUnlockedLevel");
        if (OldUnlockedLevel < 5)
        {
            PlayerPrefs.SetInt("UnlockedLevel", 5);
        }

        FadeFilter.ResetEvent -= Scene8;

        StartCoroutine(LoadLevelDelay(1));
        base.LoadLevel();
    }
    public void LoadLevel(int scenenumber)
    {
        // Loads the given build index immediately, with no delay.
        SceneManager.LoadScene(scenenumber);
        base.LoadLevel();
    }

    IEnumerator LoadLevelDelay(int scenenumber)
    {
        yield return new WaitForSeconds(0.3f);
        SceneManager.LoadScene(scenenumber);
    }
}
