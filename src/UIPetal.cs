/*
 * A petal that orbits ResetButton about the negative z axis at Speed degrees per second, starting
 * after Index seconds. It fades in or out on request; before a fade-out, any running fade is
 * cancelled.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class UIPetal : MonoBehaviour {

    public GameObject ResetButton;
    public float Speed;
    public float Index;
    private bool b_StartRotation;

    void Start () {
        StartCoroutine(StartRotation());
	}

    IEnumerator StartRotation() {
        yield return new WaitForSeconds(Index);
        b_StartRotation = true;
    }

    public void FadeIn() {
        LeanTween.alpha(gameObject, 1f, 1f);
    }

    public void FadeOut(float time) {
        LeanTween.cancel(gameObject);
        LeanTween.alpha(gameObject, 0f, time);
    }

    void Update () {
        if (b_StartRotation) {
            transform.RotateAround(ResetButton.transform.position, -Vector3.forward, Speed * Time.deltaTime);
        }
    }
}
