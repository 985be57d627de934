/*
 * Kills the player on a trigger that can be armed and disarmed. It respawns on entry while armed,
 * or on arming while something is inside.
 */
using UnityEngine;

public class killTrigger : MonoBehaviour
{
    public bool kill;
    /// <summary>
    /// Set by any collider entering and cleared by any collider leaving, so it tracks the last
    /// event, not a count.
    /// </summary>
    public bool inside;
    playerMovement pm;

    void Start()
    {
        pm = GameObject.FindGameObjectWithTag("Player").GetComponent<playerMovement>();
    }

    public void setKill(bool value)
    {
        // Arming while inside kills at once, since no new enter event would follow.
        if (inside && value)
        {
            pm.Respawn();
            pm.Respawn();
        }
        kill = value;
    }


    void OnTriggerEnter(Collider other)
    {
        if (kill)
        {
            pm.Respawn();
            pm.Respawn();
        }
        inside = true;
    }

    void OnTriggerExit(Collider other)
    {
        inside = false;
    }
}
