/*
 * Runs an options screen with effect and music volume sliders and a vibration toggle, all bound to
 * LevelsData fields. While visible, OnGUI edits the values and Update passes them through the
 * LevelsData setters and on to SoundClass. The menu button hides the screen. It returns to the
 * pause buttons or to the start menu, depending on the static pause flag, which callers set before
 * showScreen.
 */
using UnityEngine;
using System.Collections;

public class OptionsScreen : MonoBehaviour
{
  private bool visible = false;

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


  private GUIStyle VerticalScrollbarThumbStyle = new GUIStyle();
  private GUIStyle VerticalScrollbarThumbStyle2 = new GUIStyle();

  private GUIStyle toggleStyle = new GUIStyle();

  public static OptionsScreen INSTANCE;

  public static bool pause = false;

  private void Start()
  {
    OptionsScreen.INSTANCE = this;

    toggleStyle.normal.background = Style.button1Texture;
    toggleStyle.onNormal.background = Style.button1aTexture;

    VerticalScrollbarThumbStyle2.normal.background = Style.button1Texture;
    VerticalScrollbarThumbStyle2.active.background = Style.button1Texture;
    VerticalScrollbarThumbStyle2.hover.background = Style.button1Texture;
    VerticalScrollbarThumbStyle2.focused.background = Style.button1Texture;
    VerticalScrollbarThumbStyle2.fixedHeight = 80;
    VerticalScrollbarThumbStyle2.fixedWidth = 80;
    
    // Seeds the last-seen vibration value, so that switching the toggle on later counts as a
    // change.
    prevVibration = LevelsData.vibration;
  }

  bool prevVibration;

  private void Update()
  {
  	if(!visible)
  		return;
  	
  	LevelsData.setEffectVolume(LevelsData.effectVolume);
    LevelsData.setSoundVolume(LevelsData.soundVolume);

    LevelsData.setVibration(LevelsData.vibration);

    // Vibrates once, on the frame the toggle goes from off to on, as a preview. Turning it off, or
    // leaving it on, does not vibrate.
    if(prevVibration != LevelsData.vibration && LevelsData.vibration)
      Handheld.Vibrate ();

    prevVibration = LevelsData.vibration;

    SoundClass.setEffectVolume(LevelsData.effectVolume);
  }


  private void OnGUI()
  {  if(!visible)
  		return;

    Graphics.DrawTexture(new Rect(0f,0f, (float) Screen.width, (float) Screen.height), Style.blackTexture);		

    Style.setScaleMatrix();

    // The 5-pixel borders keep the track ends from stretching when the texture is drawn 480 wide.
    Graphics.DrawTexture(new Rect(160f,95f,480,20), Style.sliderBackTexture, 5, 5, 5, 5);				
    
    Graphics.DrawTexture(new Rect(160f,215f,480,20), Style.sliderBackTexture, 5, 5, 5, 5);				
 		      
    // These assignments change GUI.skin itself. The slider background becomes an empty style, so
    // only the drawn track shows, and the thumb becomes the fixed 80x80 button texture.
    GUI.skin.horizontalSlider = VerticalScrollbarThumbStyle;
    GUI.skin.horizontalSliderThumb = VerticalScrollbarThumbStyle2;

    LevelsData.effectVolume = GUI.HorizontalSlider(new Rect(150f,70f,500f,80f), LevelsData.effectVolume, 0f, 1f);
    
    LevelsData.soundVolume = GUI.HorizontalSlider(new Rect(150f,190f,500f,80f), LevelsData.soundVolume, 0f, 1f);

    SoundClass.INSTANCE.updateSoundVolume();

    LevelsData.vibration = GUI.Toggle(new Rect(150f, 300f, 80,80), LevelsData.vibration, string.Empty, toggleStyle);

    if(GUI.Button (new Rect(20,400,76,76),Style.MenuButton)) {
    
    	if(pause){
    		visible = false;
  			PauseScreen.showButtons();
    	}else{
    		visible = false;
        StartScreen.fastButtonShow();
      }
    }

      Style.titleLabelColor();

    GUI.Label(new Rect(0,20,800,80),"Effect");
    
      GUI.Label(new Rect(0,140,800,80),"Music");

      GUI.Label(new Rect(0,305,800,80),"Vibration");


    Style.resetScaleMatrix();

    // An invisible full-screen button whose result is ignored. It takes clicks on the rest of the
    // screen that the controls above did not use.
    GUI.Button (new Rect (0,0,Screen.width,Screen.height),string.Empty);

  }

  private void backToStartMenu()
  {
    StartScreen.show();

    StartCoroutine (backToLevelMenuTimer());
  }
  private void backToLevelMenu()
  {
   
    LevelMenu.showScreen();

    StartCoroutine (backToLevelMenuTimer());
  }
  /// <summary>
  /// Keeps this screen drawn for half a second while the next menu appears, then hides it.
  /// </summary>
  private IEnumerator backToLevelMenuTimer()
  {
    yield return (object) new WaitForSeconds(0.5f);

visible = false;

  }

  public void showScreen()
  {
    
        visible = true;

  }

  private void hideScreen()
  {
   
    visible = false;
  }
}
