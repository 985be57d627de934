/*
 * Starts floatDeath on pl whenever any collider enters this trigger. While a death is pending,
 * floatKill's runned guard ignores repeat entries.
 */
using UnityEngine;

public class floatKiller : MonoBehaviour {

    public GameObject pl;

    private floatDeath fd;
    public float y_value;
    public float distance;
    public float time;

    public int axis;
    char ch;
    bool running;
    bool can = true;
    
	// Use this for initialization
	void Start () {
        fd = pl.transform.GetComponent<floatDeath>();
	}
    void OnTriggerEnter(Collider other)
    {
        fd.floatKill(y_value);
    }
	
}
