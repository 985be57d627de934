/*
 * Turns one page per horizontal input using iTween, and can flip several pages toward a target.
 * The pause flag blocks a new turn until waitASec clears it. The flipPause flag blocks arrow input
 * during multi-page flips and for the first 3 seconds.
 */
using UnityEngine;
using System.Collections;

public class pageTest : MonoBehaviour {
    private float delay_time;

    public int pageCount = 3;
    public int currentPage;
    private bool pause = false;
    private int flipTarget;
    private bool flipping = false;

    public bool flipPause = false;
    private float turnTime = 1f;

    private string ease_type = "easeInOutCubic";

    void Start () {
        StartCoroutine(waitFlipPause());
	}
	
	// Update is called once per frame
	void Update () {
        
        // Pages run from 0 to pageCount inclusive. Setting pause first stops later frames from
        // starting another turn while the axis stays held.
        if (Input.GetAxis("Horizontal") > 0 && currentPage < pageCount && pause == false && flipPause == false) {
            pause = true;
            turnFrw();
            currentPage++;

            StartCoroutine(waitASec());
        }

        if (Input.GetAxis("Horizontal") < 0 && currentPage > 0 && pause == false && flipPause == false) {
            pause = true;

            turnBwrd();
            currentPage--;
            StartCoroutine(waitASec());
        }

    }

    public void turnFrw() {
        // This reads the y component of the quaternion, so 0 means the page is unrotated about y.
        // An unrotated page at negative z slides +2 on z; at z 0 or more it rotates to 179
        // degrees. A rotated page slides −2 on z.
        if (gameObject.transform.rotation.y == 0)
            if (gameObject.transform.position.z < 0)
                iTween.MoveTo(gameObject, iTween.Hash("z", gameObject.transform.position.z + 2f, "time", turnTime, "delay", delay_time, "onupdate", "myUpdateFunction", "looptype", iTween.LoopType.none, "easetype", ease_type));
            else
                iTween.RotateTo(gameObject, iTween.Hash("y", 179f, "time", turnTime, "delay", delay_time, "onupdate", "myUpdateFunction", "looptype", iTween.LoopType.none, "easetype", ease_type));
        else
            iTween.MoveTo(gameObject, iTween.Hash("z", gameObject.transform.position.z - 2f, "time", turnTime, "delay", delay_time, "onupdate", "myUpdateFunction", "looptype", iTween.LoopType.none, "easetype", ease_type));
    }

    public void turnBwrd() 
    {
        // Mirrors turnFrw: a rotated page at exactly z 0 rotates back to 0, a rotated page
        // elsewhere slides +2, and an unrotated page slides −2.
        if (gameObject.transform.rotation.y > 0)
            if (gameObject.transform.position.z == 0)
                iTween.RotateTo(gameObject, iTween.Hash("y", 0f, "time", turnTime, "delay", delay_time, "onupdate", "myUpdateFunction", "looptype", iTween.LoopType.none, "easetype", ease_type));
            else
                iTween.MoveTo(gameObject, iTween.Hash("z", gameObject.transform.position.z + 2f, "time", turnTime, "delay", delay_time, "onupdate", "myUpdateFunction", "looptype", iTween.LoopType.none, "easetype", ease_type));
        else
            iTween.MoveTo(gameObject, iTween.Hash("z", gameObject.transform.position.z - 2f, "time", turnTime, "delay", delay_time, "onupdate", "myUpdateFunction", "looptype", iTween.LoopType.none, "easetype", ease_type));
    }

    public void goToPage(int target_page) {
        // Targets outside 0 to pageCount are ignored here; startFlipping does no such check.
        if (target_page < 0 || target_page > pageCount) return;

        StartCoroutine(flipTrough(target_page));
    }

    IEnumerator waitASec() {
        // Waiting 10 percent longer than turnTime lets the tween finish first; with turnTime 1
        // this is 1.1 seconds.
        yield return new WaitForSeconds(turnTime * 1.1f);
        pause = false;
    }

    public void startFlipping(int targetpage) {
        StartCoroutine(flipTrough(targetpage));
    }

    /// <summary>
    /// Steps one page every 0.32s with 0.2s turns; flipPause locks arrow input until 1s after the
    /// last step. A flip already running takes a new target instead of flipping against it.
    /// </summary>
    IEnumerator flipTrough(int target_page) {
        flipTarget = target_page;
        if (flipping) yield break;
        flipping = true;
        flipPause = true;
        float org_turnTime = turnTime;
        turnTime = 0.2f;
        // Each pass moves one page toward the target, so going from page 0 to 3 takes three steps,
        // about 0.96 seconds before the one-second hold.
        while (flipTarget != currentPage) {
            if (flipTarget > currentPage) {
                Debug.Log("käänty");
                turnFrw();
                currentPage++;
            }
            if (flipTarget < currentPage) {
                turnBwrd();
                currentPage--;
            }

            yield return new WaitForSeconds(0.32f);
        }

        yield return new WaitForSeconds(1);
        turnTime = org_turnTime;
        flipPause = false;
        flipping = false;
        // Picks up a target that changed during the final hold by starting a new flip.
        if (flipTarget != currentPage) startFlipping(flipTarget);
    }

    IEnumerator waitFlipPause() {
        // Releases input 3 seconds after Start if flipPause was set true in the inspector.
        yield return new WaitForSeconds(3);
        flipPause = false;
    }

    
}
