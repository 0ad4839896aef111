/*
 * Ends the tutorial when an object tagged "ExitTransfer" enters its trigger. It then unpauses the
 * player, turns on four UI objects, and disables itself so it runs once.
 */
using UnityEngine;

public class Level5_TutorialObject : MonoBehaviour
{
    public UIExit Exit;
    public UriMovement Player;

    public GameObject FeithBar;
    public GameObject Reset;
    public GameObject Pause, Mute;

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "ExitTransfer") {
            Exit.TutorialEnd();
            Player.UnPauseMovement();
            FeithBar.SetActive(true);
            Reset.SetActive(true);
            Pause.SetActive(true);
            Mute.SetActive(true);
            gameObject.SetActive(false);
        }
    }
}
