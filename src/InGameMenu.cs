/*
 * Runs the game's menu layer as one persistent object: it draws each menu screen with
 * immediate-mode GUI in a 1920x1080 virtual space, and it sends mouse, keyboard and gamepad input
 * to the same named actions. OnLevelWasLoaded sets per-scene flags such as showGui, showKeyBoard
 * and controllerNavigation, and OnGUI and Update read them to decide what to draw and what each
 * input does. On each pass OnGUI rebuilds parallel lists of button rectangles and action names,
 * and the gamepad cursor in mouseRect is hit-tested against them. Clicks, hovers and controller
 * selections all end in PressedGUIButton with an action name and a pressed flag, so one switch
 * both moves the bullet-point marker and performs the action. OpenMenu and ResumeGame work as a
 * pair: OpenMenu saves the time scale into the score manager and sets it to zero, and ResumeGame
 * restores it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class InGameMenu: MonoBehaviour{
 /// <summary>
 /// Skin assigned to GUI.skin at the start of every OnGUI pass; the named styles used below, such
 /// as "SmallButtons", "toggleButton", "KeyBoard" and "MouseCursor", are looked up in it.
 /// </summary>
 public GUISkin guiSkin;
 public GUIStyle CanNotbeKlicked;
 /// <summary>
 /// All Rect fields are in the 1920x1080 space set up by the GUI matrix in OnGUI, not in real
 /// screen pixels, so one layout fits every resolution.
 /// </summary>
 public Rect logo = new Rect(2 , 850 , 50 , 20);
 public Rect startButton = new Rect(2 , 850 , 50 , 20);
 public Rect multiplayerGameRect = new Rect(0 , 0 , 0 , 0);
 public Rect nameBackButton = new Rect(2 , 850 , 50 , 20);
 public Rect retryButton = new Rect(2 , 850 , 50 , 20);
 public Rect highScoreButton = new Rect(2 , 850 , 50 , 20);
 public Rect optionsButton = new Rect(2 , 850 , 50 , 20);
 public Rect pauseOptionButton = new Rect(2 , 850 , 50 , 20);
 public Rect howToPlay = new Rect(2 , 850 , 50 , 20);
 public Rect nextScreenRect;
 public Rect lastScreenRect;
 public Rect quitButton = new Rect(2 , 850 , 50 , 20);
 public Rect creditsButton = new Rect(2 , 850 , 50 , 20);
 public Rect highsoreButton = new Rect(2 , 850 , 50 , 20);
 public Rect nameStartButton = new Rect(2 , 850 , 50 , 20);
 public Rect scoreRetryButton = new Rect(2 , 850 , 50 , 20);
 public Rect scoreHighscoreButton = new Rect(2 , 850 , 50 , 20);
 public Rect scoreMainmenuButton = new Rect(2 , 850 , 50 , 20);
 public Rect musicVolumeRect = new Rect(2 , 850 , 50 , 20);
 public Rect soundfxVolumeRect = new Rect(2 , 850 , 50 , 20);
 public Rect musicVolumeUpRect = new Rect(900 , 225 , 50 , 50);
 public Rect musicVolumeDownRect = new Rect(975 , 225 , 50 , 50);
 public Rect soundVolumeUpRect = new Rect(900 , 300 , 50 , 50);
 public Rect soundVolumeDownRect = new Rect(975 , 300 , 50 , 50);
 public Rect mpScreenSettingRect;
 public Rect mpScreenSettingValue;
 public Rect mpScreenSettingNameRect;
 public Rect back = new Rect(2 , 850 , 50 , 20);
 public Rect optionsBack = new Rect(2 , 850 , 50 , 20);
 public Rect musicValue = new Rect(2 , 850 , 50 , 20);
 public Rect soundfxValue = new Rect(2 , 850 , 50 , 20);
 public Rect difficultyValue = new Rect(2 , 850 , 50 , 20);
 public Rect difficultyValue2 = new Rect(2 , 850 , 50 , 20);
 public Rect musicOption = new Rect(2 , 850 , 50 , 20);
 public Rect soundfxOption = new Rect(2 , 850 , 50 , 20);
 public Rect difficultyOption = new Rect(2 , 850 , 50 , 20);
 public Rect difficultyRect = new Rect(2 , 850 , 50 , 20);
 public Rect difficultyValueMessage = new Rect(2 , 850 , 50 , 20);
 public Rect difficultyRect2 = new Rect(2 , 850 , 50 , 20);
 public Rect difficultyOption2 = new Rect(2 , 850 , 50 , 20);
 public Rect colorBlindButton = new Rect(2 , 850 , 50 , 20);
 public Rect colorBlindOption = new Rect(2 , 850 , 50 , 20);
 /// <summary>
 /// Not read anywhere in this class.
 /// </summary>
 public bool colorBlind;
 public Rect helpBackButton = new Rect(2 , 850 , 50 , 50);
 public Rect playerNameRect = new Rect(2 , 850 , 50 , 20);
 /// <summary>
 /// Marker drawn next to the hovered or selected button. Parking it at (-100,-100) hides it
 /// off-screen, and PressedGUIButton resets its size to 40x35 before placing it.
 /// </summary>
 public Rect bulletPointRect = new Rect(0 , 0 , 25 , 50);
 public Rect playerNameTextRect = new Rect(0 , 0 , 25 , 50);
 public Rect nameInputRect = new Rect(0 , 0 , 25 , 50);
 public Rect notFullGameRect = new Rect(0 , 0 , 25 , 50);
 public Rect currentResolutionRect;
 public Rect toggleWindowedModeRect;
 public Rect setNewResolutionRect;
 public Rect increaseResolutionRect;
 public Rect decreaseResolutionRect;
 public Rect resolutionNameRect;
 public Rect windowedModeNameRect;
 public Rect vSynqButtonRect;
 public Rect vSyncNameRect;
 public Rect optionGroupRect;
 /// <summary>
 /// Area for the "Press any key" prompt, drawn only in scene 5.
 /// </summary>
 public Rect pressAnyKeyRect;
 /// <summary>
 /// Filled in OnGUI on each pass, in step with buttonNameArray: entry i of one is the rectangle of
 /// the button whose action name is entry i of the other.
 /// </summary>
 public Rect[] buttonLocations;
 public Texture2D logoTexture;
 public Texture2D windowedModeToggleTexture;
 public Texture2D windowedOff;
 public Texture2D windowedOn;
 public Texture2D vSyncToggleTexture;
 /// <summary>
 /// Tooltip of the control under the mouse in the last OnGUI pass. "Background" is the tooltip that
 /// full-screen labels carry, so it means "no button".
 /// </summary>
 public string hover="Background";
 /// <summary>
 /// Last button name that fired a hover, so a button that stays under the mouse is not re-announced
 /// on every pass.
 /// </summary>
 public string lastHover="Background";
 public string startOrResume;
 public string quitOrMainMenu;
 public string optionsOrRetry;
 public string editName;
 public string playerName;
 public string teamName;
 
 /// <summary>
 /// Together with showOptions and pauseMenu, these flags choose which screen OnGUI draws:
 /// showOptions wins over showGui, and pauseMenu adds the pause buttons on top of the current
 /// scene's screen.
 /// </summary>
 public bool showGui;
 public bool showOptions;
 public bool pauseMenu;
 public bool isMultiplayer;
 public bool fullGame;
 public bool audioPlays;
 public bool goodMenu;
 
 /// <summary>
 /// While true, Update restarts this object's AudioSource whenever it stops.
 /// </summary>
 public bool playSound = true;
 public bool showKeyBoard;
 public bool namesAreReady;
 public bool shouldGetKey;
 
 /// <summary>
 /// Fetched again on every load of a scene that sets its volume, because the object it comes from
 /// belongs to each scene while this menu persists.
 /// </summary>
 public Music music;
 public ScoreManager scoreManager;
 public int currentLevel;
 /// <summary>
 /// Horizontal gap between a button's left edge and the bullet-point marker placed next to it.
 /// </summary>
 public float bulletPointOffset=0;
 /// <summary>
 /// Static, so every instance shares the volumes. NonSerialized keeps the inspector from overriding
 /// them; Start loads them from PlayerPrefs instead.
 /// </summary>
 [NonSerialized]
 public static float musicVolume;
 [NonSerialized]
 public static float soundfxVolume;
 
 /// <summary>
 /// Set to 0.3 by the single-player start and to 0.5 by the multiplayer start.
 /// </summary>
 public float difficulty = 0.1f;
 /// <summary>
 /// Not read; the layout index lives in the PlayerPrefs key "multiPlayerCameraSetting".
 /// </summary>
 public int multiPlayerCameraSetting;
 /// <summary>
 /// Width and height pairs offered in the options. currentResolution indexes this array, and the
 /// option buttons keep it between 0 and Length-1.
 /// </summary>
 public Vector2[] resolutions;
 public int currentResolution;
 public bool windowedMode;
 /// <summary>
 /// Label for each layout index. OnGUI indexes it with the stored layout setting, which cycles 0,
 /// 1, 2, so it needs at least three entries.
 /// </summary>
 public string[] multiPlayerScreens;
  

 public AudioClip mouseOverSound;
 public AudioClip mouseKlickSound;
 public GameObject gameCamera;
 public GameObject fullScreenCamera;
 public GameObject mouseOver;
 public GameObject klickSound;
 public GUIStyle customGuiSkin;

 public Texture2D bgTexture1;
 public Texture2D bgTexture2;
 /// <summary>
 /// Number of on-screen keyboard keys per row; key j goes into row j / rowLimit + 1.
 /// </summary>
 public int rowLimit;
 public int buttonWidth;
 public int buttonHeight;
 public int spaceBetweenRow;
 
 public string[] buttonList;
 /// <summary>
 /// Action name of the button under the gamepad cursor; Update presses it when the "SelectKey"
 /// button is released.
 /// </summary>
 public string selectedKey;
 public string currentKeyboardKey;
 
 /// <summary>
 /// Last button the gamepad cursor entered. Setting it to "ResetKeys" or null makes the next
 /// hit-test fire even if the cursor is already over a button.
 /// </summary>
 public string lastKey;
 public bool onKeyboard;
 public bool controllerNavigation;
 public bool capitals;
 public bool usingController;
 /// <summary>
 /// Not read in this class.
 /// </summary>
 public InGameMenu guiScript;
 public Texture2D controllerMouse;
 /// <summary>
 /// Gamepad cursor speed in virtual pixels per second at full stick.
 /// </summary>
 public float mouseSpeed=5;
 
 /// <summary>
 /// Action names in step with buttonLocations.
 /// </summary>
 public string[] buttonNameArray;
 /// <summary>
 /// Labels of the on-screen keyboard. "←" deletes a character, "↑" switches case, and any other
 /// label is appended to the name.
 /// </summary>
 public string[] keyBoardKeys;
 public Rect[] keyBoardRects;
 
 public Rect[] keyLocationsArray;
 public Rect keyboardLocation;
 /// <summary>
 /// Gamepad cursor in 1920x1080 GUI space. Hit-tests use only its top-left corner.
 /// </summary>
 public Rect mouseRect;
 
 /// <summary>
 /// Unscaled frames counted since the scene loaded; with Time.timeSinceLevelLoad it gives the
 /// average frame time.
 /// </summary>
 public float frameCount;
 /// <summary>
 /// Average seconds per frame, used as the cursor's time step while the game is paused. For
 /// example, 10 s over 600 frames gives 0.0167.
 /// </summary>
 public float controllerMouseSpeed;
 
 

/// <summary>
/// Loads saved settings, makes this object a named singleton that survives scene loads, and sets up
/// the title screen.
/// </summary>
public void Start () {
 

 // Saved volumes are used only once CloseOptions has set "changedAudioSettings" to 1; before that,
 // the defaults 0.6 and 0.5 apply.
 if(PlayerPrefs.GetInt("changedAudioSettings")>0){
  musicVolume=PlayerPrefs.GetFloat("MusicVolume");
  soundfxVolume=PlayerPrefs.GetFloat("SoundVolume");
 }
 else{
 musicVolume=0.6f;
 soundfxVolume=0.5f;
 }
 
 // A layout that was never stored starts as 2.
 if(!PlayerPrefs.HasKey("multiPlayerCameraSetting"))
  PlayerPrefs.SetInt("multiPlayerCameraSetting",2);
 
 // A missing key returns an empty string, which the name screen treats as "no name yet".
 playerName = PlayerPrefs.GetString("Player Name");
 teamName = PlayerPrefs.GetString("Team Name");
 currentResolution = PlayerPrefs.GetInt("ResolutionIndex");

 // Make sure that no double prefabs are instantiated
 if (GameObject.Find("MainMenu2"))
 Destroy(gameObject);
 
 // Make the object persisten.
 DontDestroyOnLoad(gameObject);
 // The rename must come after the Find above. Otherwise the new instance would find itself and
 // always destroy itself. Destroy takes effect at the end of the frame, so a duplicate still runs
 // the rest of Start.
 transform.name = "MainMenu2";


 // Fetch the music.
 music = GameObject.Find("Music").GetComponent<Music>();
 
 // Show Title screen stuff
 showGui = true;
 startOrResume = "Start Game";
 quitOrMainMenu = "Quit Game";
 
 
}
/// <summary>
/// Writes zeroed single-player stats and a best time of "00:00:00" to PlayerPrefs.
/// </summary>
public void ResetSinglePLayerPrefs()
{

  PlayerPrefs.SetString("singlePlayerScore","0"); 
  PlayerPrefs.SetInt("singlePlayerGamesPlayed",0);
  PlayerPrefs.SetInt("singlePlayerKillStreak",0);
  PlayerPrefs.SetInt("singlePlayerHours",0);
  PlayerPrefs.SetInt("singlePlayerMinutes",0);
  PlayerPrefs.SetInt("singlePlayerSeconds",0);
  PlayerPrefs.SetString("bestSinglePlayerTime","00:00:00");
  
}
/// <summary>
/// Same as the single-player reset, for the multiplayer keys; there is no games-played counter
/// here.
/// </summary>
public void ResetMultiPlayerPrefs()
{

  PlayerPrefs.SetString("multiPlayerScore","0");
  PlayerPrefs.SetInt("multiPlayerKillStreak",0);
  PlayerPrefs.SetInt("multiPlayerHours",0);
  PlayerPrefs.SetInt("multiPlayerMinutes",0);
  PlayerPrefs.SetInt("multiPlayerSeconds",0);
  PlayerPrefs.SetString("bestMultiPlayerTime","00:00:00");

}
/// <summary>
/// Resets the stored resolution index, windowed flag and both volumes to zero.
/// </summary>
public void ResetPlayerSettingsPrefs()
{
  PlayerPrefs.SetInt("ResolutionIndex",0);
  PlayerPrefs.SetInt("WindowedMode",0);
  PlayerPrefs.SetInt("MusicVolume",0);
  PlayerPrefs.SetInt("SoundVolume",0);
  

}

  
/// <summary>
/// Unity calls this after each scene load. Running it as a coroutine lets each scene wait before
/// unmuting this object's audio, which PressedGUIButton muted before the load.
/// </summary>
public IEnumerator OnLevelWasLoaded (int level) {
 // Clears the marker, the hover memory, the name-field gate and the frame counter so nothing
 // carries over from the previous scene.
 bulletPointRect.Set(-100,-100,1,1);
 lastKey="ResetKeys";
 namesAreReady = false;
 frameCount=0;
 selectedKey=null;
 
 // Waits one frame before the per-scene setup below runs.
 yield return null;
 currentLevel = level;
 audioPlays = false;
 // Title menu: unpauses time, restarts the menu music 39 seconds in, and applies the saved music
 // volume.
 if (level == 3) {
   
  Time.timeScale = 1;
  controllerNavigation=true;
  showKeyBoard = false;
  GameObject.Find("MainMenuMusic").audio.time=39.0f;
  GameObject.Find("MainMenuMusic").audio.Play();
  showGui = true;
  music = GameObject.Find("Music").GetComponent<Music>();
  music.maxMusicVolume = musicVolume;
  GameObject.Find("MainMenuMusic").audio.volume = musicVolume;
  controllerNavigation=true;
  // Delay before unmuting, so the click sound of the button that left the last scene is not
  // followed at once by this object's audio.
  yield return new WaitForSeconds (0.5f);
  audio.mute = false;
  }
  
  // Name entry: fills the field with the stored team or player name. namesAreReady lets OnGUI draw
  // the text field only after editName holds that value.
  if (level == 4) {
  
   if(isMultiplayer)
    editName=PlayerPrefs.GetString("Team Name");
   else 
    editName=PlayerPrefs.GetString("Player Name");
    namesAreReady = true;
    
    controllerNavigation = true;
    showGui = true;
    showKeyBoard=true;
    yield return new WaitForSeconds (0.5f);
    audio.mute = false;
  }
  // Press-any-key screen: mouse only, with no gamepad cursor.
  if (level == 5) {
   controllerNavigation = false;
   bulletPointRect.Set(-100,-100,1,1);
   showGui = true;
   yield return new WaitForSeconds (0.5f);
   audio.mute = false;
  }
  
  // Gameplay scenes: hides the menu, mutes the menu music, and looks up the camera and score
  // manager that pause and resume need later.
  if (level == 6 || level == 10) {
  
   lastKey="ResetKeys";
   selectedKey=null;
   controllerNavigation=false;
   showKeyBoard=false;
   bulletPointRect.Set(-100,-100,1,1);
    GameObject.Find("MainMenuMusic").audio.mute = true;
   showGui = false;
   music = GameObject.Find("Music").GetComponent<Music>();
   music.maxMusicVolume = musicVolume;
   
   gameCamera = GameObject.Find("Camera");
   audio.mute = false;
   scoreManager = GameObject.Find("ScoreManager2").GetComponent<ScoreManager>();
   ColorBlind();
   // Scene 10 has the two cameras, so the stored split-screen layout is applied here.
   if(level==10)
    SetMultiPlayerCamera();
  }
  
  // Score screen: puts the gamepad cursor near the lower right and stops the menu and pause music.
  if (level == 7) {
  
  lastKey="ResetKeys";
   mouseRect=new Rect(1500,800,mouseRect.width,mouseRect.height);
  bulletPointRect.Set(-100,-100,0,0);
    controllerNavigation=true;
    showKeyBoard=false;
   GameObject.Find("MainMenuMusic").audio.Stop();
   music = GameObject.Find("Music").GetComponent<Music>();
   music.maxMusicVolume = musicVolume;

   
   gameCamera = GameObject.Find("Camera");
   showGui = true;
   showOptions = false;
   pauseMenu = false;
   GameObject.Find("PauseMusic").audio.Stop();
  }
  // Scenes 8 and 9 unpause time with Time.timeScale = 1, since a pause may have left it at 0.
  if (level == 8) {
  controllerNavigation=true;
    showKeyBoard=false;
   Time.timeScale = 1;
   gameCamera = GameObject.Find("Main Camera");
   showGui = true;
   yield return new WaitForSeconds (0.5f);
   audio.mute = false;
  }
  if (level == 9) {
  controllerNavigation=true;
    showKeyBoard=false;
   Time.timeScale = 1;
   gameCamera = GameObject.Find("Main Camera");
  }
  
  
}
/// <summary>
/// Each frame this picks the active input device, moves the gamepad cursor, and handles the select,
/// back and ok buttons.
/// </summary>
public void Update () {
    // Any gamepad axis hides the system cursor. Mouse movement is checked second, so when both
    // move in the same frame the mouse wins.
    if(Input.GetAxis("AimY") !=0 || Input.GetAxis("AimX") !=0 || Input.GetAxis("Horizontalp1") !=0 || Input.GetAxis("Verticalp1") !=0){
    usingController=true;
    Screen.showCursor=false;
    }
    if(Input.GetAxis("MouseMovementY") !=0 || Input.GetAxis("MouseMovementX") !=0 ){
    usingController=false;
    Screen.showCursor=true;
    }
 
 
 
 // When paused, Time.deltaTime is zero, so the cursor would freeze. The average frame time
 // measured while running is used in its place.
 float deltaTimeToUse;
  if(Time.timeScale!=0){
  frameCount+=1;
   controllerMouseSpeed=Time.timeSinceLevelLoad/frameCount;
    deltaTimeToUse=Time.deltaTime;
  }
  else{
   deltaTimeToUse=controllerMouseSpeed;
  }  
      // The vertical axis is negated because GUI y grows downward. At full stick, speed 5 and a
      // 0.02 s step, the cursor moves 0.1 units per frame.
      float y = Input.GetAxis("Verticalp1")* -mouseSpeed * deltaTimeToUse;
      float x = Input.GetAxis("Horizontalp1")* mouseSpeed * deltaTimeToUse;
  

    
  // Over the on-screen keyboard the key under the cursor is typed; otherwise the selected button
  // is pressed, just like a click.
  if(Input.GetButtonUp("SelectKey"))
   if(onKeyboard)
    PressedKey();
    else
    if(selectedKey!=null)
      PressedGUIButton(selectedKey,true);
  
  
  
     // Limits the cursor to the 1920x1080 space. It moves right only while x < 1920 - 0.1*width,
     // so with width 50 it stops at about 1915. It moves left only while x > 0.
     if(x>0 && mouseRect.x < 1920 -mouseRect.width*0.1f ){
       mouseRect.x=mouseRect.x+x;
    } 
      if(x<0&& mouseRect.x >0 ){
       mouseRect.x=mouseRect.x+x;
    } 
    // Down movement stops at 1080 - 0.2*height; up movement needs y > 0.
    if(y>0 && mouseRect.y < 1080 -mouseRect.height*0.2f)
      mouseRect.y=mouseRect.y+y;
      if(y<0 && mouseRect.y >0)
      mouseRect.y=mouseRect.y+y;

  
     // KlickSound sets this source's clip, so while playSound is true that clip keeps replaying.
     if(playSound && !audio.isPlaying)
     audio.Play();
     
 
 
 

   // Check for escape key
  if (Input.GetButtonUp("back"))
  if(showOptions){Debug.Log( "close options" );CloseOptions();}
  else
  if(showOptions && currentLevel >4){
  Debug.Log( "close options" );
  music.options = false;
  showOptions = false;
  showGui = true;
  }
  else
  if(currentLevel==4){
      // The back chain checks its branches in order and acts on the first match. On the name
      // screen it returns to the main menu.
      Destroy(GameObject.Find("MusicSystem"));
      PressedGUIButton("NMain Menu",true);
     print("Going back");
     showKeyBoard=false;
  }
  else
  if(!showGui && currentLevel==6 && (GameObject.Find("ScoreManager2").GetComponent<ScoreManager>().life+GameObject.Find("ScoreManager2").GetComponent<ScoreManager>().theKey) >0)
   OpenMenu();
    else
  if(!showGui && currentLevel==10 && (GameObject.Find("ScoreManager2").GetComponent<ScoreManager>().life+GameObject.Find("ScoreManager2").GetComponent<ScoreManager>().theKey)>0)
   OpenMenu();
  else
  if(currentLevel==7){
  Destroy(GameObject.Find("MusicSystem"));
   PressedGUIButton("SMain menu",true);
   showKeyBoard=false;
  }
  else
  if(currentLevel==8){
  Destroy(GameObject.Find("MusicSystem"));
   PressedGUIButton("CMain Menu",true);
   showKeyBoard=false;
  }
  else
  if(currentLevel==9 || currentLevel==11){
   Destroy(GameObject.Find("MusicSystem"));
   PressedGUIButton("HMain Menu",true);
   showKeyBoard=false;
  }
  else
  if(pauseMenu)
   ResumeGame();
   
   
   // Check for return key
  if (Input.GetButtonUp("ok"))
  if(showOptions){
  // The ok chain also acts on its first match only: it closes options, confirms a non-empty name,
  // toggles the pause menu while life plus key is above zero, or retries from the score screen.
  controllerNavigation=false;
  Debug.Log( "close options" );CloseOptions();}
  else
  if(showOptions && currentLevel >4){
  controllerNavigation=false;
  Debug.Log( "close options" );
  music.options = false;
  showOptions = false;
  showGui = true;
  }
  else
  if(currentLevel==4){
  // An empty name is never accepted, so the scene does not change until something has been typed.
  if(editName!=String.Empty){
   Destroy(GameObject.Find("MusicSystem"));
   audio.mute = true;
   bulletPointRect.Set(-100,-100,1,1);
   PressedGUIButton("nameStartButton",true);}
  }
  else
  if(currentLevel==5){
  if(editName!=String.Empty){
   Destroy(GameObject.Find("MusicSystem"));
   PressedGUIButton("nameStartButton",true);}
  }
  else
   if(currentLevel == 6 && pauseMenu && !showOptions && (GameObject.Find("ScoreManager2").GetComponent<ScoreManager>().life+GameObject.Find("ScoreManager2").GetComponent<ScoreManager>().theKey) > 0)
    ResumeGame();
    else
   if(currentLevel == 10 && pauseMenu && !showOptions && (GameObject.Find("ScoreManager2").GetComponent<ScoreManager>().life+GameObject.Find("ScoreManager2").GetComponent<ScoreManager>().theKey) > 0)
    ResumeGame();
   else
  if(currentLevel == 6 && !pauseMenu && (GameObject.Find("ScoreManager2").GetComponent<ScoreManager>().life+GameObject.Find("ScoreManager2").GetComponent<ScoreManager>().theKey) >0)
   OpenMenu();
   else
  if(currentLevel == 10 && !pauseMenu && ((GameObject.Find("ScoreManager2").GetComponent<ScoreManager>().life+GameObject.Find("ScoreManager2").GetComponent<ScoreManager>().theKey))>0)
   OpenMenu();
   else
  if(currentLevel == 7){
  // Retries straight into the single-player scene, whatever isMultiplayer holds.
  Destroy(GameObject.Find("MusicSystem"));
   Application.LoadLevel("Game");
  }
}

/// <summary>
/// Immediate-mode GUI, called several times per frame. On each call it draws the active screen,
/// records each button's rectangle and action name for gamepad hit-testing, and turns hover
/// tooltips into hover actions.
/// </summary>
public void OnGUI () {
// New lists on each pass, so only the buttons drawn in this pass can be hit by the gamepad cursor.
List<Rect> arrayofButtonLocations= new List<Rect>();
List<string> arrayofButtonNames= new List<string>();
   GUI.skin = guiSkin; 
   // Scales 1920x1080 design coordinates to the real screen; on 1280x720 both factors are 0.667,
   // so a Rect at x 960 lands at pixel 640.
   GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (Screen.width / 1920.0f, Screen.height / 1080.0f, 1)); 
 
   if (playSound)
    PlayButtonSound();
    // The tooltip "Background" makes hovering the marker or the backdrop count as "no button".
    GUI.Box(new Rect(bulletPointRect),new GUIContent(" ","Background"));

   // The options screen replaces the normal screens; the pause buttons show only when options are
   // closed.
   if (!showOptions && showGui) {
    GUI.Label(new Rect(0 , 0 , 1280, 720),new GUIContent(" ","Background"));
    if(currentLevel==3)
    {
     // The logo carries the "Background" tooltip, so hovering it never fires a hover action.
     GUI.Label(new Rect(logo),new GUIContent(logoTexture,"Background"));
     // The names added here must match the tooltips and the switch cases in PressedGUIButton. Here
     // the tooltip "Start Game" is paired with the label "Single player".
     arrayofButtonLocations.Add(startButton);
     arrayofButtonNames.Add("Start Game");
     arrayofButtonLocations.Add(multiplayerGameRect);
     arrayofButtonNames.Add("Multiplayer");
     arrayofButtonLocations.Add(highScoreButton);
     arrayofButtonNames.Add("High Scores");
     arrayofButtonLocations.Add(optionsButton);
     arrayofButtonNames.Add("Options");
     arrayofButtonLocations.Add(howToPlay);
     arrayofButtonNames.Add("How to play");
     arrayofButtonLocations.Add(quitButton);
     arrayofButtonNames.Add("Quit game");
      // Start button

    if (GUI.Button(new Rect(startButton), new GUIContent("Single player","Start Game")))
     PressedGUIButton("Start Game",true);
    
    // Multiplayer button
    if (GUI.Button(new Rect(multiplayerGameRect), new GUIContent("Multiplayer","Multiplayer")))
    PressedGUIButton("Multiplayer",true);
    
    // High scores button
    if (GUI.Button(new Rect(highScoreButton), new GUIContent("High Scores","High Scores")))
     PressedGUIButton("High Scores",true);
    
    // Options button
    if (GUI.Button(new Rect(optionsButton), new GUIContent("Options","Options")))
     PressedGUIButton("Options",true);

   // How to button
    if (GUI.Button(new Rect(howToPlay), new GUIContent("How to play","How to play")))
     PressedGUIButton("How to play",true);

    // Quit button
    if (GUI.Button(new Rect(quitButton), new GUIContent("Quit game","Quit game"))){
     PressedGUIButton("Quit game",true);
     }
     
    }
    
    if(currentLevel == 4){
    arrayofButtonLocations.Add(nameStartButton);
     arrayofButtonNames.Add("nameStartButton");
      // Names the text field for Unity's GUI focus system; no code in this class reads that name.
      GUI.SetNextControlName("PlayerName");
      // Drawn only once OnLevelWasLoaded has loaded the stored name, so the first frame cannot
      // overwrite editName. Typing stops at 10 characters.
      if(namesAreReady)
      editName=GUI.TextField(new Rect(nameInputRect),editName, 10);
     if (GUI.Button(new Rect(nameStartButton), new GUIContent("Start Game","nameStartButton")))
     PressedGUIButton("nameStartButton",true);
     string tempString = null;
     if(isMultiplayer)
     tempString="Team name:";
     else
     tempString="Player name:";
     GUI.Label(new Rect(playerNameTextRect),tempString);
     
     arrayofButtonLocations.Add(nameBackButton);
     arrayofButtonNames.Add("NMain Menu");
     if (GUI.Button(new Rect(nameBackButton), new GUIContent("Main Menu","NMain Menu")))
     PressedGUIButton("NMain Menu",true);
     
    }
    
    // Only a prompt; no buttons are registered on this screen.
    if(currentLevel==5){
   GUI.Label(new Rect(pressAnyKeyRect),"Press any key to continue.");
   }
   
   if(currentLevel==7){
   
     // "SHigh Scores" joins the gamepad list but has no button drawn; pressing it only moves the
     // marker.
     arrayofButtonLocations.Add(scoreRetryButton);
     arrayofButtonNames.Add("CRetry");
     arrayofButtonLocations.Add(scoreHighscoreButton);
     arrayofButtonNames.Add("SHigh Scores");
     arrayofButtonLocations.Add(scoreMainmenuButton);
     arrayofButtonNames.Add("SMain menu");
    
      if (GUI.Button(new Rect(scoreRetryButton), new GUIContent("Retry","CRetry")))
     PressedGUIButton("CRetry",true);

     // Main menu button
      if (GUI.Button(new Rect(scoreMainmenuButton), new GUIContent("Main menu","SMain menu")))
     PressedGUIButton("SMain menu",true);
     
     
   }
      if(currentLevel==8){
      
     arrayofButtonLocations.Add(creditsButton);
     arrayofButtonNames.Add("CMain Menu");
     if (GUI.Button(new Rect(creditsButton), new GUIContent("Main menu","CMain Menu")))
     PressedGUIButton("CMain Menu",true);
     
    }
    
    // The first help page has a working ">" and a "<" label in a style that looks disabled; the
    // second page, scene 11, mirrors this.
    if(currentLevel==9)
    {
     arrayofButtonLocations.Add(helpBackButton);
     arrayofButtonNames.Add("HMain Menu");
     arrayofButtonLocations.Add(nextScreenRect);
     arrayofButtonNames.Add("NextScreen");
     if (GUI.Button(new Rect(helpBackButton), new GUIContent("Main Menu","HMain Menu")))
     PressedGUIButton("HMain Menu",true);
     
     if (GUI.Button(new Rect(nextScreenRect), new GUIContent(">","NextScreen")))
     PressedGUIButton("NextScreen",true);
     
    GUI.Label(new Rect(lastScreenRect),"<",CanNotbeKlicked);
    }
    if(currentLevel==11)
    {
     arrayofButtonLocations.Add(helpBackButton);
     arrayofButtonNames.Add("HMain Menu");
     arrayofButtonLocations.Add(lastScreenRect);
     arrayofButtonNames.Add("LastScreen");
     if (GUI.Button(new Rect(helpBackButton), new GUIContent("Main Menu","HMain Menu")))
     PressedGUIButton("HMain Menu",true);
     
     
     if (GUI.Button(new Rect(lastScreenRect), new GUIContent("<","LastScreen")))
     PressedGUIButton("LastScreen",true);
     
     GUI.Label(new Rect(nextScreenRect),">",CanNotbeKlicked);
    }
     
 

    // Pause menu
    if (pauseMenu) {
     // The pause "Return to game" button reuses startButton's rectangle. Its tooltip, "Start
     // Game", differs from the name registered for the gamepad.
     arrayofButtonLocations.Add(startButton);
     arrayofButtonNames.Add("ContinueGame");
    
     arrayofButtonLocations.Add(pauseOptionButton);
     arrayofButtonNames.Add("pauseOptionButton");
    
     arrayofButtonLocations.Add(optionsBack);
     arrayofButtonNames.Add("optionsBack");
     
     arrayofButtonLocations.Add(retryButton);
     arrayofButtonNames.Add("Retry");
     
      if (GUI.Button(new Rect(startButton), new GUIContent("Return to game","Start Game")))
      PressedGUIButton("ContinueGame",true);

      // Options button
      if (GUI.Button(new Rect(pauseOptionButton), new GUIContent("Options","pauseOptionButton")))
      PressedGUIButton("pauseOptionButton",true);

      // Main menu button
      if (GUI.Button(new Rect(optionsBack), new GUIContent("Main menu","optionsBack")))
      PressedGUIButton("optionsBack",true);

    
      // Retry button
     if (GUI.Button(new Rect(retryButton), new GUIContent("Retry","Retry")))
     PressedGUIButton("Retry",true);
     
  
    
     }
   }
    
   // Options screen: volumes, resolution, windowed mode, vsync and the multiplayer layout. The
   // volume sliders write to the same static volumes as the +/- buttons.
   if (showOptions) {
   
      arrayofButtonLocations.Add(musicVolumeUpRect);
     arrayofButtonNames.Add("IncreaseMusicVolume");
   
      arrayofButtonLocations.Add(musicVolumeDownRect);
     arrayofButtonNames.Add("DecreaseMusicVolume");
    
      arrayofButtonLocations.Add(soundVolumeUpRect);
     arrayofButtonNames.Add("IncreaseSoundVolume");
     
      arrayofButtonLocations.Add(soundVolumeDownRect);
     arrayofButtonNames.Add("DecreaseSoundVolume");
     
      arrayofButtonLocations.Add(increaseResolutionRect);
     arrayofButtonNames.Add("IncreaseResolution");
    
      arrayofButtonLocations.Add(decreaseResolutionRect);
     arrayofButtonNames.Add("DecreaseResolution");
     
      arrayofButtonLocations.Add(toggleWindowedModeRect);
     arrayofButtonNames.Add("ToggleWindowedMode");
     
      arrayofButtonLocations.Add(setNewResolutionRect);
     arrayofButtonNames.Add("Set Video Settings");
     
      arrayofButtonLocations.Add(mpScreenSettingRect);
     arrayofButtonNames.Add("ChangeMultiPlayerLayout");
     
     arrayofButtonLocations.Add(vSynqButtonRect);
     arrayofButtonNames.Add("ToggleVsync");

    GUI.Label(new Rect(0 , 0 , 1280, 720),new GUIContent(" ","Background"));
    
    // Set the music volume
    music.maxMusicVolume = musicVolume;
    
    // Music volume
    GUI.Label(new Rect(musicOption),"Music Volume:");
    // A slider limits the value to 0..1 and shows it with one decimal, so 0.55 displays as "0.6".
    musicVolume = GUI.HorizontalSlider (new Rect (musicVolumeRect), musicVolume, 0.0f, 1.0f);
    GUI.Label (new Rect (musicValue), musicVolume.ToString("F1"));
    
    // Sound Fx volume
    GUI.Label(new Rect(soundfxOption),"Sound FX Volume:");
    soundfxVolume = GUI.HorizontalSlider (new Rect (soundfxVolumeRect), soundfxVolume, 0.0f, 1.0f);
    GUI.Label (new Rect (soundfxValue), soundfxVolume.ToString("F1"));
    
    
    

    
     // Resolution
    GUI.Label(new Rect(resolutionNameRect),"Resolution :");

   
    
    // Windowed mode
    GUI.Label(new Rect(windowedModeNameRect),"Windowed mode :");


    
    // Vsync
    GUI.Label(new Rect(vSyncNameRect),"Vsync: ");
   
   

    
    // Resolution
    GUI.Label(new Rect(currentResolutionRect),""+resolutions[currentResolution].x+" - "+resolutions[currentResolution].y);
    GUI.Label(new Rect(mpScreenSettingNameRect),"Multiplayer layout :");
    
    // Reads the layout index straight from PlayerPrefs on every pass; Start gives it the default
    // 2, so the lookup has a stored value.
    GUI.Label(new Rect(mpScreenSettingValue),multiPlayerScreens[PlayerPrefs.GetInt("multiPlayerCameraSetting")]);
    
    if (GUI.Button(new Rect(musicVolumeUpRect), new GUIContent("+","IncreaseMusicVolume"),"SmallButtons"))
     PressedGUIButton("IncreaseMusicVolume",true);
     
     if (GUI.Button(new Rect(musicVolumeDownRect), new GUIContent("-","DecreaseMusicVolume"),"SmallButtons"))
     PressedGUIButton("DecreaseMusicVolume",true);
     
     if (GUI.Button(new Rect(soundVolumeUpRect), new GUIContent("+","IncreaseSoundVolume"),"SmallButtons"))
     PressedGUIButton("IncreaseSoundVolume",true);
     
     if (GUI.Button(new Rect(soundVolumeDownRect), new GUIContent("-","DecreaseSoundVolume"),"SmallButtons"))
     PressedGUIButton("DecreaseSoundVolume",true);
     
     if (GUI.Button(new Rect(increaseResolutionRect), new GUIContent("+","IncreaseResolution"),"SmallButtons"))
     PressedGUIButton("IncreaseResolution",true);
     
     // These two buttons use the style name "smallButtons" in lowercase, while the ones above use
     // "SmallButtons".
     if (GUI.Button(new Rect(decreaseResolutionRect), new GUIContent("-","DecreaseResolution"),"smallButtons"))
     PressedGUIButton("DecreaseResolution",true);
     
     if (GUI.Button(new Rect(mpScreenSettingRect), new GUIContent(">","ChangeMultiPlayerLayout"),"smallButtons"))
     PressedGUIButton("ChangeMultiPlayerLayout",true);
     
     if (GUI.Button(new Rect(toggleWindowedModeRect), new GUIContent(windowedModeToggleTexture,"ToggleWindowedMode"),"toggleButton"))
     PressedGUIButton("ToggleWindowedMode",true);
     
     if (GUI.Button(new Rect(vSynqButtonRect), new GUIContent(vSyncToggleTexture,"ToggleVsync"),"toggleButton"))
     PressedGUIButton("ToggleVsync",true);
     
     if (GUI.Button(new Rect(setNewResolutionRect), new GUIContent("Set Video Settings","Set Video Settings"),"SetResolution"))
     PressedGUIButton("Set Video Settings",true);
     
     // Back button
      if(currentLevel==3){
      // On the title menu the back button reads "Main Menu"; elsewhere it reads "Back". Both run
      // the same "Back" action.
      arrayofButtonLocations.Add(back);
     arrayofButtonNames.Add("Back");
      if (GUI.Button(new Rect(back), new GUIContent("Main Menu","Back")))
      PressedGUIButton("Back",true);}
      else{
      
      arrayofButtonLocations.Add(back);
     arrayofButtonNames.Add("Back");
      if (GUI.Button(new Rect(back), new GUIContent("Back","Back")))
      PressedGUIButton("Back",true);}
     
    }
    
    // GUI.tooltip holds the tooltip of the control under the mouse. It fires a hover only on a
    // change to a real button name, and lastHover is never set to "Background", so leaving a
    // button and coming back does not fire again.
    hover = GUI.tooltip;
    if (hover != "Background" && GUI.tooltip != lastHover && hover != String.Empty) {
       lastHover = hover;
       PressedGUIButton(hover,false);
    }
    // Turned into arrays for hit-testing; entry i of each still belongs to the same button.
    buttonLocations=arrayofButtonLocations.ToArray();
    buttonNameArray=arrayofButtonNames.ToArray();
   // Gamepad selection: the top-left of the cursor must lie inside the button rectangle, and
   // lastKey stops the same button from re-firing on every pass.
   if(controllerNavigation){
   onKeyboard=false;
    for(int i=0;i<buttonLocations.Length;i++)
    {
     if(mouseRect.x-buttonLocations[i].x >=0 && mouseRect.x-buttonLocations[i].x < buttonLocations[i].width &&
       mouseRect.y-buttonLocations[i].y >= 0  && mouseRect.y-buttonLocations[i].y < buttonLocations[i].height &&
      lastKey != buttonNameArray[i])
    {
        lastKey=buttonNameArray[i];
           // Assign the lastKey.
      selectedKey=buttonNameArray[i];
      PressedGUIButton(selectedKey,false);
      
      SetControllerBulletPoint(buttonLocations[i]);
     }
     
    }
    
    // Builds the on-screen keyboard only for a gamepad user on a screen that asks for it. Its
    // rectangles are rebuilt on every pass from the row and size settings.
    if(showKeyBoard && usingController){
    List<Rect> keyBoardRectReturn= new List<Rect>();
    // Rows count from 1, and each row starts 3.5 button widths from the left.
    int multipleRow=1;
    int rowLimitDone =rowLimit;
    float distanceMod=3.5f;
    for(int j=0;j<keyBoardKeys.Length;j++){
    
    // Moves to a new row every rowLimit keys. With rowLimit 10, buttonWidth 50 and spaceBetweenRow
    // 60, key 0 sits at (175,60) and key 10 at (175,120).
    if(j >= rowLimitDone)
    {
     rowLimitDone+=rowLimit;
      multipleRow+=1;
      distanceMod=3.5f;
    }
    
    Rect tempRect;
     tempRect=new Rect(distanceMod*buttonWidth,(multipleRow*spaceBetweenRow),buttonWidth,buttonHeight);
     keyBoardRectReturn.Add(tempRect);
      distanceMod+=1;
      // A mouse click on a key acts at once; the gamepad path goes through PressedKey instead.
      if (GUI.Button(new Rect(tempRect), new GUIContent(keyBoardKeys[j],keyBoardKeys[j]),"KeyBoard")){
          if(keyBoardKeys[j] !="←" && keyBoardKeys[j] !="↑")
           editName+=keyBoardKeys[j];
           if(keyBoardKeys[j] =="←")
            BackSpace();
          if(keyBoardKeys[j] =="↑")
           SetCapitals();
         }
    }
     keyBoardRects=keyBoardRectReturn.ToArray();
     onKeyboard=false;
   for(int k=0;k<keyBoardRects.Length;k++){
   
    // Key hit-tests allow 25 units to the left of and above each key, so the cursor's corner
    // counts as on a key slightly before it enters it.
    if(mouseRect.x-keyBoardRects[k].x >=-25 && mouseRect.x-keyBoardRects[k].x < keyBoardRects[k].width &&
       mouseRect.y-keyBoardRects[k].y >=-25  && mouseRect.y-keyBoardRects[k].y < keyBoardRects[k].height){
       currentKeyboardKey=keyBoardKeys[k];
       onKeyboard=true;
       break;
       }
       else
      onKeyboard=false;
   }
    }
    // The drawn gamepad cursor is visible only while a controller is in use; the system cursor is
    // hidden then.
    if(usingController)
        GUI.Box(mouseRect,String.Empty,"MouseCursor");
   
   }
   
   
  }
 /// <summary>
 /// Switches the case of every key label. "←" and "↑" have no case, so they stay the same and the
 /// special-key checks still match.
 /// </summary>
 public void SetCapitals(){
 int loopNo=0;
 if(!capitals){
  capitals =true;
   for(loopNo=0;loopNo  < keyBoardKeys.Length;loopNo++)
    keyBoardKeys[loopNo]=keyBoardKeys[loopNo].ToUpper();
  }
  else
  {
  capitals =false;
   for(loopNo=0;loopNo  < keyBoardKeys.Length;loopNo++)
    keyBoardKeys[loopNo]=keyBoardKeys[loopNo].ToLower();
  
  }
 }
 
 /// <summary>
 /// Places the marker beside a rectangle while keeping its current size.
 /// </summary>
 public void SetControllerBulletPoint(Rect newLocation)
 {
  bulletPointRect.Set(newLocation.xMin-bulletPointOffset,newLocation.yMin,bulletPointRect.width,bulletPointRect.height);
 }
 /// <summary>
 /// Types the key found under the gamepad cursor by the last OnGUI pass.
 /// </summary>
 public void PressedKey()
 {
   if(currentKeyboardKey =="←")
            BackSpace();
           else
           if(currentKeyboardKey =="↑")
            SetCapitals();
           else
           editName+=currentKeyboardKey;
 }
 public void BackSpace()
 {
  // On an empty name it does nothing, so Substring never gets a negative length.
  if(editName.Length>0)
   editName=editName.Substring(0, editName.Length-1);
   
 }
 
 /// <summary>
 /// With pressed false the button is only hovered: the marker moves next to it and a hover sound is
 /// spawned. With pressed true its action also runs. Unknown names do nothing after the hover
 /// sound.
 /// </summary>
 public void PressedGUIButton(string button,bool pressed)
 {
 // Each call spawns a new mouseOver object, on hovers and presses alike.
 Instantiate(mouseOver, transform.position, Quaternion.identity);
 // The marker first goes off-screen at its normal 40x35 size; each case then moves it beside its
 // button. Actions that load a scene shrink it to 1x1 off-screen.
 bulletPointRect.Set(-500,-500,40,35);
 switch(button)
 {
 
 case "Start Game":
    bulletPointRect.Set(startButton.xMin-bulletPointOffset,startButton.yMin,bulletPointRect.width,bulletPointRect.height);
    // Starts single player: keeps the music system alive through the load and opens the name
    // screen.
    if(pressed){
     isMultiplayer = false;
     difficulty =0.3f;
     DontDestroyOnLoad(GameObject.Find("MusicSystem"));
     KlickSound();
     bulletPointRect.Set(-100,-100,1,1);
     audio.mute = true;
      Application.LoadLevel("GiveName");
     showKeyBoard=true;
     
    }
    break;
   case "High Scores":
     bulletPointRect.Set(highScoreButton.xMin-bulletPointOffset,highScoreButton.yMin,bulletPointRect.width,bulletPointRect.height);
    if(pressed){
     Destroy(GameObject.Find("MusicSystem"));
     KlickSound();
     Application.LoadLevel("Highscore");
      bulletPointRect.Set(-100,-100,1,1);
     audio.mute = true;
     }
    break;
   case "Options":
     bulletPointRect.Set(optionsButton.xMin-bulletPointOffset,optionsButton.yMin,bulletPointRect.width,bulletPointRect.height);
    if(pressed){
     KlickSound();
     ShowOptions();
        }
    break;
   case "Quit game":
     bulletPointRect.Set(quitButton.xMin-bulletPointOffset,quitButton.yMin,bulletPointRect.width,bulletPointRect.height);
    if(pressed){
     KlickSound();
     Application.Quit();}
    break;
    // The score screen's retry reloads the single- or two-player scene according to the mode
    // chosen at the main menu.
    case "CRetry":
     bulletPointRect.Set(scoreRetryButton.xMin-bulletPointOffset,scoreRetryButton.yMin,bulletPointRect.width,bulletPointRect.height);
    if(pressed){
     Destroy(GameObject.Find("MusicSystem"));
     KlickSound();
     bulletPointRect.Set(-100,-100,1,1);
      selectedKey="ResetKeys";
     if(!isMultiplayer)
      Application.LoadLevel("Game");
     else
      Application.LoadLevel("Game2");
      }
    break;
   // Only moves the marker; this action does nothing when pressed.
   case "SHigh Scores":
     bulletPointRect.Set(scoreHighscoreButton.xMin-bulletPointOffset,scoreHighscoreButton.yMin,bulletPointRect.width,bulletPointRect.height);
    break;
	 case "SMain menu":
	   bulletPointRect.Set(scoreMainmenuButton.xMin-bulletPointOffset,scoreMainmenuButton.yMin,bulletPointRect.width,bulletPointRect.height);
    if(pressed){
     bulletPointRect.Set(-100,-100,1,1);
     KlickSound();
     Destroy(GameObject.Find("ScoreManager2"));
     Destroy(GameObject.Find("MusicSystem"));
     Application.LoadLevel("MainMenu");
      }
    break;
   case "CMain Menu":
     bulletPointRect.Set(creditsButton.xMin-bulletPointOffset,creditsButton.yMin,bulletPointRect.width,bulletPointRect.height);
    if(pressed){
     showKeyBoard=false;
     Destroy(GameObject.Find("MusicSystem"));
     KlickSound();
     audio.mute = true;
      bulletPointRect.Set(-100,-100,1,1);
     Application.LoadLevel("MainMenu");
      }
    break;
   // Pause-menu retry.
   case "Retry":
    bulletPointRect.Set(retryButton.xMin-bulletPointOffset,retryButton.yMin,bulletPointRect.width,bulletPointRect.height);
    if(pressed){
     pauseMenu = false;
     KlickSound();
     bulletPointRect.Set(-100,-100,1,1);
     Destroy(GameObject.Find("MusicSystem"));
      // A value no button has, so the next gamepad hit-test after the load fires.
      lastKey="WorkIt";
      if(!isMultiplayer)
       Application.LoadLevel("Game");
      else
       Application.LoadLevel("Game2");
      }
   break;
   case "Back":
   
    bulletPointRect.Set(back.xMin-bulletPointOffset,back.yMin,bulletPointRect.width,bulletPointRect.height);
    if(pressed){
     KlickSound();
     CloseOptions();}
   break;
   
    // Back from the name screen.
    case "NMain Menu":
    bulletPointRect.Set(nameBackButton.xMin-bulletPointOffset,nameBackButton.yMin,bulletPointRect.width,bulletPointRect.height);
    if(pressed){
     Destroy(GameObject.Find("MusicSystem"));
     KlickSound();
     bulletPointRect.Set(-100,-100,1,1);
     Application.LoadLevel("MainMenu");
     showKeyBoard=false;
      }
    break;
    
    
    case "HMain Menu":
   bulletPointRect.Set(helpBackButton.xMin-bulletPointOffset,helpBackButton.yMin,bulletPointRect.width,bulletPointRect.height);
   if(pressed){
    Destroy(GameObject.Find("HowToPlayMusic2"));
    Destroy(GameObject.Find("MusicSystem"));
    KlickSound();
    audio.mute = true;
     bulletPointRect.Set(-100,-100,1,1);
    Application.LoadLevel("MainMenu");
    }
    break;
    
    case "How to play":
   bulletPointRect.Set(howToPlay.xMin-bulletPointOffset,howToPlay.yMin,bulletPointRect.width,bulletPointRect.height);
   if(pressed){
   DontDestroyOnLoad(GameObject.Find("MusicSystem"));
   Destroy(GameObject.Find("MusicSystem"));
   KlickSound();
   Application.LoadLevel("HowToPlay");
   audio.mute = true;
   }
   break;
   
   case "NextScreen":
   bulletPointRect.Set(nextScreenRect.xMin-bulletPointOffset,nextScreenRect.yMin,bulletPointRect.width,bulletPointRect.height);
   if(pressed){
   KlickSound();
   DontDestroyOnLoad(GameObject.Find("MusicSystem"));
   Application.LoadLevel("HowToPlay2");
   }
   break;
   
   case "LastScreen":
   bulletPointRect.Set(lastScreenRect.xMin-bulletPointOffset,lastScreenRect.yMin,bulletPointRect.width,bulletPointRect.height);
   if(pressed){
   KlickSound();
   Application.LoadLevel("HowToPlay");
   }
   break;
    
    // Saves the typed text as the team or player name. Only a non-empty name is stored and
    // continues to the intro.
    case "nameStartButton":
    bulletPointRect.Set(nameStartButton.xMin-bulletPointOffset,nameStartButton.yMin,bulletPointRect.width,bulletPointRect.height);
    if(pressed){
     bool goodToGo = false;
      if(!isMultiplayer){
      playerName=editName;
       if(playerName != String.Empty){
        PlayerPrefs.SetString("Player Name",playerName);
        goodToGo=true;
         }
      }
      else
      {
      teamName=editName;
        if(teamName != String.Empty){
       PlayerPrefs.SetString("Team Name",teamName);
       goodToGo=true;
       }
      }
     // On an empty name nothing happens, so the player stays on the name screen.
     if(goodToGo)
     {
     KlickSound();
     Destroy(GameObject.Find("MusicSystem"));
     bulletPointRect.Set(-100,-100,1,1);
     Application.LoadLevel("Intro");
     showKeyBoard=false;
     }
    }
    break;
   // Leaves a paused game for the main menu.
   case "optionsBack":
    bulletPointRect.Set(optionsBack.xMin-bulletPointOffset,optionsBack.yMin,bulletPointRect.width,bulletPointRect.height);
    if(pressed){
     KlickSound();
     Destroy(GameObject.Find("MusicSystem"));
     Destroy(GameObject.Find("ScoreManager2"));
     // Restores the time scale saved by OpenMenu; Time.timeScale carries over scene loads, so the
     // menu would otherwise stay frozen at 0.
     Time.timeScale = scoreManager.currentTimeScale;
     pauseMenu = false;
     bulletPointRect.Set(-100,-100,1,1);
     Application.LoadLevel("MainMenu");
     }
    break;
    
    // Starts multiplayer the same way as single player, but with isMultiplayer true and difficulty
    // 0.5.
    case "Multiplayer":
    bulletPointRect.Set(multiplayerGameRect.xMin-bulletPointOffset,multiplayerGameRect.yMin,bulletPointRect.width,bulletPointRect.height);
    if(pressed){
    isMultiplayer = true;
    difficulty = 0.5f;
      DontDestroyOnLoad(GameObject.Find("MusicSystem"));
      KlickSound();
      Application.LoadLevel("GiveName");
      bulletPointRect.Set(-100,-100,1,1);
      audio.mute = true;
    }
    break;
    
    case "pauseOptionButton":
    bulletPointRect.Set(pauseOptionButton.xMin-bulletPointOffset,pauseOptionButton.yMin,bulletPointRect.width,bulletPointRect.height);
    if(pressed){
     KlickSound();
     ShowOptions();
     }
    break;
    
    case "ContinueGame":
    bulletPointRect.Set(startButton.xMin-bulletPointOffset,startButton.yMin,bulletPointRect.width,bulletPointRect.height);
   if(pressed){
    KlickSound();
    ResumeGame();}
   break;
   // Not registered by any button drawn here; it only hides the marker.
   case "logo":
    bulletPointRect.Set(-100,-100,1,1);
   break;
   
   case "IncreaseMusicVolume":
     bulletPointRect.Set(musicVolumeUpRect.xMin-bulletPointOffset,musicVolumeUpRect.yMin,bulletPointRect.width,bulletPointRect.height);
    // Steps of 0.1, only while below 1. The slider and these buttons change the same value.
    if(pressed&&musicVolume<1)
    musicVolume =musicVolume +0.1f;
    break;
    
    case "DecreaseMusicVolume":
     bulletPointRect.Set(musicVolumeDownRect.xMin-bulletPointOffset,musicVolumeDownRect.yMin,bulletPointRect.width,bulletPointRect.height);
    
    // Decreases only from 0.1 upward, so 0.6 becomes 0.5 and 0.05 stays as it is.
    if(pressed&&musicVolume>=0.1f)
    musicVolume = musicVolume - 0.1f;
    break;
    
  
    case "IncreaseSoundVolume":
     bulletPointRect.Set(soundVolumeUpRect.xMin-bulletPointOffset,soundVolumeUpRect.yMin,bulletPointRect.width,bulletPointRect.height);
    
    if(pressed&&soundfxVolume<1)
    soundfxVolume =soundfxVolume + 0.1f;
    break;
    case "DecreaseSoundVolume":
     bulletPointRect.Set(soundVolumeDownRect.xMin-bulletPointOffset,soundVolumeDownRect.yMin,bulletPointRect.width,bulletPointRect.height);
    
    if(pressed&&soundfxVolume>=0.1f)
    soundfxVolume = soundfxVolume - 0.1f;
    break;
    
    case "IncreaseResolution":
     bulletPointRect.Set(increaseResolutionRect.xMin-bulletPointOffset,increaseResolutionRect.yMin,bulletPointRect.width,bulletPointRect.height);
    
    // The index stays within 0..resolutions.Length-1; the new index is applied only by "Set Video
    // Settings".
    if(pressed&&currentResolution<resolutions.Length-1)
    currentResolution++;
    break;
    
    case "DecreaseResolution":
     bulletPointRect.Set(decreaseResolutionRect.xMin-bulletPointOffset,decreaseResolutionRect.yMin,bulletPointRect.width,bulletPointRect.height);
    
    if(pressed&&currentResolution > 0)
    currentResolution--;
    break;
    
    // Cycles the layout 0, 1, 2, 0 and applies it at once when a two-camera scene is loaded.
    case "ChangeMultiPlayerLayout":
     bulletPointRect.Set(mpScreenSettingRect.xMin-bulletPointOffset,mpScreenSettingRect.yMin,bulletPointRect.width,bulletPointRect.height);
    if(pressed){
    if(PlayerPrefs.GetInt("multiPlayerCameraSetting")<2)
     PlayerPrefs.SetInt("multiPlayerCameraSetting",PlayerPrefs.GetInt("multiPlayerCameraSetting")+1);
     else
     PlayerPrefs.SetInt("multiPlayerCameraSetting",0);
     
     SetMultiPlayerCamera();
    }
    break;
    // Changes only the pending flag and its icon; the screen mode changes only through "Set Video
    // Settings".
    case "ToggleWindowedMode":
     bulletPointRect.Set(toggleWindowedModeRect.xMin-bulletPointOffset,toggleWindowedModeRect.yMin,bulletPointRect.width,bulletPointRect.height);
    if(pressed)
     if(windowedMode==true)
     {
      windowedMode=false;
      windowedModeToggleTexture=windowedOff;
     }
     else
     {
      windowedMode=true;
      windowedModeToggleTexture=windowedOn;
     }
    
    break;
    
    // Stores the choice in PlayerPrefs "vSync"; QualitySettings are changed only by "Set Video
    // Settings". A value of 1 shows the windowedOff texture.
    case "ToggleVsync":
    bulletPointRect.Set(vSynqButtonRect.xMin-bulletPointOffset,vSynqButtonRect.yMin,bulletPointRect.width,bulletPointRect.height);
    if(pressed)
     if(PlayerPrefs.GetInt("vSync")==0){
      PlayerPrefs.SetInt("vSync",1);
      vSyncToggleTexture=windowedOff;
     }
     else
     {
      PlayerPrefs.SetInt("vSync",0);
      vSyncToggleTexture=windowedOn;
     }
     
    break;
    
    // Applies the chosen resolution and windowed flag and saves them for later runs. The windowed
    // flag is stored as 1 or 0.
    case "Set Video Settings":
    bulletPointRect.Set(setNewResolutionRect.xMin-bulletPointOffset,setNewResolutionRect.yMin,bulletPointRect.width,bulletPointRect.height);
    if(pressed)
    {
    int modeToSave;
    if(windowedMode)
     modeToSave=1;
     else
     modeToSave=0;
     // The third argument is the fullscreen flag, and the windowedMode value is passed to it.
     Screen.SetResolution((int)resolutions[currentResolution].x,(int)resolutions[currentResolution].y,windowedMode);
     PlayerPrefs.SetInt("ResolutionIndex",currentResolution); 
     PlayerPrefs.SetInt("ScreenResolutionWidth",(int)resolutions[currentResolution].x);
     PlayerPrefs.SetInt("ScreenResolutionHeight",(int)resolutions[currentResolution].y); 
     PlayerPrefs.SetInt("WindowedMode",modeToSave);  
     // vSyncCount 1 syncs to every vertical blank; 0 turns syncing off.
     if(PlayerPrefs.GetInt("vSync")==1)
      QualitySettings.vSyncCount = 1;
      else
      QualitySettings.vSyncCount = 0;
     }
    break;
    
  
    
    default:
       break;
    }
 }
 
  

 /// <summary>
 /// Sets this source's clip to the click sound, which the Update loop replays, and spawns a
 /// separate click-sound object.
 /// </summary>
 public void KlickSound () {
  audio.clip = mouseKlickSound;
      Instantiate(klickSound, transform.position, Quaternion.identity);}
 /// <summary>
 /// Undoes OpenMenu: hides the menu, unmutes the player audio, turns blur off, restores the saved
 /// time scale and gives the paused sources the sound effect volume again.
 /// </summary>
 public void ResumeGame() {
     selectedKey=null;
      this.KlickSound();
      controllerNavigation=false;
     GameObject.Find("PauseMusic").audio.Stop();
     pauseMenu = false;
     showGui = false;
     ColorBlind();
     // Toggles the music layers back, since OpenMenu toggled them once.
     AudioPlayer();
     if(!isMultiplayer)
     {
     GameObject.Find("Player").audio.mute = false;
     
     (gameCamera.GetComponent("BlurEffect") as Behaviour).enabled= false;
     }
     else
     {
     GameObject.Find("Player1").audio.mute = false;
     GameObject.Find("Player2").audio.mute = false;
     (GameObject.Find("Camera1").GetComponent("BlurEffect") as Behaviour).enabled= false;
     (GameObject.Find("Camera2").GetComponent("BlurEffect") as Behaviour).enabled= false;
     }
     bulletPointRect.Set(-100,-100,1,1);
     // Uses scoreManager, which OnLevelWasLoaded looked up for the gameplay scenes.
     Time.timeScale = scoreManager.currentTimeScale;
      
     GameObject[] gos;
     // Sources tagged "Volume0WhenPause" are silenced by OpenMenu and brought back here.
     gos = GameObject.FindGameObjectsWithTag("Volume0WhenPause");
     foreach (GameObject go2 in gos)
      go2.GetComponent<AudioSource>().volume = soundfxVolume;
     
     

 }
 /// <summary>
 /// Pauses the game and shows the pause menu, with the gamepad cursor placed on its first button.
 /// </summary>
 public void OpenMenu() {
     lastKey=null;
     // Puts the cursor on the top-left of "Return to game"; lastKey is null, so that button is
     // selected on the next pass.
     mouseRect=new Rect(startButton.xMin,startButton.yMin,mouseRect.width,mouseRect.height);
     controllerNavigation=true;
     this.KlickSound();
     showGui = true;
     AudioPlayer();
     GameObject.Find("PauseMusic").audio.Play();
     // The current time scale must be saved before it is set to 0; ResumeGame and the pause menu's
     // main-menu action restore it from here.
     scoreManager.currentTimeScale = Time.timeScale;
     Time.timeScale = 0;
     // Mutes the first music layer, which AudioPlayer's toggle may change again.
     music.musicLayers[0].audio.mute = true;
     pauseMenu = true;
     if(!isMultiplayer)
     {
     GameObject.Find("Player").audio.mute = true;
     (gameCamera.GetComponent("BlurEffect") as Behaviour).enabled= true;
     }
     else
     {
     GameObject.Find("Player1").audio.mute = true;
     (GameObject.Find("Camera1").GetComponent("BlurEffect") as Behaviour).enabled= true;
     GameObject.Find("Player2").audio.mute = true;
     (GameObject.Find("Camera2").GetComponent("BlurEffect") as Behaviour).enabled= true;
     }
     
     GameObject[] gos;
     gos = GameObject.FindGameObjectsWithTag("Volume0WhenPause");
     foreach (GameObject go2 in gos)
      go2.GetComponent<AudioSource>().volume = 0;
 }
 
 /// <summary>
 /// Opens options with controls that show the saved resolution, windowed mode and the current vsync
 /// state.
 /// </summary>
 public void ShowOptions() {
     bulletPointRect.Set(-100,-100,1,1);
     controllerNavigation=true;
      controllerNavigation=true;
     music.options = true;
     showGui = false;
     showOptions = true;
     pauseMenu = false;
     // Reloads the saved index, so unapplied resolution changes from a previous visit are dropped.
     currentResolution=PlayerPrefs.GetInt("ResolutionIndex");
     if(PlayerPrefs.GetInt("WindowedMode")==0){
      windowedModeToggleTexture=windowedOff;
      windowedMode=false;
     }
     else
     {
      windowedModeToggleTexture=windowedOn;
      windowedMode=true;
     }
     // Updates the vsync preference from the real quality setting, so the toggle starts in the
     // current state.
     if(QualitySettings.vSyncCount == 1)
     {
     PlayerPrefs.SetInt("vSync",1);
     vSyncToggleTexture=windowedOff;
     }
     else
     {
     vSyncToggleTexture=windowedOn;
     PlayerPrefs.SetInt("vSync",0);
     }
    
 }
 
 /// <summary>
 /// Closes options, goes back to the title menu or to the pause menu, and saves both volumes.
 /// </summary>
 public void CloseOptions() {
     this.KlickSound();
     music.options = false;
     showOptions = false;
     showGui = true;
     bulletPointRect.Set(-100,-100,1,1);
     // Outside the title menu, closing options means returning to the pause menu, and the player
     // audio gets the new effect volume.
     if(currentLevel != 3){
     if(!isMultiplayer){
      GameObject.Find("Player").audio.volume = soundfxVolume;
      pauseMenu = true;}
      else
      {
        GameObject.Find("Player1").audio.volume = soundfxVolume;
        GameObject.Find("Player2").audio.volume = soundfxVolume;
        pauseMenu = true;
      }
     }
     // The flag makes Start use these values in later runs instead of the defaults.
     PlayerPrefs.SetFloat("MusicVolume",musicVolume);
     PlayerPrefs.SetFloat("SoundVolume",soundfxVolume);
     PlayerPrefs.SetInt("changedAudioSettings",1);
 
 
 }    
 
 /// <summary>
 /// Toggles all music layers: the first call after a scene load mutes them, since audioPlays is
 /// false then, and the next call unmutes them. OpenMenu and ResumeGame each call it once.
 /// </summary>
 public void AudioPlayer() {

 int index = 0;
 if(GameObject.Find("ScoreManager2").GetComponent<ScoreManager>().life <=0)
 {
 index =1;
 for (index=1 ; index < music.musicLayers.Length;index++)
 music.musicLayers[index].audio.mute = true;
 }

 if (!audioPlays) {
  audioPlays = true;
  for (index=0 ; index < music.musicLayers.Length;index++)
   music.musicLayers[index].audio.mute = true;
 }
 else if (audioPlays) {
  audioPlays = false;
  for (index=0 ; index < music.musicLayers.Length;index++)
   music.musicLayers[index].audio.mute = false;
 }
  
}


public void PlayButtonSound () {
}
public void ColorBlind() {
}
/// <summary>
/// Sets the two player cameras' viewports from the stored layout, only in scene 10; the rects are
/// normalized screen fractions.
/// </summary>
public void SetMultiPlayerCamera()
{
if(currentLevel==10){
 Camera camLeft=GameObject.Find("Camera1").GetComponent<Camera>();
 Camera camRight=GameObject.Find("Camera2").GetComponent<Camera>();
 Camera fullCam=GameObject.Find("FullScreenCamera").GetComponent<Camera>();

   int sidesSetting=PlayerPrefs.GetInt("multiPlayerCameraSetting");
  
     // Layout 0: two side-by-side views, each 48% of the width and height, starting a quarter of
     // the way up the screen.
     if(sidesSetting ==0){
      camLeft.enabled=true;
      camRight.enabled=true;
      fullCam.enabled=false;
      camLeft.rect=new Rect(0.010f , 0.25f , 0.48f , 0.48f);
      camRight.rect=new Rect(0.51f , 0.25f , 0.48f , 0.48f);
      camLeft.orthographicSize=75;
      camRight.orthographicSize=75;
     
      }
      else
      if(sidesSetting == 1){
      // Layout 1: full-height left and right halves with a 1% gap and a wider orthographic view.
      camLeft.enabled=true;
      camRight.enabled=true;
      fullCam.enabled=false;
      camLeft.rect=new Rect(0 , 0 , 0.50f , 1.0f);
      camRight.rect=new Rect(0.51f , 0 , 0.49f , 1.0f);
      camLeft.orthographicSize=100;
      camRight.orthographicSize=100;
      }
      else
      if(sidesSetting == 2){
      // Layout 2: the first camera on the top half and the second on the bottom, zoomed in to size
      // 45.
      camLeft.enabled=true;
      camRight.enabled=true;
      fullCam.enabled=false;
      camLeft.rect=new Rect(0.0f , 0.500f , 1.0f , 0.5f);
      camRight.rect=new Rect(0 , 0 , 1.0f , 0.49f);
      camLeft.orthographicSize=45;
      camRight.orthographicSize=45;
      }
      else
      if(sidesSetting == 3)
      {
      // Layout 3: a single full-screen camera instead of the split. The option cycle only reaches
      // 0 to 2.
      camLeft.enabled=false;
      camRight.enabled=false;
      fullCam.enabled=true;
      }
    }
}
}
