/*
 * Runs the main menu: a background with Career, Free play, Help and Options, plus two
 * cross-promotion images that alternate and open store pages. initButtons loads textures, creates
 * the animated button objects and, on devices, starts the ad banner. The clicks themselves come
 * from separate invisible buttons laid over that art in OnGUI. Choosing Career or Free play starts
 * Do, which after half a second destroys the buttons, switches the promo and hides the menu. show
 * rebuilds everything through initButtons.
 */
using UnityEngine;
using System.Collections;

public class StartScreen : MonoBehaviour
{
  const string Address = "http://twitter.com/intent/tweet";	

  private Texture2D backgroundTexture;
    private Rect backgroundTextureRect;

    private GameObject _button1;
    private AnimatedButton _button1Class;

    private GameObject _button2;
    private AnimatedButton _button2Class;

    private GameObject _button3;
    private AnimatedButton _button3Class;

    private GameObject _button4;
    private AnimatedButton _button4Class;
    
    private GameObject _button5;
    private AnimatedButton _button5Class;

    private GameObject _button6;
    private AnimatedButton _button6Class;

    private Texture2D _appIcon;
    private Texture2D _appIcon2;
    private Texture2D promoIcon;
    private Texture2D promoIcon2;

    private int bannerID;

    public static StartScreen INSTANCE;

    private bool visible = true;

    // Set by the Career or Free play tap that is leaving the menu, so a second tap does nothing.
    private bool leaving;

    private void Start()
    {
        StartScreen.INSTANCE = this;
        
        this.initButtons();

    }

    private void initButtons()
    {
		// Unity objects test false once destroyed. After removeButtons, the next call builds
		// everything again; while the buttons exist, it returns at once.
		if(_button1)
			return;

        backgroundTexture = Resources.Load("Menu/MenuBackground") as Texture2D;
        // The background uses an 800x480 layout, scaled by Core's separate horizontal and vertical
        // factors.
        backgroundTextureRect.width = 800 * Core.screenW;
        backgroundTextureRect.height = 480 * Core.screenH;

      

        _appIcon = (Texture2D) Resources.Load ("Menu/feature");
             	  _appIcon2 = (Texture2D) Resources.Load ("Menu/feature2");

        promoIcon = (Texture2D) Resources.Load ("Menu/promoIcon1");
        promoIcon2 = (Texture2D) Resources.Load ("Menu/promoIcon2");

        _button1 = new GameObject();
        this._button1Class = _button1.AddComponent("AnimatedButton") as AnimatedButton;	
        _button1Class.setTitle("Career");
        _button1Class.setTexture(Style.button1Texture, 20, 20, 250, 80);
        _button1Class.show(40, 20);
        
        _button2 = new GameObject();
        this._button2Class = _button2.AddComponent("AnimatedButton") as AnimatedButton;	
        _button2Class.setTitle("Free play");
      	   _button2Class.setTexture(Style.button1Texture, 20, 120, 250, 80);
        _button2Class.show(40, 50);
        
        _button3 = new GameObject();
        this._button3Class = _button3.AddComponent("AnimatedButton") as AnimatedButton;	
        _button3Class.setTitle("Help");
      	   _button3Class.setTexture(Style.button1Texture, 20, 210, 250, 80);
        _button3Class.show(40, 70);

        _button4 = new GameObject();
        this._button4Class = _button4.AddComponent("AnimatedButton") as AnimatedButton;
        _button4Class.setTitle("Options");
      	   _button4Class.setTexture(Style.button1Texture, 20, 300, 250, 80);
        _button4Class.show(40, 90);

// The ad banner is only set up on a device, never in the editor.
if(!Application.isEditor){
      AdvertisementHandler.Instantiate("YOUR_AD_APP_ID", AdvertisementHandler.AdvSize.BANNER, AdvertisementHandler.AdvOrientation.VERTICAL, AdvertisementHandler.Position.BOTTOM, AdvertisementHandler.Position.CENTER_HORIZONTAL, true, AdvertisementHandler.AnimationInType.FADE_IN, AdvertisementHandler.AnimationOutType.FADE_OUT, AdvertisementHandler.LevelOfDebug.LOW);	
      AdvertisementHandler.EnableAds();
}
    }

    private void Update()
  {
  }

	void OnGUI() { 
	
		if(!visible)
			return;
			
			Style.levelMenu();
	
			GUI.depth = 100;
			
    GUI.DrawTexture (backgroundTextureRect, backgroundTexture);    
    
    // Career shows the level menu at once, but this menu stays until Do hides it half a second
    // later.
    if(GUI.Button(new Rect(20f*Core.screenW,20f*Core.screenH,255f*Core.screenW,92f*Core.screenH),string.Empty) && !leaving) {
      leaving = true;
      LevelMenu.showScreen();
      StartCoroutine(Do());    
    }

    if(GUI.Button(new Rect(20f*Core.screenW,120f*Core.screenH,255f*Core.screenW,82f*Core.screenH),string.Empty) && !leaving) {
      leaving = true;
       // Free play skips the level menu and starts level number 100 directly.
       Core.startLevelWithNumber(100);
      StartCoroutine(Do());    
    }
    
    if(GUI.Button(new Rect(20f*Core.screenW,210f*Core.screenH,255f*Core.screenW,82f*Core.screenH),string.Empty)) {
    	HelpScreen.INSTANCE.showScreen();
    }
    
    // Options only hides the animated buttons quickly and clears OptionsScreen.pause. Its back
    // button therefore returns here through fastButtonShow rather than to the pause screen.
    if(GUI.Button(new Rect(20f*Core.screenW,300f*Core.screenH,255f*Core.screenW,82f*Core.screenH),string.Empty)) {
      this._button1Class.hideFast();
      this._button2Class.hideFast();
      this._button3Class.hideFast();
      this._button4Class.hideFast();
      
      OptionsScreen.pause = false;
      OptionsScreen.INSTANCE.showScreen();
    }

    // Promo art is sized from a 450x268 layout by the ratio of screen width to 800. For example, a
    // 1600-wide screen doubles it to 900x536, pinned to the top-right corner.
    float adScale = (float) Screen.width / 800f;

    // bannerID chooses one of the two promo pairs; Do switches it between 0 and 1 each time the
    // menu is left.
    if(bannerID == 0)
      GUI.DrawTexture(new Rect(Screen.width - 450f*adScale, 0f, 450f*adScale, 268f*adScale), _appIcon);
    else
      GUI.DrawTexture(new Rect(Screen.width - 450f*adScale, 0f, 450f*adScale, 268f*adScale), _appIcon2);
                         	  	
                         	  	if(GUI.Button(new Rect(Screen.width - 450f*adScale, 0f, 450f*adScale, 268f*adScale),string.Empty)) {
                         	  	if(bannerID == 0)
                         Application.OpenURL("market://details?id=com.seltelio.boat");else
Application.OpenURL("market://details?id=com.seltelio.tractor");
                         	  	
                         	  	}
    // The 100x100 icon sits 20 scaled units from the right edge and 10 pixels below the large
    // image.
    if(bannerID == 0)
      GUI.DrawTexture(new Rect(Screen.width - 100f*adScale - 20f*adScale, 268f*adScale + 10f, 100f*adScale, 100f*adScale), promoIcon);
    else
      GUI.DrawTexture(new Rect(Screen.width - 100f*adScale - 20f*adScale, 268f*adScale + 10f, 100f*adScale, 100f*adScale), promoIcon2);
              	  	
              	  	if(GUI.Button(new Rect(Screen.width - 100f*adScale - 20f*adScale, 268f*adScale + 10f, 100f*adScale, 100f*adScale),string.Empty)) {
                         	  	if(bannerID == 0)
                         Application.OpenURL("market://details?id=com.seltelio.lumberjack");else
Application.OpenURL("market://details?id=com.seltelio.boat");
              	  	}
  }

  public static void Share( string text, string url, string related, string lang = "en")
	{
		Application.OpenURL(Address + 
		                    "?text=" + WWW.EscapeURL(text));
	}
	
	/// <summary>
	/// For each of the four menu buttons, calls kill, then destroys the component and its
	/// GameObject; it also unloads the background. initButtons must run again before the buttons
	/// are used.
	/// </summary>
	private void removeButtons(){
	    Resources.UnloadAsset(backgroundTexture);
	     this._button1Class.kill();
	    Destroy(this._button1Class);
	    DestroyObject(this._button1);
	      this._button2Class.kill();
	    Destroy(this._button2Class);
	    DestroyObject(this._button2);
	      this._button3Class.kill();
	    Destroy(this._button3Class);
	    DestroyObject(this._button3);
	      this._button4Class.kill();
	    Destroy(this._button4Class);
	    DestroyObject(this._button4);
	}

  /// <summary>
  /// Runs half a second after a Career or Free play tap. It removes the buttons, advances bannerID
  /// with wraparound (0 becomes 1, 1 becomes 0), hides the menu and clears leaving, so the next
  /// visit accepts taps.
  /// </summary>
  private IEnumerator Do()
  {
    yield return (object) new WaitForSeconds(0.5f);
    removeButtons();
    
    bannerID ++;
    if(bannerID > 1)
      bannerID = 0;

   this.visible = false;
   leaving = false;

  }

  public static void show()
  {
    StartScreen.INSTANCE.showScreen();
  }

  /// <summary>
  /// Plays the menu music, rebuilds the buttons if Do removed them and shows the menu, possibly
  /// with a full-screen ad.
  /// </summary>
  private void showScreen()
  {

  	 SoundClass.INSTANCE.playMenu();

	    initButtons();

    visible = true;
          	if(LevelsData.showFullBanner()){
          Core.INSTANCE.showFullScreenAd();
      }
  }

  /// <summary>
  /// Called by OptionsScreen when pause is false. The Options button only hid the buttons with
  /// hideFast, so they are shown again here without being rebuilt.
  /// </summary>
  public static void fastButtonShow()
  {
      	if(LevelsData.showFullBanner()){
          Core.INSTANCE.showFullScreenAd();
      }

    INSTANCE._button1Class.showSuperFast();
    INSTANCE._button2Class.showSuperFast();
    INSTANCE._button3Class.showSuperFast();
    INSTANCE._button4Class.showSuperFast();
  }
}
