using UnityEngine;

/// <summary>
/// Arms the target's destroyAndFloatCan and lights its sparks on the first entry only.
/// </summary>
public class trigger_fall : MonoBehaviour
{
    public GameObject target;
    bool runned = false;
    void OnTriggerEnter(Collider other)
    {
        if (!runned)
        {
            target.GetComponent<destroyAndFloatCan>().start_next_round = true;
            target.transform.FindChild("Sparks").particleEmitter.emit = true;
        }
        // Set after the first entry, so later entries change nothing.
        runned = true;
    }
}
