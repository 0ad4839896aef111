/*
 * Moves an enemy through its CharacterController each frame by a stored velocity. Run, Walk,
 * Walk2, Stand or Stop set the x part, and y stays at the constant Gravity. Start saves the local
 * pose that Reset returns to. Walk and Stop change speed without touching the animator; the other
 * three also set the Walk and Run bools.
 */
using UnityEngine;

public class EnemyMovement : MonoBehaviour {

	public float RunSpeed;
	public float WalkSpeed;
	public float Gravity;
	public Animator animator;
	protected Vector3 InitialPosition;
	protected Vector3 InitialRotation;
	protected Vector3 moveDirection;
	CharacterController Controller;

	public virtual void Start ()
	{
		Controller = GetComponent<CharacterController>();
		InitialPosition = transform.localPosition;
		InitialRotation = transform.localEulerAngles;
		moveDirection.y = Gravity;
	}
	
	public virtual void Update ()
	{
		if(Controller != null)
		{
		// Scaling by deltaTime makes RunSpeed, WalkSpeed and Gravity units per second.
		Controller.Move(moveDirection * Time.deltaTime);
		}
	}

	public virtual void Reset()
	{
		Stop();
		animator.SetBool ("Walk", false);
		animator.SetBool ("Run", false);
		transform.localPosition = InitialPosition;
		transform.localEulerAngles = InitialRotation;
	}

	public void Run(float Direction)
	{
		if(animator != null)
		{
			animator.SetBool ("Walk", false);
			animator.SetBool ("Run", true);
		}
		// Direction multiplies speed: Direction -1 with RunSpeed 4 gives x = -4.
		moveDirection.x = Direction * RunSpeed;
	}
	
	public void Walk(float Direction)
	{
		moveDirection.x = Direction * WalkSpeed;
	}
	
	public void Walk2(float Direction)
	{
		animator.SetBool ("Walk", true);
		animator.SetBool ("Run", false);
		moveDirection.x = Direction * WalkSpeed;
	}
	
	public void Stand()
	{
		animator.SetBool ("Walk", false);
		animator.SetBool ("Run", false);
		moveDirection.x = 0;
	}
	
	public void Stop()
	{
		moveDirection.x = 0;
	}
}
