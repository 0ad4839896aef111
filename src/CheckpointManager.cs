/*
 * Base for per-level checkpoint handlers: it records the player's pose when a scene starts and
 * restores it whenever FadeFilter raises ResetEvent. StartNewScene takes a 1-based level; it
 * pauses the player, takes the snapshot, sets the UI step and fades the UI in. LoadLevel unhooks
 * the static reset handler, so an override that skips the base call leaves it attached.
 */
using UnityEngine;

public class CheckpointManager : MonoBehaviour {
	
	Vector3 InitialCharacterPosition;
	Vector3 InitialCharacterRotation;
	int InitialCharacterDirection;
	public UIController UICont;
	public UriMovement Player;
	public GameObject[] Level;
	public int[] Step;
	bool B_LoadLevel;
	// Use this for initialization
	protected virtual void Start () 
	{
		FadeFilter.ResetEvent += ResetFunction; 
	}

	void ResetFunction()
	{
		ResetPlayerPosition();
	}

	protected void ResetPlayerPosition()
	{
		Player.Reset(InitialCharacterPosition,InitialCharacterRotation,InitialCharacterDirection);
	}
	
	protected void SetCharacterPosition()
	{
		// Rotation comes from the Uri child, while position comes from the player's own transform.
		InitialCharacterRotation = Player.Uri.transform.localEulerAngles;
		InitialCharacterPosition = Player.transform.localPosition;
		InitialCharacterDirection = Player.Direction;
	}

	public void SetStep(int level)
	{
		// Level is 1-based: level 1 reads Step[0].
		UICont.SetStep(Step[level - 1]);
	}

	protected void StartNewScene(int level)
	{
		Player.PauseMovement();
		SetCharacterPosition();
		SetStep(level);
		UICont.UIFadeIn(true);
	}

	protected void StartNewScene(int level, int type)
	{
		Player.PauseMovement();
		SetCharacterPosition();
		SetStep(level);
		UICont.UIFadeIn(true, type);
	}
	
	public virtual void LoadLevel()
	{
		FadeFilter.ResetEvent -= ResetFunction;
	}
}
