/*
 * When triggered, calls AM.PlaySoundEffect(4), makes the guard look at the snakes, unpauses both
 * snake animators, plays the ring effect and starts the crowd animation. Off-trigger reverses each
 * of these. Reset also sends both snakes to their Initial state.
 */
using UnityEngine;

public class Level3_SnakeGuy : MuteObject 
{
    public ParticleSystem RingEffect;
    public Animator snake1;
    public Animator snake2;
    public Level3_Guard Guard;
    public Animator NPC_Crowd;
    public Level3_AudioManager AM;
    public AchievementBaseclass achievement;
    bool PlaySFX;

	protected override void OnTriggerFunction()
    {
        // PlaySFX stops repeated triggers from calling PlaySoundEffect(4) again until
        // OffTriggerFunction or Reset clears it.
        if(!PlaySFX)
        {
            PlaySFX = true;
            AM.PlaySoundEffect(4);
        }      

        Guard.LookSnake();

        snake1.SetBool("Unpause", true);
        snake2.SetBool("Unpause", true);

        RingEffect.Play();

        base.OnTriggerFunction();

        NPC_Crowd.SetBool("StartAnimation", true);

        // achievement.Flute is called on every trigger, not only the first.
        achievement.Flute();
    }

	protected override void OffTriggerFunction()
    {
        AM.StopSoundEffect(4);
        PlaySFX = false;

        Guard.NoLookSnake();

        snake1.SetBool("Unpause", false);
        snake2.SetBool("Unpause", false);

        RingEffect.Stop();

        base.OffTriggerFunction();

        NPC_Crowd.SetBool("StartAnimation", false);
    }

    public override void Reset()
    {
        AM.StopSoundEffect(4);
        PlaySFX = false;

        snake1.SetBool("Unpause", false);
        snake2.SetBool("Unpause", false);
        snake1.SetTrigger("Initial");
        snake2.SetTrigger("Initial");

        RingEffect.Stop();

        NPC_Crowd.SetBool("StartAnimation", false);

        base.Reset();
    }

}
