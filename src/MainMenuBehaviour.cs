/*
 * Runs a book-style main menu as a state machine. Update moves between Intro, MainMenu and the
 * other states on key presses. OnGUI draws the texture for the current state and, in MainMenu, the
 * option buttons, whose clicks go to mainMenuClickEvent. All GUI is laid out in 800 by 600
 * coordinates and stretched to the real screen through a matrix built once in Start, so Start must
 * run adaptToScreenSize and initializeUIElementPositions before the first OnGUI.
 */
using UnityEngine;

public class MainMenuBehaviour : MonoBehaviour {
	
	//menu states
	public enum MenuState {Intro, MainMenu, Manual, NewGame, HatCollection, Options, Outro};
	
	//public variables
	public GUISkin mainMenuSkin;
	
	public Texture2D frontCover;
	
	public Texture2D contents;
	
	public Texture2D spreadWithLines;
	
	public Texture2D backCover;
	
	public Texture2D hats;
	
	//private variables
	private Rect backgroundPosition;
	private Rect[] gameOptionsPositions;
	private float lineSpace = 27;
	
	//menu states
	private MenuState currentMenuState;
	
	//setup for screen
	private float screenWidth;
	private float screenHeight;
	private float nativeWidth = 800;
	private float nativeHeight = 600;
	private float relativeX;
	private float relativeY;
	
	private Vector3 startingVector;
	private Quaternion identity;
	private Vector3 relativeVector;
	
	private Matrix4x4 matrix;
		
			
	
	//static labels
	private static string TABLE_OF_CONTENTS = "Table of Contents";
	private static string MANUAL_LABEL = "How to Use This Manual";
	private static string RESUME_GAME_LABEL = "Resume";
	private static string NEW_GAME_LABEL = "New Game";
	private static string OPTIONS_LABEL = "Options";
	private static string HAT_COLLECTION_LABEL = "Hat Collection";
	private static string QUIT_GAME_LABEL = "Quit";
	
	/// <summary>
	/// Must equal the length of gameOptionLabels, since initializeUIElementPositions and OnGUI both
	/// index up to this count.
	/// </summary>
	private static int NUMBER_OF_GAMEOPTIONS = 7;
	
	/// <summary>
	/// Order matters: index 0 is the heading drawn as a label, and indexes 1 to 6 are the button
	/// numbers that mainMenuClickEvent switches on.
	/// </summary>
	private static string[] gameOptionLabels = {TABLE_OF_CONTENTS, MANUAL_LABEL, RESUME_GAME_LABEL, NEW_GAME_LABEL, HAT_COLLECTION_LABEL, OPTIONS_LABEL, QUIT_GAME_LABEL};
	
	// Use this for initialization
	void Start () {
		//initial state
		currentMenuState = MenuState.Intro;
		
		//account for different screen sizes
		adaptToScreenSize();
		
		//initialize ui element positions
		initializeUIElementPositions();
		
	}
	
	void adaptToScreenSize()
	{
		screenWidth = Screen.width;
		screenHeight = Screen.height;
		
		// Scale factors against the 800 by 600 layout; a 1024 by 768 screen gives 1.28 on both
		// axes.
		relativeX = screenWidth/nativeWidth;
		relativeY = screenHeight/nativeHeight;
		
		
		startingVector = new Vector3(0,0,0);
		relativeVector = new Vector3(relativeX, relativeY, 1);
		identity = Quaternion.identity;
		
		matrix = Matrix4x4.TRS(startingVector, identity, relativeVector);
	}
	
	void initializeUIElementPositions()
	{
		backgroundPosition = new Rect(130, 30, 540, 540);
		
		gameOptionsPositions = new Rect[NUMBER_OF_GAMEOPTIONS];
		
		for(int i = 0; i < NUMBER_OF_GAMEOPTIONS; i++){
			
			// Rows start at y 120 and step by lineSpace, so the last of seven sits at 120 + 6 * 27
			// = 282; each is 30 tall, so neighbours overlap by 3.
			gameOptionsPositions[i] = new Rect(450, 120 + i * lineSpace, 200, 30);

		}
	}
	
	// Update is called once per frame
	void Update () {
		// Escape pressed in Intro first moves to MainMenu here, then the Escape check below sees
		// MainMenu and returns to Intro, so the state stays Intro.
		if(currentMenuState.Equals(MenuState.Intro) && Input.anyKeyDown)
			currentMenuState = MenuState.MainMenu;
		if(Input.GetKeyDown(KeyCode.Escape)) {
			if(currentMenuState.Equals(MenuState.MainMenu))
				currentMenuState = MenuState.Intro;
			else if (currentMenuState.Equals(MenuState.Intro))
				Debug.Log ("Supposed to quit the application");
			else
				currentMenuState = MenuState.MainMenu;
		}

		}
	
	void OnGUI(){
		//starting up the menu gui behavior
		GUI.skin = mainMenuSkin;
		GUI.matrix = matrix;
		
		switch (currentMenuState){
		case MenuState.Intro:
			//intro
			GUI.DrawTexture(backgroundPosition, frontCover);
			break;
		
		case MenuState.MainMenu:
			//mainmenu
			GUI.DrawTexture(backgroundPosition, contents);
			
			//first label is for heading
			GUI.Label(gameOptionsPositions[0], gameOptionLabels[0]);
			
			// GUI.Button returns true on the event where it is clicked, passing its label index to
			// mainMenuClickEvent.
			for(int i = 1; i<NUMBER_OF_GAMEOPTIONS; i++){
				if(GUI.Button(gameOptionsPositions[i], gameOptionLabels[i])) {
					Debug.Log(i);
					mainMenuClickEvent(i);
				}
			}
			break;
			
		case MenuState.Manual:
			//manual
			GUI.DrawTexture(backgroundPosition, spreadWithLines);
			break;
		
		case MenuState.NewGame:
			//newgame
			GUI.DrawTexture(backgroundPosition, spreadWithLines);
			break;
		
		case MenuState.HatCollection:
			//hatcollection
			GUI.DrawTexture(backgroundPosition, spreadWithLines);
			GUI.BeginGroup(new Rect(0, 0, 256, 256));
			// The group clips at 256 units from the top left, and the 128-unit texture is offset
			// by -96 and -32, so only its rightmost 32 by lowest 96 units show.
			GUI.DrawTexture(new Rect(-96, -32, 128, 128), hats);
			GUI.EndGroup();
			break;
		
		case MenuState.Options:
			//options
			GUI.DrawTexture(backgroundPosition, spreadWithLines);
			break;
		
		case MenuState.Outro:
			//outro
			GUI.DrawTexture(backgroundPosition, spreadWithLines);
			break;
		}
	}	
	
	/// <summary>
	/// Buttons 2 and 6 leave the state unchanged; any number outside 1 to 6 only logs.
	/// </summary>
	void mainMenuClickEvent(int clickedButton){
		switch(clickedButton){
		case 1:
			//How to use this manual
			currentMenuState = MenuState.Manual;
			break;
		case 2:
			//resume game
			break;
		case 3:
			//new game
			currentMenuState = MenuState.NewGame;
			break;
		case 4:
			//hat collection
			currentMenuState = MenuState.HatCollection;
			break;
		case 5:
			//option
			currentMenuState = MenuState.Options;
			break;
		case 6:
			//quit
			break;
		default:
			Debug.Log("I wonder what you might have clicked");
			break;
			
		}
	}
}
