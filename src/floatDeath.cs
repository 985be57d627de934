/*
 * Scatters the player's planes with random drift and spin when killed, then resets after 3 s.
 * floatKill collects whichever of five named child planes exist and stores their local position,
 * rotation and parent. It detaches them and starts 4 s move and rotate tweens. restartLevel stops
 * those tweens, restores the planes, sets each plane's scale to 0.1, calls Respawn and reopens
 * floatKill.
 */
using UnityEngine;
using System.Collections;

public class floatDeath : MonoBehaviour
{
    /// <summary>
    /// Guard that keeps a second floatKill from starting while one death is still pending.
    /// </summary>
    bool runned = false;
    playerMovement playerMove;
    ArrayList orginalPositions;
    ArrayList orginalRotations;
    ArrayList originalTransforms;
    Vector3 cameraPosition;
    public GameObject player;
    public GameObject camera;
    ArrayList planes = new ArrayList();
    // Use this for initialization
    void Awake()
    {
        playerMove = gameObject.GetComponent<playerMovement>();
        // Overwrites any inspector value with the object named "Main Camera".
        camera = GameObject.Find("Main Camera");
    }
    public void floatKill(float y_value)
    {
        if (runned)
            return;

        runned = true;
        GetComponent<components>().drop = true;
        audio.Play();
        // Fresh lists on each death keep their index i aligned with planes for restartLevel.
        planes = new ArrayList();
        orginalPositions = new ArrayList();
        orginalRotations = new ArrayList();
        originalTransforms = new ArrayList();

        Transform playerPlane = this.transform.Find("PlayerPlane");
        Transform cordsPlane = this.transform.Find("Cords");
        Transform legsPlane = this.transform.Find("Legs/LegPlane");
        Transform torsoPlane = this.transform.Find("Torso/TorsoPlane");
        Transform drillPalne = this.transform.Find("Torso/Drill/DrillPlane");
        transform.Find("Glow").light.enabled = false;

        camera.transform.GetComponent<cameraMovement_2>().stopMoving = true;
        // Missing children are skipped, so the list can hold anywhere from zero to five planes.
        if (playerPlane != null)
        {
            planes.Add(playerPlane);
        }
        if (cordsPlane != null)
        {
            planes.Add(cordsPlane);
        }
        if (legsPlane != null)
        {
            planes.Add(legsPlane);
        }
        if (torsoPlane != null)
        {
            planes.Add(torsoPlane);
        }
        if (drillPalne != null)
        {
            planes.Add(drillPalne);
        }
        foreach (Transform plane in planes)
        {
            orginalPositions.Add(plane.localPosition);
            orginalRotations.Add(plane.localRotation);
            originalTransforms.Add(plane.transform.parent);
        }


        foreach (Transform plane in planes)
        {
            // Detaching frees each plane to move in world space, independent of the player.
            plane.parent = null;
            // Each plane gets its own random target offset from its current world position.
            Vector3 pos_target = new Vector3(plane.transform.position.x + Random.Range(-2f, 2f), plane.transform.position.y + Random.Range(-1f, -2f), plane.transform.position.z + Random.Range(2f, -2f));
            Vector3 rot_target = new Vector3(plane.transform.rotation.x + Random.Range(-500f,500f), plane.transform.rotation.y + Random.Range(-300f, 300f), plane.transform.rotation.z + Random.Range(-300f, 200f));
             // The tweens are named so restartLevel can stop them as a group.
             iTween.MoveTo(plane.gameObject, iTween.Hash("position", pos_target, "name", "move_tween", "time", 4.0f,
                    "delay", 0.0f,
                    "onupdate", "myUpdateFunction",
                    "looptype", iTween.LoopType.none,
                    "easetype", "linear"));
             iTween.RotateTo(plane.gameObject, iTween.Hash("rotation", rot_target, "name", "rotate_tween", "time", 4.0f,
                    "delay", 0.0f,
                    "onupdate", "myUpdateFunction",
                    "looptype", iTween.LoopType.none,
                    "easetype", "linear"));

           
        }
        // The wait is shorter than the 4 s tweens, so the planes are still moving when the reset
        // begins.
        StartCoroutine(restartLevel(3.0f));
    }
    IEnumerator restartLevel(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        // Stopping the tweens first keeps them from pulling the planes away again after they are
        // put back.
        iTween.StopByName("move_tween");
        iTween.StopByName("rotate_tween");
        int i = 0;
        foreach (Transform plane in planes)
        {
            Debug.Log("parent->" + originalTransforms[i]);
            // The parent is restored before the local position and rotation so both apply relative
            // to the original parent.
            plane.parent = (Transform)originalTransforms[i++];
        }
        i = 0;
        foreach (Transform plane in planes)
        {
            plane.localPosition = (Vector3)orginalPositions[i++];
        }
        i = 0;
        foreach (Transform plane in planes)
        {
            plane.localRotation = (Quaternion)orginalRotations[i++];
            // Every restored plane gets scale 0.1, whatever scale it had before.
            plane.localScale = new Vector3(0.1f, 0.1f, 0.1f);
        }
        transform.Find("Glow").light.enabled = true;
        camera.transform.GetComponent<cameraMovement_2>().stopMoving = false;
        playerMove.Respawn();
        playerMove.Respawn();
        // Cleared last so a later trigger can start another death.
        runned = false;
    }
}
