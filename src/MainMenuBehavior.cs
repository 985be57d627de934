/*
 * Switches scenes from the number keys, and keeps a wrapping page index. The Do coroutine uses
 * that index to find the page object, turn it forward through its PageBehaviour, and then advance
 * to the next page.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MainMenuBehavior : MonoBehaviour {

	public float delay_time;

	public bool running;

	private int currentPage;
	private int previousPage;
	private int nextPage;

	private int numberOfPages = 2;

	
	ArrayList manualPages = new ArrayList();
	// Use this for initialization
	void Start () {
		
	}
	
	
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown("1")){
			Application.LoadLevel(1);
		}
		if(Input.GetKeyDown("2")){
			Application.LoadLevel(2);
		}
		if(Input.GetKeyDown("3")){
			Application.LoadLevel(3);
		}
		if(Input.GetKeyDown("4")){
			Application.LoadLevel(4);
		}
		if(Input.GetKeyDown("0")){
			Application.LoadLevel(0);
		}
		if(Input.GetKey("escape")){
			Application.Quit();
		}
	}
	/// <summary>
	/// Keeps currentPage within 0 to numberOfPages-1 by wrapping: with 2 pages, forward from 1
	/// gives 0 and backward from 0 gives 1.
	/// </summary>
	void activatePage(bool isSkimmingForward){
		if(isSkimmingForward){
			if(currentPage < numberOfPages-1){
				currentPage++;
			}else {
			
				currentPage = 0;
			}
		}else{
			
			if(currentPage <= 0){
				currentPage = numberOfPages-1;
			}else{
				currentPage--;
			}
		}
	}




	
	IEnumerator Do(){
	
		Debug.Log (currentPage);
		// Page objects must be named page0, page1 and so on, each with a child named page that
		// carries a PageBehaviour.
		GameObject page = GameObject.Find("page"+currentPage);
		page.transform.position = page.transform.localPosition + new Vector3(0,0,0.2f);

		page.transform.FindChild("page").GetComponent<PageBehaviour>().skimForward();
		activatePage(true);
		yield return new WaitForSeconds(1);
	}

}
