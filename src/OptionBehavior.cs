/*
 * Holds a GameOption set on the component; gameOptionAction quits the application when it is Quit
 * and does nothing for any other value.
 */
using UnityEngine;

public class OptionBehavior : MonoBehaviour {
	
	public enum GameOption{Manual, NewGame, BodyParts, LegParts, AppearanceSettings, CommonSettings, Quit};
		
	public GameOption option;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void gameOptionAction(){
		switch(option){
		case GameOption.Manual : 
			break;
		
		case GameOption.NewGame : 
			break;
		
		case GameOption.BodyParts : 
			break;
		
		case GameOption.LegParts : 
			break;
		
		case GameOption.AppearanceSettings : 
			break;
		
		case GameOption.CommonSettings : 
			break;
		
		case GameOption.Quit : 
			Application.Quit();
			break;
		}
	}
}
