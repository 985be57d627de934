using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PauseMenuBehaviour : MonoBehaviour {
	
	//states that determine the behavior of game during pauseState
	private enum InGameState {InGame, Paused, Settings, QuitConfirmation, ShowLevelName};
	
	//current state
	private InGameState currentState;
	
	//screen setup
	private float screenWidth;
	private float screenHeight;
	
	//lives setup
	public GUISkin pauseMenuSkin;
	
	public Texture lifePicture;

	private string LIFE_LABEL = string.Empty;
	
	//static labels
	private static string PAUSE_LABEL = "Paused";
	private static string RESUME_LABEL = "Unpause";
	private static string SETTINGS_LABEL = "Controls";
	private static string QUIT_LABEL = "Quit";
	private static string QUIT_CONFIRMATION_LABEL = "Quit to Main menu?";
	private static string YES_LABEL = "Quit";
	private static string CANCEL_LABEL = "Cancel";
	private static string LEVEL_LABEL = string.Empty;
	private static string BACK_LABEL = "Back";
	
	//array of ingame options
	private string[] GAME_OPTIONS = {PAUSE_LABEL, RESUME_LABEL, SETTINGS_LABEL, QUIT_LABEL};
	
	//substitute for <br> seems difficult to do
	private float lineSpace = 35;
	
	//ui element positions
	private Rect[] gameOptionsPositions;
	private Rect yesButtonPosition;
	private Rect cancelButtonPosition;
	private Rect backButtonPosition;
	
	private Rect lifeNamePosition;
	private Rect lifePicturePosition;
	
	private Rect levelNamePosition;
	
	//gameobject
	private GameObject player;
	private CharacterController characterCont;
	
	private playerMovement playerMove;
	
	private GameObject mainCamera;
	
	
	
	void Start () {
		initialize();
		StartCoroutine(WaitForSecond());
	}
	//showing the levelname when loaded, but letting loading take some time first
	IEnumerator WaitForSecond(){
	    // initialize has already set InGame. This overrides it for one second so only the level
	    // name draws, then the lives display returns unless Pause left that state meanwhile.
	    currentState = InGameState.ShowLevelName;
		yield return new WaitForSeconds(1);
		if(currentState == InGameState.ShowLevelName)
			currentState = InGameState.InGame;

	}
	//initializes the pause menu
	void initialize()
	{	
		//gameobject init
		player = GameObject.Find("Player");
		characterCont = player.GetComponent<CharacterController>();
		
		playerMove = player.GetComponent<playerMovement>();
		
		mainCamera = GameObject.Find("Main Camera");
		
		//initiate instate
		currentState = InGameState.InGame;
		//current screen
		screenWidth = Screen.width;
		screenHeight = Screen.height;
		
		//game option init
		gameOptionsPositions = new Rect[GAME_OPTIONS.Length];
		
		for(int i = 0; i < GAME_OPTIONS.Length; i++){
			
			// Rows sit at 120, 155, 190 and 225, and index 0 is the title. Yes and Cancel share
			// row 1, splitting the 200-wide column, and Back sits level with row 2.
			gameOptionsPositions[i] = new Rect(screenWidth/2 - 100,120 + i * lineSpace, 200, 30);
	
		}
		
		yesButtonPosition = new Rect (screenWidth/2 - 100, 120 + lineSpace, 100, 30);	
		cancelButtonPosition = new Rect(screenWidth/2, 120 + lineSpace, 100, 30);
		backButtonPosition = new Rect(screenWidth/2 + 45, 190, 80, 30);
		
		// Measured from the right edge so the lives label and picture stay in the corner.
		// Positions are fixed at start.
		lifeNamePosition = new Rect(screenWidth - 130, 50, 40, 30);
		
		lifePicturePosition = new Rect(screenWidth - 90, 50, 40, 40);
		
		// Uses the build index, so the first scene in the build reads Level 0.
		LEVEL_LABEL = "Level " + Application.loadedLevel;
		
		levelNamePosition = new Rect(Screen.width/2 - 100, Screen.height/2, 200, 30);
	}
	
	//the update checking keypresses
	void Update () 
	{
		if(playerMove.lives % 1 == 0){
			LIFE_LABEL = playerMove.lives + "x ";
		}else{
			LIFE_LABEL = playerMove.lives + 0.5f + "x ";
		}
		
		// changeState pauses from InGame or the level name and sends any other state to InGame,
		// so Pause also resumes from Settings or QuitConfirmation. settingsPage then hides the
		// controls page.
		if(Input.GetButtonDown("Pause")){
			changeState();
			settingsPage();
		}
		
		if(Input.GetKeyDown("c")){
			if(currentState == InGameState.Paused){
				currentState = InGameState.Settings;
				settingsPage();
			}	
			else if(currentState == InGameState.Settings){
				currentState = InGameState.Paused;
				settingsPage();
			}
		}
		
		if(Input.GetKeyDown("b") && (currentState == InGameState.Settings || currentState == InGameState.QuitConfirmation)){
			currentState = InGameState.Paused;
			settingsPage();
		}
		
		// q leaves to scene 0 only from the main pause screen.
		if(Input.GetKeyDown("q") && currentState == InGameState.Paused) 
		{
			Application.LoadLevel(0);
		}
		
	}

	//changes state between ingame and pause
	void changeState()
	{
		// Movement stops by disabling the CharacterController. Time scale is left untouched.
		if(currentState == InGameState.InGame || currentState == InGameState.ShowLevelName)
		{
			currentState = InGameState.Paused;
			characterCont.enabled = false;
		}
		else if (currentState != InGameState.InGame)
		{
			currentState = InGameState.InGame;
			characterCont.enabled = true;
		}
	}
	
	//settingspage
	void settingsPage()
	{
		// Needs a child named page under Main Camera, and it is shown only in Settings.
		if(currentState == InGameState.Settings)
			mainCamera.transform.FindChild("page").gameObject.SetActive(true);
		else 
			mainCamera.transform.FindChild("page").gameObject.SetActive(false);
	}
	void OnGUI(){
		GUI.skin = pauseMenuSkin;
		
		
		switch (currentState){
		case InGameState.InGame:
			GUI.Label(lifeNamePosition, LIFE_LABEL);
			GUI.DrawTexture(lifePicturePosition, lifePicture);
			break;
			
		case InGameState.Paused:
			//pause menu
			//first is larger as it is a title
			GUI.Label(gameOptionsPositions[0], GAME_OPTIONS[0]);
			
			//button initiation for the actually funtionality
			for(int i = 1; i < GAME_OPTIONS.Length; i++) 
			{
				// Button index i goes to pauseMenuClickEvent, so the order of GAME_OPTIONS must
				// match its cases.
				if(GUI.Button(gameOptionsPositions[i], GAME_OPTIONS[i]))
				{
					pauseMenuClickEvent(i);		
				}
			}
			break;
			
		case InGameState.Settings:
			if(GUI.Button(backButtonPosition, BACK_LABEL))
			{
				currentState = InGameState.Paused;
				settingsPage();
			}
			break;
			
		case InGameState.QuitConfirmation:
			//for either input popup
			GUI.Label(gameOptionsPositions[0], QUIT_CONFIRMATION_LABEL);
			//button initiation for both inputs
			if(GUI.Button(yesButtonPosition, YES_LABEL))
			{
				Application.LoadLevel(0);
			}
			if(GUI.Button(cancelButtonPosition, CANCEL_LABEL))
			{
				currentState = InGameState.Paused;
			}
			break;
			
		case InGameState.ShowLevelName:
			GUI.Label(levelNamePosition, LEVEL_LABEL);
			break;
		}
	}
	void pauseMenuClickEvent(int clickedButton)
	{
		switch(clickedButton){
		case 1:
			//Resume Game
			changeState();
			playerMove.paused = false;
			break;
		case 2:
			//Settings
			currentState = InGameState.Settings;
			settingsPage();
			break;
		case 3:
			currentState = InGameState.QuitConfirmation;
			break;
		default:
			Debug.Log("I wonder what you might have clicked");
			break;
			
		}
	}
}
