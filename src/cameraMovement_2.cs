using UnityEngine;

public class cameraMovement_2 : MonoBehaviour {
	GameObject player;
	playerMovement playerMove;
	Transform playerTransform;
	
	public float etaisyys = -3;//Maksimietaisyys playeriin
	public float korkeus;//Playerin huippukohtaan verrattuna eron pitisi olla noin 2
	public float ylaraja = 2;
	
	public float korjausNopeus;

	public float korjausMarginaali = 1;
	public float virhemarginaali = 0.1f;
	public bool correctY;
	private float erotus;
	public bool correcting;
	public bool stopMoving;

	private CharacterController characterCont;

	// Use this for initialization
	void Start () {
		player = GameObject.Find("Player");
		playerTransform = player.transform;
		playerMove = player.GetComponent<playerMovement>();
		characterCont = player.GetComponent<CharacterController>();

		// Starts korkeus above the player and etaisyys along z, so a negative value places it
		// behind.
		transform.position = new Vector3(playerTransform.position.x, playerTransform.position.y+korkeus, playerTransform.position.z+etaisyys);

	}

	public void checkCameraPosition(){
		if(stopMoving) return;

		// X snaps to the player on every call; only Y is limited.
		transform.Translate(playerTransform.position.x-transform.position.x,0,0); //Correct camera X position - Move camera x axis same as player x axis

		// erotus is not recomputed here, so it keeps the value from the last else pass.
		if(playerMove.moveVector.y == -1 && erotus > korjausMarginaali){
			// Eases toward the target height by a fraction per frame, scaled by korjausNopeus.
			transform.Translate (0, ((playerTransform.position.y+korkeus-transform.position.y)*korjausNopeus)*Time.deltaTime,0);//Correct camera y position -

		}else{
			// Example: player y 5, korkeus 2, camera y 4 gives erotus 3; with ylaraja 2 the camera
			// rises 1.
			erotus = playerTransform.position.y-transform.position.y+korkeus;

			if( erotus > ylaraja ){
			transform.Translate(0,erotus-ylaraja,0);//Correct camera Y position -
				
			}else if(erotus < 0){
				transform.position = new Vector3(playerTransform.position.x, playerTransform.position.y+korkeus, transform.position.z);
			}
		}
	}

	//Palauttaa kameran pelaajan viereen Mikäli jostain kaukaa ohjelma ei jaksa palauttaa kameraa sinne
	public void resetCamera(){
		transform.position = new Vector3(playerTransform.position.x,playerTransform.position.y+korkeus,playerTransform.position.z+etaisyys);
	}
	
}
