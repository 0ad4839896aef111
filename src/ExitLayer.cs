/*
 * Highlights a layer while the exit button shows its hint. On UIExit's start event it swaps in the
 * Fade material, tweens to the hint colour and plays an optional particle; the end event reverses
 * all of this. The two flags make repeated events apply once per change, though the particle is
 * checked on every start.
 */
using UnityEngine;

public class ExitLayer : MonoBehaviour {
	public UIExit Exit;
	public float DoorZPosition;
	public float DoorYPosition;
	private bool b_Ondrag;
	private bool b_Offdrag;
	public Color32 LayerColorHint;
	public Color32 LayerColorOriginal;
	public bool LeftIn;
	public bool LeftOut;
	public Material Original;
	public Material Fade;
	public ParticleSystem HintParticle;
	// Use this for initialization


	void Start ()
	{
		Exit.ExitHintStart += PlayHint;
		Exit.ExitHintEnd += StopHint;
	}

	void PlayHint()
	{
		if(!b_Ondrag)
		{
			b_Ondrag = true;
			b_Offdrag = false;
			if(Fade != null)
			{
				GetComponent<Renderer>().material = Fade;
				LeanTween.color(this.gameObject,LayerColorHint,0.5f);
			}
		}
		if(HintParticle != null)
		{
			if(!HintParticle.isPlaying)
			{
				HintParticle.Play();
				// Steps the particles by one unscaled frame right after Play.
				HintParticle.Simulate(Time.unscaledDeltaTime,true,false);
			}
		}
	}

	void StopHint()
	{
		if(!b_Offdrag)
		{
			b_Offdrag = true;
			b_Ondrag = false;
			
			if(Original != null)
			{
				GetComponent<Renderer>().material = Original;
				LeanTween.color(this.gameObject,LayerColorOriginal,0.5f);
			}
			
			if(HintParticle != null)
			{
				HintParticle.Stop();
				HintParticle.Clear();
			}
		}
	}
}
