using UnityEngine;

/// <summary>
/// Moves forward every frame at Speed units per second; once past XpositionLimit it fades the
/// screen in and loads the next scene through CK.LoadLevel.
/// </summary>
public class Level3_Theif : MonoBehaviour
{
    public bool B_Start;
    public float Speed;
    public Animator animator;
    public UIController UICont;
    public Level3_CheckpointManager Checkpoint;
    public int XpositionLimit;
    public Level3_CheckpointManager CK;
    public bool b_LoadLevel;

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Frame-rate independent: at Speed 5 and 60 fps, each frame moves about 0.083 units.
        transform.Translate(Vector3.forward * Time.deltaTime * Speed);

        if (!b_LoadLevel && transform.position.x > XpositionLimit)
        {
            b_LoadLevel = true;
            UICont.FilterFadeIn(CK.LoadLevel, 2);
        }
    }

}
