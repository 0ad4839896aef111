/*
 * Controls the watchtower sequence. Reset returns both animators and the four thugs to their
 * start. Play starts the animations, ThugStartAI activates and starts the thugs, and PlayRing
 * plays sound effect 8.
 */
using UnityEngine;

public class Levl5_WatchTower : MonoBehaviour
{
    public Animator ThugAnimator;
    public Animator DoorAnimator;

    public Level5_AudioManager AM;

    public Level5_Thug5_9 Thug1,Thug2, Thug3, Thug4;

    public void Reset() {
        ThugAnimator.SetTrigger("Initial");
        DoorAnimator.SetTrigger("Initial");

        Thug1.Reset();
        Thug2.Reset();
        Thug3.Reset();
        Thug4.Reset();
    }

    public void Play() {
        // Clearing any unconsumed Initial trigger first keeps it from firing alongside Start.
        ThugAnimator.ResetTrigger("Initial");
        DoorAnimator.ResetTrigger("Initial");

        ThugAnimator.SetTrigger("Start");
        DoorAnimator.SetTrigger("Start");
    }

    public void ThugStartAI() {
        Thug1.gameObject.SetActive(true);
        Thug2.gameObject.SetActive(true);
        Thug3.gameObject.SetActive(true);
        Thug4.gameObject.SetActive(true);

        Thug1.startAI();
        Thug2.startAI();
        Thug3.startAI();
        Thug4.startAI();
    }

    public void PlayRing() {
        AM.PlaySoundEffect(8);
    }
}
