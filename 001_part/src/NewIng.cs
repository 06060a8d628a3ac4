/*
 * Shows a New Ingredient card between levels. Start lays out the next button, the ingredient
 * picture and a full-screen background once, from the screen size. showIngradient picks the
 * caption and picture and turns the card on. The next button fades to black, and half a second
 * later nextLevel hides the card, fades back in and moves to the next level. INSTANCE is static,
 * so Start must run before showIngradient.
 */
using UnityEngine;
using System.Collections;

public class NewIng : MonoBehaviour {

  private Texture2D ingradientTexture;
  private bool show = false;

  private Texture2D nextTexture;

  public Rect nextTextureRect;

  private static NewIng INSTANCE;

  private Rect backRect = new Rect(0,0,0,0);

  private Rect ingredientRect = new Rect(0,0,256,256);

  private string captionText = "Chees";

	public void Start () {
		NewIng.INSTANCE = this;
  
   nextTexture = Resources.Load("Menu/PlayButton") as Texture2D;

      nextTextureRect.x = 700 * Core.screenW;

      nextTextureRect.y = 390 * Core.screenH;

      nextTextureRect.width = 76 * Core.screenW;
      nextTextureRect.height = 76 * Core.screenH;

      ingredientRect.width *= Core.screenW;
      ingredientRect.height *= Core.screenH;


      ingredientRect.x = Mathf.FloorToInt(Screen.width / 2 - ingredientRect.width / 2);
      ingredientRect.y = Mathf.FloorToInt(Screen.height / 2 - ingredientRect.height / 2);

      float textureWidth = Style.NewIngredientBackTexture.width;
      float screenWidth = Screen.width;

      // Fits the background to the screen width and keeps its aspect ratio. For example, a
      // 1024-wide texture on an 800-wide screen gives a scale of 1.28, so 1024x768 becomes
      // 800x600.
      float scale = textureWidth/screenWidth;

      backRect = new Rect(0,0,Style.NewIngredientBackTexture.width/scale,Style.NewIngredientBackTexture.height/scale);

      // When fitting the width leaves the image shorter than the screen, it is refit by height
      // instead. It then fills the screen height and is wider than the screen.
      if(backRect.height<Screen.height){
        
      
      	textureWidth = Style.NewIngredientBackTexture.height;
	      screenWidth = Screen.height;
	
	      scale = textureWidth/screenWidth;

        backRect.width = Style.NewIngredientBackTexture.width/scale;
        backRect.height = Style.NewIngredientBackTexture.height/scale;

      }

      // Centring an oversized background gives negative offsets, so the overflow is cut equally
      // from both edges.
      backRect.x = Mathf.FloorToInt(Screen.width / 2 - backRect.width / 2);
      backRect.y = Mathf.FloorToInt(Screen.height / 2 - backRect.height / 2);
  
  }

  void OnGUI() {

    if(!show)
      return;
  
    Graphics.DrawTexture(backRect, Style.NewIngredientBackTexture);
    Graphics.DrawTexture(new Rect(Screen.width/2-Style.ribbonTexture.width/2,60,Style.ribbonTexture.width,Style.ribbonTexture.height), Style.ribbonTexture);

    

    Graphics.DrawTexture(ingredientRect, ingradientTexture);  

     Style.titleLabelNewColor();

     GUI.Label(new Rect(0,60, Screen.width, 76), "New Ingredient");
 

    if(GUI.Button(nextTextureRect,nextTexture)) {
    	CameraFade.INSTANCE.SetScreenOverlayColor(new Color(0,0,0,0));
    				
    	CameraFade.INSTANCE.StartFade(new Color(0,0,0,1),0.5f); 
    	
      StartCoroutine(nextLevel());
    }
  }


  /// <summary>
  /// Waits for the 0.5-second fade to black, so the card is hidden and the level changes while the
  /// screen is dark.
  /// </summary>
  IEnumerator nextLevel(){
  
  	yield return new WaitForSeconds(0.5f);

  	
              show = false;
  	CameraFade.INSTANCE.SetScreenOverlayColor(new Color(0,0,0,1));
  	CameraFade.INSTANCE.StartFade(new Color(0,0,0,0),0.5f); 
  
  	Core.nextLevel();
  }


  void Update() {
  
  }

  /// <summary>
  /// An unknown name keeps the previous caption and picture but still shows the card.
  /// </summary>
  public static void showIngradient(string name){
    if(name == "chees"){
      INSTANCE.captionText = "Chees";
      INSTANCE.ingradientTexture = Style.NewIngredientCheesTexture;
    }else if(name == "tomato"){
      INSTANCE.captionText = "Tomato";
      INSTANCE.ingradientTexture = Style.NewIngredientTomatoTexture;
    }else if(name == "cucumber"){
      INSTANCE.captionText = "Cucumber";
      INSTANCE.ingradientTexture = Style.NewIngredientCucumberTexture;
    }else if(name == "ketchup"){
      INSTANCE.captionText = "Ketchup";
      INSTANCE.ingradientTexture = Style.NewIngredientKetchupTexture;
    }else if(name == "lettuce"){
      INSTANCE.captionText = "Lettuce";
      INSTANCE.ingradientTexture = Style.NewIngredientLettuceTexture;
    }
    
    INSTANCE.show = true;
  }

}
