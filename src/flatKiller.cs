/*
 * Crushes the player when something enters this trigger by calling flatDeath.flatten after a 0.1 s
 * delay.
 */
using UnityEngine;
using System.Collections;

public class flatKiller : MonoBehaviour {

    public GameObject pl;

    private flatDeath fd;
    public float y_value;
    public float distance;
    public float time;

    public int axis;
    char ch;
    bool running;
    bool can = true;
    
	// Use this for initialization
	void Start () {
        fd = pl.transform.GetComponent<flatDeath>();

        // Only 0 and 1 set ch. Any other value leaves ch as '\0', so flatten flattens the planes
        // but tweens none.
        if (axis == 0)
            ch = 'x';

        if (axis == 1)
            ch = 'z';
	}
    void OnTriggerEnter(Collider other)
    {
        // While a death runs, PlayerPlane is detached, so Find returns null and no second kill is
        // queued.
        if (pl.transform.FindChild("PlayerPlane") != null)
        {
            StartCoroutine(delayKill(time));
        }
    }
    IEnumerator delayKill(float time)
    {
        yield return new WaitForSeconds(0.1f);
        fd.flatten(y_value, distance, time, ch);
    
    }
	
}
