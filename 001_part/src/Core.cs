/*
 * Sets up the game at startup and drives level flow. Start derives scale factors from an 800x480
 * layout, places the GUI textures and loads burger and level data, then initScreens builds the
 * helper GameObjects whose components handle screens, customers, grill and table. Other classes
 * reach the running instance and its flags through static members. startLevelWithNumber, nextLevel
 * and resetLevel all lead into startLevel, which enables ingredients, sets the money target and
 * clock, and starts the customers. endLevel runs whenever customers are reset: it stops play and
 * shows ads, and after the next level starts FixedUpdate hides them again in several steps.
 */
using System.Xml.XPath;
using UnityEngine;
using System.Collections.Generic;

public class Core : MonoBehaviour {

	/// <summary>
	/// Ratio of screen size to the 800x480 reference; a 1600x960 screen gives 2 for both, and
	/// positions authored for 800x480 are multiplied by these.
	/// </summary>
	static public float screenW = 1;
	static public float screenH = 1;
	
	/// <summary>
	/// Level being played; 1 to 18 form the normal cycle, and 100 selects a mode that customer
	/// generation, scoring and unlocking treat separately.
	/// </summary>
	static public int levelId = 0;
	
	static public bool pause = false;
	
	/// <summary>
	/// True only from startLevel until the level ends; customer removal checks it before ending a
	/// junior level.
	/// </summary>
	static public bool GAME_ACTIVE = false;
	
	private SoundClass _sound;
	
	public GameObject customerGenerator;
	
	private CustomerGeneratorClass _customerGenerator;
	
	private GameObject _clock;
	
	private ClockAnimation _clockClass;
	
	private MoneyDisplay _moneyClass;
	
	private GameObject _burger;
	
	private BurgerClass _burgerClass;
	
	private GameObject _table;
	
	private GameObject _endScreenObject;
	
	private EndScreenClass _endScreen;
	
	private LevelMenu _levelScreen;
	
	private StartScreen _startScreen;
	
	private PauseScreen _pauseScreen;
	
	private OptionsScreen _optionsScreen;
	
	private TargetTip _targetTip;
	
	private CameraFade _cameraFade;

	private RateAsk _rateAsk;
	
	private CupScreen _cupScreeen;
	
	private HelpScreen _HelpScreen;
	
	private GameObject _particleScreenObject;
	
	private ParticleEffectLayer _particleScreen;
	
	public GUITexture backImage;
	
	public GUITexture displayImage;
	
	public GUITexture clockImage;
	
	private AdLink link;
	
	private LevelsData levels = new LevelsData();
	
	private BurgerTypes burgers = new BurgerTypes();
	
	private Texture2D fingerTexture;
	
	private Texture2D finger2Texture;
	
	private Rect fingerRect = new Rect(0, 0, 256, 256);
		
	private string testString = string.Empty;
	
	/// <summary>
	/// When true, a customer who leaves unhappy removes a clock heart, and a level ends once all
	/// its scripted customers are gone.
	/// </summary>
	static public bool JUNIOR = true;
	
	/// <summary>
	/// Set first thing in Start so the static level methods can reach the scene instance.
	/// </summary>
	static public Core INSTANCE;
	
	/// <summary>
	/// Fixed steps left in the ad-hiding countdown started by hideAds; zero means idle.
	/// </summary>
	private int hideAdsCounter;
	
	private bool fingerClick;
	
	static private readonly int X = 100;
	
	static private readonly int Y = 100;
	
	static private readonly int BUTTON_WIDTH = 200;
	
	static private readonly int BUTTON_HEIGHT = 80;
	
	public void Start(){
		
		INSTANCE = this;
		
		screenW = Screen.width/800.0f;
		
		screenH = Screen.height/480.0f;
		
		Style.initTextures();
	    
		Style.initFonts();
		
		Application.targetFrameRate = 60;
		
		_sound = new SoundClass();
		
		// Insets are given in 800x480 units and scaled by screenW and screenH.
		displayImage.pixelInset = new Rect(205*screenW, 395*screenH, 128*screenW, 58*screenH);

		backImage.pixelInset = new Rect( 0, 195*screenH, Screen.width, Screen.height - 195*screenH );
		
		clockImage.pixelInset = new Rect( 452*screenW, -111*screenH, 79*screenW, 80*screenH );
		
		// Both data tables are loaded before any level can start.
		burgers.Start();
		
		levels.Start();
		
		initScreens();
		
		// Runs after initScreens, which adds the SoundClass component and calls its Start.
		SoundClass.INSTANCE.playMenu();
	}
	
	private static readonly Dictionary < string, string > appIds = new Dictionary < string, string > {
		{"Android", "YOUR_REVMOB_APP_ID"}
	};
	
	/// <summary>
	/// Builds the scene objects, adding components by type name. ClockAnimation, SoundClass and
	/// NewIng have Start called here directly, so they are ready before Core.Start finishes; the
	/// others start on Unity's own schedule.
	/// </summary>
	private void initScreens(){

		_clock = new GameObject();
		
		_clockClass = _clock.AddComponent("ClockAnimation") as ClockAnimation;
		
		_clockClass.Start();
		
		_moneyClass = _clock.AddComponent("MoneyDisplay") as MoneyDisplay;
		
		customerGenerator = new GameObject();
		
		// Replaces the SoundClass created in Start with one that lives on the customer generator
		// object.
		_sound = customerGenerator.AddComponent("SoundClass") as SoundClass;
		
		_sound.Start();
		
		_customerGenerator = customerGenerator.AddComponent("CustomerGeneratorClass") as CustomerGeneratorClass;
		
		_endScreenObject = new GameObject();
		
		_endScreen = _endScreenObject.AddComponent("EndScreenClass") as EndScreenClass;
		
		_levelScreen = _endScreenObject.AddComponent("LevelMenu") as LevelMenu;
		
		_startScreen = _endScreenObject.AddComponent("StartScreen") as StartScreen;
		
		_pauseScreen = _endScreenObject.AddComponent("PauseScreen") as PauseScreen;
		
		_optionsScreen = _endScreenObject.AddComponent("OptionsScreen") as OptionsScreen;
		
		_targetTip = _endScreenObject.AddComponent("TargetTip") as TargetTip;
		
		_cameraFade = _endScreenObject.AddComponent("CameraFade") as CameraFade;

		_rateAsk = _endScreenObject.AddComponent("RateAsk") as RateAsk;
		
		_cupScreeen = _endScreenObject.AddComponent("CupScreen") as CupScreen;
		
		_HelpScreen = _endScreenObject.AddComponent("HelpScreen") as HelpScreen;
		
		NewIng _newIngClass = _endScreenObject.AddComponent("NewIng") as NewIng;
		
		_newIngClass.Start();

		_burger = new GameObject();
		
		_burgerClass = _burger.AddComponent("BurgerClass") as BurgerClass;
		
		_burgerClass.grill = _burger.AddComponent("GrillClass") as GrillClass;
		
		_burger.AddComponent("GrillCleaner");
		
		_table = new GameObject();
		
		_table.AddComponent("CoinClass");
		
		_table.AddComponent("TableClass");
		
		_particleScreenObject = new GameObject();
		
		_particleScreen = _particleScreenObject.AddComponent("ParticleEffectLayer") as ParticleEffectLayer;
	}
	
    /// <summary>
    /// CustomerGeneratorClass.reset calls this, so it runs at each level end and each reset of the
    /// customers.
    /// </summary>
    public static void endLevel() {

		BurgerClass.reset();
		
		GAME_ACTIVE = false;
		
		AdvertisementHandler.ShowAds();
    }
    
	/// <summary>
	/// Advances with wraparound: finishing level 18 makes levelId 19, which becomes 1.
	/// </summary>
	public static void nextLevel() {
		
		CoinClass.reset();
		
		levelId += 1;
		
		if(levelId == 19)
			levelId = 1;
		
		INSTANCE.startLevel(levelId);
    }
    
    public static void resetLevel() {
		
		CoinClass.reset();

		INSTANCE.startLevel(levelId);
    }
    
    public static void unlockNextLevel(int stars) {
		
		INSTANCE.unlockLevel(stars);
	}
	
	/// <summary>
	/// Keeps the best star count for the current level at index levelId - 1, so level 3 writes
	/// levelStars[2]. The next level's entry changes only when it holds 10, which becomes 0. Level
	/// 100 returns without saving.
	/// </summary>
	private void unlockLevel(int stars) {
	
		if(levelId == 100)
			return;
		
		if(LevelsData.levelStars[levelId - 1] < stars)
			LevelsData.levelStars[levelId - 1] = stars;
		
		if(LevelsData.levelStars[levelId] == 10)
			LevelsData.levelStars[levelId] = 0;
		
		LevelsData.saveStars();
	}
	
	/// <summary>
	/// LevelsData.reset runs before levelId changes and before the level starts; the menu music
	/// stops afterward.
	/// </summary>
	public static void startLevelWithNumber(int _levelId) {
		
		LevelsData.reset();
		
		levelId = _levelId;
		
		CoinClass.reset();
		
		INSTANCE.startLevel(levelId);
		
		SoundClass.INSTANCE.stopMenu();
	}
    
    /// <summary>
    /// Each ingredient appears only on levels strictly above its start level: with a start level of
    /// 3 it shows from level 4 on.
    /// </summary>
    private void startLevel(int levelId) {
		
		if((levelId) > TableClass.startLevelLettuce)
			TableClass.drawLettuce = true;
		else
			TableClass.drawLettuce = false;
		
		if((levelId) > TableClass.startLevelCheese)
			TableClass.drawCheese = true;
		else
			TableClass.drawCheese = false;
		
		if(levelId > TableClass.startLevelCucumber)
			TableClass.drawCucumber = true;
		else
			TableClass.drawCucumber = false;
		
		if((levelId) > TableClass.startLevelTomato)
			TableClass.drawTomato = true;
		else
			TableClass.drawTomato = false;
		
		if((levelId) > TableClass.startLevelKetchup)
			TableClass.drawKetchup = true;
		else
			TableClass.drawKetchup = false;

		// The level price, truncated to int, becomes the money target; money restarts at 0 and the
		// clock at the level's time, before customers begin.
		MoneyDisplay.setTarget((int)LevelsData.INSTANCE.getLevelPrice(levelId));
		MoneyDisplay.setValue(0);
		_customerGenerator.startLevel(levelId);
		ClockAnimation.reset(LevelsData.getLevelTime(levelId));
		GAME_ACTIVE = true;
		// Starts the countdown that hides the ads shown at the previous level end.
		hideAds();
    }
    
	void hideAds() {
		
		hideAdsCounter = 60;
	}
	
	/// <summary>
	/// With hideAdsCounter set to 60, HideAds is called at 50, 40, 30, 20 and 1, five calls over 60
	/// fixed steps, after which the counter rests at 0.
	/// </summary>
	void FixedUpdate() {
	
		if(hideAdsCounter == 0)
			return;
		
		if(hideAdsCounter == 50 || hideAdsCounter == 40 || hideAdsCounter == 30 || hideAdsCounter == 20 || hideAdsCounter == 1)
			AdvertisementHandler.HideAds();
		
		hideAdsCounter -= 1;
	}
	
	/// <summary>
	/// Lower GUI depth draws on top, so this sits far above the customers drawn at 1100.
	/// </summary>
	private void OnGUI() {
		
		GUI.depth = -2110;
	}

	/// <summary>
	/// Converts the mouse position, whose y counts from the bottom, to GUI coordinates counting
	/// from the top, and places the 256x256 finger rect so the pointer sits 128 from its left edge
	/// and 64 from its top.
	/// </summary>
	void Update() {
		
		fingerRect.x = Input.mousePosition.x - 128;
		
		fingerRect.y = Screen.height - Input.mousePosition.y - 64;
		
		if (Input.GetMouseButtonDown(0))
			fingerClick = true;
		else if (Input.GetMouseButtonUp(0))
			fingerClick = false;
	}

	void Awake () {
	
		Debug.Log ("Creating RevMob Session");
	}

	public void showShowPopupAd () {
		if (Application.platform == RuntimePlatform.Android) {
		}
	}

	public void showFullScreenAd () {
		if (Application.platform == RuntimePlatform.Android) {
		}
	}
	
	/// <summary>
	/// Ad event callbacks: each stores a short status in testString, and those through
	/// UserClosedTheAd also log it.
	/// </summary>
	public void AdDidReceive (string revMobAdType) {
		testString = "Ad did receive.";
		Debug.Log ("Ad did receive.");
	}
	
	public void AdDidFail (string revMobAdType) {
		testString = "Ad did fail.";
		Debug.Log ("Ad did fail.");
	}
	
	public void AdDisplayed (string revMobAdType) {
		testString = "Ad displayed.";
		Debug.Log ("Ad displayed.");
	}
	
	public void UserClickedInTheAd (string revMobAdType) {
		testString = "Ad clicked.";
		Debug.Log ("Ad clicked.");
	}
	
	public void UserClosedTheAd (string revMobAdType) {
		testString = "Ad closed.";
		Debug.Log ("Ad closed.");
	}
	
	public void InstallDidReceive (string revMobAdType) {
		testString = "InstallDidReceive";
	}
	
	public void InstallDidFail (string revMobAdType) {
		testString = "InstallDidFail";
	}
}
