/*
 * Collects the names page0 to page2, then each frame turns the child named page under the object
 * named page0 about its up axis.
 */
using UnityEngine;
using System.Collections;

public class MainMenu : MonoBehaviour {

	
	ArrayList manualPages = new ArrayList();
	int numberOfPages = 3;
	bool isTurning = true;
	
	string currentPage = "page0";
	// Use this for initialization
	void Start () {
		for(int i = 0; i < numberOfPages; i++){
			manualPages.Add("page" + i);
			Debug.Log("ok");
			
		}
	}
	
	// Update is called once per frame
	void Update () {
	
		if(Input.anyKey){
			isTurning = true;
		}
		if(isTurning){
			turnAnimation();
		}
	
	}
	void changePage(){
	
		
	}
	
	void turnAnimation(){
		GameObject test = GameObject.Find(currentPage);
		// Scaling by Time.deltaTime makes the turn 30 degrees per second, whatever the frame rate.
		test.transform.Find("page").Rotate(Vector3.up*30*Time.deltaTime);
		Debug.Log("rotating");
		
	}

}
