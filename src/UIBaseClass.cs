using UnityEngine;

/// <summary>
/// Base of the HUD buttons. The mouse messages arrive on the button's object: a press and release
/// without moving is a tap, otherwise the button follows the pointer through the UI camera.
/// </summary>
public class UIBaseClass : MonoBehaviour {

	protected string ScreenSize;
	public bool Level7;
	public bool b_Dream;
	public bool b_Tranform;
	public bool B_Drag;
	public bool B_Dragable = true;
	public UIController UICont;
	public UIReset UIResetButton;
	public UIPause UIPauseButton;
	public GameObject PauseFilter;
	public GameObject DragPauseEffect;
	public SpriteRenderer[] AllUISprite;
	public BoxCollider[] AllBoxCollider;
	protected Animator animator;
	public Sprite DefaultSprite;
	public AudioClip EffectSfx;
	public Golem Golem;

	private Vector3 StartPosition;
	private Vector3 PressPosition;

	protected virtual void Start ()
	{
		ScreenSize = PlayerPrefs.GetString("ScreenSize");
		animator = GetComponent<Animator>();
		StartPosition = transform.localPosition;
	}

	protected virtual void Update ()
	{
	}

	void OnMouseDown ()
	{
		PressPosition = Input.mousePosition;
	}

	void OnMouseDrag ()
	{
		// A drag starts only once the pointer has left the press position.
		if (B_Dragable && (B_Drag || Input.mousePosition != PressPosition))
		{
			B_Drag = true;
			Vector3 point = UICont.GetComponent<Camera>().ScreenToWorldPoint(Input.mousePosition);
			transform.position = new Vector3(point.x, point.y, transform.position.z);
			OnDragging();
		}
	}

	void OnMouseUp ()
	{
		if (B_Drag)
		{
			B_Drag = false;
			OffDragging();
		}
		else
		{
			UIFunction();
		}
	}

	protected virtual void OnDragging ()
	{
	}

	protected virtual void OffDragging ()
	{
	}

	protected virtual void UIFunction ()
	{
		StartEffect();
	}

	public virtual void Reset ()
	{
		transform.localPosition = StartPosition;
		B_Drag = false;
	}

	public virtual void StartEffect ()
	{
		animator.SetTrigger("Press");
	}

	/// <summary>
	/// The drag tutorial of the mute and exit buttons: dragging is allowed from its start.
	/// </summary>
	public void TutorialStart ()
	{
		B_Dragable = true;
		animator.SetBool("Tutorial", true);
	}

	public void TutorialEnd ()
	{
		animator.SetBool("Tutorial", false);
	}

	public void PuzzleAnimation ()
	{
		animator.SetBool("Puzzle", true);
	}
}
