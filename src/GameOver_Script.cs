/*
 * Draws a game-over screen through OnGUI, scaled from a 1024x768 layout, while
 * Horse_Run.IsGameOver is set. It freezes time and shows the run's time, fault value and cash.
 * Replay loads "LoadingScene" and Home loads "MainMenu_3D_Scene". Either button restores timeScale
 * first and then covers the screen with LoadingTexture.
 */
using UnityEngine;

public class GameOver_Script : MonoBehaviour {
	
	
  private float originalWidth   = 1024f;
  private float originalHeight  = 768f;
  private Vector3 scale;
  public GUISkin skin;
	public GUIStyle bestScoreLbl;
	public bool replay;
  public bool called_mainMenu;
	public bool called_Fb;
	public Texture LoadingTexture;
	public bool isTrueGUI;
	public StartUpSoundController_Script startUpSoundController; 
	public bool PauseGameplayMusic;
	public bool hzFlag=true;
	public GameObject ad;

	void Start () {
		isTrueGUI = false;
		
		PauseGameplayMusic = false;
		
		startUpSoundController = (StartUpSoundController_Script)FindObjectOfType(typeof(StartUpSoundController_Script));
		
	}
	
	void Update () {

	}

	void OnGUI(){
			
		// Stretches the 1024x768 layout to the screen; a 2048x1536 screen gives a scale of 2 on
		// both axes.
		scale.x = Screen.width/originalWidth;
    scale.y = Screen.height/originalHeight;
    scale.z = 1;
    // Saved so the matrix is put back at the end, leaving other OnGUI drawing unscaled.
    var svMat = GUI.matrix;
			
		GUI.skin = skin;
		
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale);

		GUI.skin.button.fontSize = 30;

		if(Horse_Run.IsGameOver)
		{
			
		// Freezes gameplay; the button handlers set it back to 1 before loading, because timeScale
		// carries across scene loads.
		Time.timeScale  =  0;
			
		GUI.Box(new Rect(0 ,0,originalWidth,originalHeight),string.Empty);
			
		string minutes_string = string.Format("{0:0}:{1:00}", Horse_Run.minutes, Horse_Run.seconds);
         
		GUI.Label(new Rect(scale.x + 325,scale.y+280,500,90),minutes_string);
		
		GUI.Label(new Rect(scale.x + 325,scale.y+430,500,90),""+Horse_Run.isFalutValue);		
		
		GUI.Label(new Rect(scale.x + 325,scale.y+580,500,90),""+Horse_Run.currentCash);		
				
		
		if(IsLevelCompleteTrigger.isLevelCompleteCollide)
		  GUI.Box(new Rect(540 ,400,330,190),string.Empty,GUI.skin.GetStyle("GO_Instruction"));
		
		if(GUI.Button(new Rect(70,680,217,55),string.Empty,GUI.skin.GetStyle("Replay")))		
		replay = true;
		
		if(GUI.Button(new Rect(410,680,217,55),string.Empty,GUI.skin.GetStyle("Home")))					
		called_mainMenu = true;
				
		// Button flags are acted on in the same OnGUI pass that sets them.
		if(replay == true)
		{
			
		// The click sound plays only when the stored "IsMusicBtn" value is 1.
		if(PlayerPrefs.GetInt("IsMusicBtn")==1)
		{
		startUpSoundController.SendMessage("playButtonSound");			    
		}
											
		Time.timeScale  =  1;
		Application.LoadLevel("LoadingScene");
			
		replay = false;
		Horse_Run.IsGameOver = false;
		isTrueGUI = true;												
		}
		
				
		if(called_mainMenu == true)
		{	  

		if(PlayerPrefs.GetInt("IsMusicBtn")==1)
		{
		startUpSoundController.SendMessage("playButtonSound");			    
		}
	   
	    Time.timeScale  =  1;
		Application.LoadLevel("MainMenu_3D_Scene");
			
		called_mainMenu = false;
		Horse_Run.IsGameOver = false;
		isTrueGUI = true;		    
		}
		

		// The flag makes the music pause message go out only once per load of this script.
		if(!PauseGameplayMusic)
		{
		startUpSoundController.SendMessage("pauseGamePlayBGMusic");
		
		PauseGameplayMusic = true;	  
		}
					
		}
		 
		// isTrueGUI stays set after a button press, so the loading texture keeps covering the
		// screen until the new scene replaces this one.
		if(isTrueGUI == true)
		{
		GUI.DrawTexture(new Rect(0 ,0,originalWidth,originalHeight),LoadingTexture);		
		if(!Horse_Run.GameOverGUI)
		Horse_Run.GameOverGUI = true;
		}
		
		GUI.matrix = svMat;
						
		}				
		
}
