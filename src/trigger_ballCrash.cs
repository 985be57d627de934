/*
 * Lets startRollingAni run its sequence when any collider enters.
 */
using UnityEngine;

public class trigger_ballCrash : MonoBehaviour
{
    public GameObject target;
    void OnTriggerEnter(Collider other)
    {
        target.GetComponent<startRollingAni>().start_next_round = true;
    }
}
