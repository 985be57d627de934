/*
 * Turns this page about its y axis with iTween. skimForward nudges it 2 degrees, then tweens it to
 * 181 degrees over one second after delay_time. skimBackward mirrors that back to 0, and test
 * tweens it to 360.
 */
using UnityEngine;

public class PageBehaviour : MonoBehaviour {
	
	public float delay_time;
	
	public bool running;
	
	
	
	// Use this for initialization
	void Start () {
	
		
		
		
	}
	
	// Update is called once per frame
	void Update () {
			
	
		
	}
	public void skimForward()
	{
	
			gameObject.transform.Rotate(new Vector3(0,2f,0));
			iTween.RotateTo(gameObject, iTween.Hash("y", 181f, "time", 1f, "delay", delay_time, "onupdate", "myUpdateFunction", "looptype", iTween.LoopType.none));
			
			
	}
	
	public void skimBackward()
	{
			gameObject.transform.Rotate(new Vector3(0,-2f,0));
			iTween.RotateTo(gameObject, iTween.Hash("y", 0f, "time", 1f, "delay", delay_time, "onupdate", "myUpdateFunction", "looptype", iTween.LoopType.none));
			
			
	}
	
	public void jumpToPage(int currentPage, int toPage)
	{
	}
	
	public void test()
	{
		Debug.Log ("I Rotate");
		iTween.RotateTo(gameObject, iTween.Hash("y", 360f, "time", 1f, "delay", delay_time, "onupdate", "myUpdateFunction", "looptype", iTween.LoopType.none));
	}
}
