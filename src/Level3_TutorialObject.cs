/*
 * Ends the mute tutorial when a MuteJump-tagged collider enters. It releases the player, shows the
 * buttons Level3_EventManager.Scene2Event6 hid, and disables itself so it fires once.
 */
using UnityEngine;

public class Level3_TutorialObject : MonoBehaviour
{
    public UIMute Mute;
    public UriMovement Player;
    public GameObject Hint;
    public GameObject Reset;
    public GameObject Feithbar;
    public GameObject Pause;
    public GameObject Exit;

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "MuteJump")
        {
            Mute.TutorialEnd();
            Player.UnPauseMovement();
            Reset.SetActive(true);
            Feithbar.SetActive(true);
            Pause.SetActive(true);
            Exit.SetActive(true);
            gameObject.SetActive(false);
        }
    }
}
