/*
 * Turns the lava particle emitter on or off. In Start, pe is replaced with the first
 * ParticleEmitter on this object or its children.
 */
using UnityEngine;

public class lavaControl : MonoBehaviour
{

    public ParticleEmitter pe;
    // Use this for initialization
    void Start()
    {
        pe = gameObject.transform.GetComponentInChildren<ParticleEmitter>();
    }

    void stopLavaFlow()
    {
        pe.emit = false;
    }
    void startLavaFlow()
    {
        pe.emit = true;
    }
}
