/*
 * Breaks the player into flat planes when crushed, then resets after 3.1 s. flatten collects
 * whichever of four named child planes exist and stores each one's local position, rotation and
 * parent. It detaches them, lays them flat at y_value and tweens them along x or z. restartLevel
 * restores the planes only while lives exceeds 1, then calls Respawn and reopens flatten.
 */
using UnityEngine;
using System.Collections;

public class flatDeath : MonoBehaviour {
    /// <summary>
    /// Guard that makes repeated crush calls during one death return early until restartLevel
    /// finishes.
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
	void Awake () {
        playerMove = gameObject.GetComponent<playerMovement>();
        // Overwrites any inspector value with the object named "Main Camera".
        camera = GameObject.Find("Main Camera");
	}
    public void flatten(float y_value,float distance,float time,char axis) {
        if (runned)
            return;
        if(!GetComponent<components>().drop)
        {
            Debug.Log("RUNRUNRUN");
            GetComponent<components>().drop = true;
        }
        
        audio.Play();
        // The lists are rebuilt on each death. Their index i lines up with planes, so restartLevel
        // can restore each plane from its own entries.
        planes = new ArrayList();
        orginalPositions = new ArrayList();
        orginalRotations = new ArrayList();
        originalTransforms = new ArrayList();

        runned = true;
        Transform playerPlane = this.transform.Find("PlayerPlane");
        Transform cordsPlane = this.transform.Find("Cords");
        Transform legsPlane = this.transform.Find("Legs/LegPlane");
        Transform torsoPlane = this.transform.Find("Torso/TorsoPlane");
        transform.Find("Glow").light.enabled = false;

        camera.transform.GetComponent<cameraMovement_2>().stopMoving = true;
        // Missing children are skipped, so there may be fewer than four planes, but the three
        // lists stay aligned.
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
        foreach (Transform plane in planes)
        {
            orginalPositions.Add(plane.localPosition);
            orginalRotations.Add(plane.localRotation);
            originalTransforms.Add(plane.transform.parent);
        }
        

        foreach (Transform plane  in planes)
        {
            // Detaching puts the plane in world space, so the player's transform no longer moves
            // it.
            plane.parent = null;
            plane.Rotate(new Vector3(90, 0, 0));
            // A plane at x 5 with y_value 0.1 lands somewhere in x 4.75–5.25 at y 0.1.
            plane.position = new Vector3(plane.transform.position.x + Random.Range(-0.25f, 0.25f), y_value, plane.transform.position.z + Random.Range(-0.25f, 0.25f));
            // The target is the player's x plus distance, shared by every plane. Player x 10 with
            // distance 3 sends all planes to x 13 over time seconds. Any axis other than 'x' or
            // 'z' leaves the planes flat and still.
            if (axis == 'x')
                iTween.MoveTo(plane.gameObject, iTween.Hash("x", gameObject.transform.position.x + distance,"name", "tween_x", "time", time,
                    "delay", 0.0f,
                    "onupdate", "myUpdateFunction",
                    "looptype", iTween.LoopType.none,
                    "easetype", "linear"));
            else if (axis == 'z')
                iTween.MoveTo(plane.gameObject, iTween.Hash("z", gameObject.transform.position.z + distance, "name", "tween_z", "time", time,
                    "delay", 0.0f,
                    "onupdate", "myUpdateFunction",
                    "looptype", iTween.LoopType.none,
                    "easetype", "linear"));

        }
        StartCoroutine(restartLevel(3.1f));
    }

    IEnumerator restartLevel(float waitTime) {
        yield return new WaitForSeconds(waitTime);
        // When lives is 1 or less, the planes stay detached and only Respawn runs.
        if (playerMove.lives > 1)
        {
            int i = 0;
            foreach (Transform plane in planes) {
                Debug.Log("parent->" + originalTransforms[i]);
                // The parent is restored first, so the local position and rotation below are
                // measured against the original parent.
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
            }
            transform.Find("Glow").light.enabled = true;
            camera.transform.GetComponent<cameraMovement_2>().stopMoving = false;
        }
        playerMove.Respawn();
        playerMove.Respawn();

        // Cleared last so the next crush can start a new flatten.
        runned = false;
    }
}
