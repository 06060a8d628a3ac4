/*
 * Pause overlay: the static show() stops the game through Core.pause and SoundClass, shows ads and
 * makes OnGUI draw four buttons for continuing, the level menu, options or the start menu.
 * INSTANCE is set in Start, so show and showButtons work only after that. The four AnimatedButton
 * objects are shown and hidden along with the overlay, and leaving for a menu keeps the overlay up
 * for half a second before hiding it.
 */
using UnityEngine;
using System.Collections;

public class PauseScreen : MonoBehaviour {
	
	private bool visible;
	private Texture2D backTexture;	
	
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
	
	public static PauseScreen INSTANCE;
	
	private float hideDelay;
	
	void Start(){
		INSTANCE = this;
		
		// A 1x1 half-transparent black texture; Apply uploads the pixel set by SetPixel.
		backTexture = new Texture2D(1,1, TextureFormat.ARGB32, false);
		backTexture.SetPixel(0,0,new Color (0, 0, 0, 0.5f));
		backTexture.Apply();
		
		_button1 = new GameObject();
		_button1Class = _button1.AddComponent("AnimatedButton") as AnimatedButton;
		_button1Class.setDepth(-10);
		_button1Class.setTitle ("Continue");
		_button1Class.setTexture (Style.button1Texture, 20, 20, 240, 80);
		
		_button2 = new GameObject();
		_button2Class = _button2.AddComponent("AnimatedButton") as AnimatedButton;
		_button2Class.setTitle ("Levels");
		_button2Class.setTexture (Style.button1Texture, 20, 110, 220, 80);

		_button3 = new GameObject();
		_button3Class = _button3.AddComponent("AnimatedButton") as AnimatedButton;
		_button3Class.setTitle ("Options");
		_button3Class.setTexture (Style.button1Texture, 20, 200, 220, 80);
		
		_button4 = new GameObject();
		_button4Class = _button4.AddComponent("AnimatedButton") as AnimatedButton;
		_button4Class.setTitle ("Menu");
		_button4Class.setTexture (Style.button1Texture, 20, 290, 220, 80);		
	}
	
	void Update(){
		
	}
	
	void OnGUI(){		
		if(!visible){
			return;
		}
		// Rectangles are laid out in reference units scaled by Core.screenW and Core.screenH,
		// stacked 100 units apart.
		if(GUI.Button(new Rect(0*Core.screenW, 0*Core.screenH, 300*Core.screenW, 80*Core.screenH), Style.button1Texture)){
			Core.pause = false;
			SoundClass.resume();
			hideScreen();
		} 
		
		if(GUI.Button(new Rect(0*Core.screenW, 100*Core.screenH, 300*Core.screenW, 80*Core.screenH), Style.buttonTexture)){
			ClockAnimation.pause();
			CustomerGeneratorClass.INSTANCE.reset();
			Core.pause = false;
			SoundClass.resume();
			backToLevelMenu();
		} 
		
		if(GUI.Button(new Rect(0*Core.screenW, 200*Core.screenH, 300*Core.screenW, 80*Core.screenH), Style.buttonTexture)){
			// Options hides the overlay and buttons but leaves Core.pause set, so the game stays
			// paused while the options screen is open.
			visible = false;
			_button1Class.hideFast();
			_button2Class.hideFast();
			_button3Class.hideFast();
			_button4Class.hideFast();
			OptionsScreen.pause = true;
			OptionsScreen.INSTANCE.showScreen();
		} 
		
		if(GUI.Button(new Rect(0*Core.screenW, 300*Core.screenH, 300*Core.screenW, 80*Core.screenH), Style.buttonTexture)){
			ClockAnimation.pause();
			CustomerGeneratorClass.INSTANCE.reset();
			Core.pause = false;
			SoundClass.resume();
			backToStartMenu();
		} 
		
		// Drawn after the four buttons, so they get a click first; this empty full-screen button
		// takes clicks anywhere else.
		GUI.Button (new Rect(0, 0, Screen.width, Screen.height), string.Empty);
		Graphics.DrawTexture (new Rect(0, 0, Screen.width, Screen.height), Style.blackTexture);			
	}
	
	private void backToStartMenu(){
		StartScreen.show();
		
		StartCoroutine(backToLevelMenuTimer());
	}
	
	private void backToLevelMenu(){
		LevelMenu.showScreen();
		
		StartCoroutine(backToLevelMenuTimer());
	}	
	
	/// <summary>
	/// Keeps the overlay drawn for 0.5 seconds after the level or start menu is asked to show, then
	/// hides it and its buttons at once.
	/// </summary>
	private IEnumerator backToLevelMenuTimer(){
		yield return new WaitForSeconds(0.5f);
		visible = false;
		hideButtons(0f);
	}
	
	private void showScreen(){
		visible = true;
		AdvertisementHandler.ShowAds();
	}		
	
	private void hideScreen(){
		visible = false;
		hideButtons(0f);
		AdvertisementHandler.HideAds();
	}
	
	private void hideButtons(float delay){
		if(delay==0){
			_button1Class.hideFast();
			_button2Class.hideFast();
			_button3Class.hideFast();
			_button4Class.hideFast();				
		}else{
			// The delay goes through a field; StartCoroutine runs hideButtonsDelay up to its first
			// yield right away, so the value is read before another call could change it.
			hideDelay = delay;
			StartCoroutine(hideButtonsDelay());		
		}	
		
	}
	
	private IEnumerator hideButtonsDelay(){
		
		yield return new WaitForSeconds(hideDelay);
		
		_button1Class.hideFast();
		_button2Class.hideFast();
		_button3Class.hideFast();
		_button4Class.hideFast();		
	}	
	
	public static void show(){	
		Core.pause = true;
		SoundClass.pause();
		INSTANCE.showScreen();		
		INSTANCE._button1Class.showFast();
		INSTANCE._button2Class.showFast();
		INSTANCE._button3Class.showFast();
		INSTANCE._button4Class.showFast();
	}		
	
	
	/// <summary>
	/// Brings the overlay and buttons back without setting Core.pause, pausing sound or showing
	/// ads.
	/// </summary>
	public static void showButtons(){	
		INSTANCE.visible = true;
		INSTANCE._button1Class.showSuperFast();
		INSTANCE._button2Class.showSuperFast();
		INSTANCE._button3Class.showSuperFast();
		INSTANCE._button4Class.showSuperFast();
	}	
}
