/*
 * Drives one page sprite. On start it places itself by Index, fades in and shows the Unlock or
 * Lock sprite depending on b_Dragable. It sinks when a "Player"-tagged collider enters its trigger
 * and rises again when that collider leaves. On removal it fades out and then destroys itself, and
 * draggable pages also detach and fall away while swaying. Setup only affects the position and
 * sprite if it runs before Start, because Start reads Index and b_Dragable.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class UIPage : MonoBehaviour {

    [HideInInspector]
    public Vector3 RemoveDestination;

    private bool B_remove;
    private bool B_removereset;
    private Animator animator;

    public float MoveSpeed;
    public int Index;
    public bool b_OnDrag;
    public bool b_Dragable;

    public Sprite Unlock;
    public Sprite Lock;

    void Start () {
        animator = GetComponent<Animator>();
        // Pages sit one unit apart on x and keep their own z; for example, Index 3 starts at x =
        // 3, y = 0.2.
        transform.localPosition = new Vector3(Index * 1.0f, 0.2f, transform.localPosition.z);
        LeanTween.alpha(gameObject, 1, 1).setUseEstimatedTime(true);

        if (b_Dragable) {
            GetComponent<SpriteRenderer>().sprite = Unlock;
        }
        else {
            GetComponent<SpriteRenderer>().sprite = Lock;
        }
	}

    public void Setup(int Number, bool Lastpage, bool b_dragable) {
        Index = Number;
        b_Dragable = b_dragable;
    }

    public void ChangeSprite() {
        b_Dragable = true;
        GetComponent<SpriteRenderer>().sprite = Unlock;
    }

    public void Remove() {
        if (gameObject.activeInHierarchy) {
            LeanTween.cancel(gameObject);

            // Only draggable pages fall. The page is unparented first, so from then on
            // localPosition is in world space. Over 2 seconds it drops 10 units, while a ping-pong
            // tween of +2 on x, with a random period of 0.5 to 1 second, makes it sway.
            if (b_Dragable) {
                animator.enabled = true;
                animator.SetBool("OnDrag", true);
                B_remove = true;
                transform.parent = null;
                LeanTween.moveLocalY(gameObject, transform.localPosition.y - 10, 2).setUseEstimatedTime(true);

                float time = Random.Range(0.5f, 1.0f);

                LeanTween.moveLocalX(gameObject, transform.localPosition.x + 2, time).setLoopPingPong().setUseEstimatedTime(true);
            }

            // Every removal, draggable or not, fades alpha to 0 over 2 seconds and then destroys
            // the object. LeanTween.cancel above stops earlier tweens, such as the fade-in from
            // Start, from competing with this one.
            LeanTween.alpha(gameObject, 0, 2).setUseEstimatedTime(true).setOnComplete(DestroyObject);
        }
    }

    void DestroyObject() {
        Destroy(gameObject);
    }

    public void RemoveReset() {
        StartCoroutine(DelayRemoveReset());
    }

    /// <summary>
    /// The random delay of 0.1 to 1 second staggers the pages. The timed Destroy removes the object
    /// after 1 second, before the 2-second fade in Remove can finish, and it runs even when Remove
    /// does nothing because the object is inactive.
    /// </summary>
    IEnumerator DelayRemoveReset() {
        yield return new WaitForSeconds(Random.Range(0.1f, 1f));
        animator.SetBool("OnDrag", true);
        Remove();
        Destroy(this.gameObject, 1);
    }

    public void OnDrag() {
        // b_OnDrag makes the animator start only once per drag. OffDrag clears the flag, but only
        // when an animator exists.
        if (!b_OnDrag) {
            b_OnDrag = true;
            DelayOnDrag();
        }
    }

    void DelayOnDrag() {
        if (animator != null) { 
            animator.enabled = true;
            animator.SetBool("OnDrag", true);
        }
    }

    public void OffDrag() {
        if (animator != null) {
            b_OnDrag = false;
            animator.SetBool("OnDrag", false);
        }
    }

    public void MoveDown() {
        // A page that is being removed is not pulled down or up, so its fall tween is not replaced.
        if (!B_remove) {
            LeanTween.moveLocalY(gameObject, -0.3f, 0.5f);
        }
    }

    public void MoveUp() {
        if (!B_remove) {
            LeanTween.moveLocalY(gameObject, 0, 0.5f);
        }
    }

    void OnTriggerEnter(Collider other) {
        if (other.tag == "Player") {
            MoveDown();
        }
    }

    void OnTriggerExit(Collider other) {
        if (other.tag == "Player") {
            MoveUp();
        }
    }
}
