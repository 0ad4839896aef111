/*
 * Plays level 3's thief cinematic on the player. TheifRun shows the thief, then 2 s later hides
 * the lotus and triggers LV3Cinematic2. ChaseTheif clears the Level3Cinematic flag set by
 * Level3_EventManager.Scene5Event1, unpauses movement, and fades the flower girl out 0.6 s later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Level3_UriAnimation : UriAnimation
{
    public GameObject Theif;
    public GameObject LotusGirl;
    public GameObject Lotus;

    public void TheifRun()
    {
        Theif.SetActive(true);
        StartCoroutine(DelayGetBang());
    }

    IEnumerator DelayGetBang()
    {
        yield return new WaitForSeconds(2);
        Lotus.SetActive(false);
        GetComponent<Animator>().SetTrigger("LV3Cinematic2");
    }

    IEnumerator DelayLotusGirlGone()
    {
       yield return new WaitForSeconds(0.6f);
       LotusGirl.GetComponent<Level3_FlowerGirl>().StartFadeOut();
    }

    public void ChaseTheif()
    {
       GetComponent<Animator>().SetBool("Level3Cinematic",false);
       uriMovement.UnPauseMovement(0.3f,2);
       StartCoroutine(DelayLotusGirlGone());
    }
}
