/*
 * Keeps shared GUI assets and immediate-mode GUI presets as static state. initTextures loads
 * textures from Resources, builds two 1×1 solid-colour textures, gathers the twelve ingredient
 * textures into an ordered list, computes scale vectors from Core.screenW and Core.screenH, and
 * picks the active cup from a saved preference. initFonts loads the two fonts. The colour presets
 * change the global GUI.color and GUI.skin, so their settings stay in force for every later GUI
 * call until another preset replaces them. They assign UbuntuTitlingBold, so initFonts must run
 * first for a font to be set. The matrix methods set GUI.matrix to scale drawing or to undo that
 * scaling.
 */
using UnityEngine;
using System.Collections;

public class Style
{
	public static Font UbuntuTitlingBold;
	public static Font goodDog;
	
	public static Texture2D buttonTexture;
	public static Texture2D button1Texture;
	public static Texture2D button1aTexture;
	public static Texture2D blackTexture;
	public static Texture2D sliderBackTexture;
	public static Texture2D Ingredient1Texture;
	public static Texture2D Ingredient2Texture;
	public static Texture2D Ingredient3Texture;
	public static Texture2D Ingredient4Texture;
	public static Texture2D Ingredient5Texture;
	public static Texture2D Ingredient6Texture;
	public static Texture2D Ingredient7Texture;
	public static Texture2D Ingredient8Texture;
	public static Texture2D Ingredient9Texture;
	public static Texture2D Ingredient10Texture;
	public static Texture2D Ingredient11Texture;
	public static Texture2D Ingredient12Texture;

	public static Texture2D NewIngredientBackTexture;
	public static Texture2D NewIngredientCheesTexture;
	public static Texture2D NewIngredientTomatoTexture;
	public static Texture2D NewIngredientCucumberTexture;
	public static Texture2D NewIngredientKetchupTexture;
	public static Texture2D NewIngredientLettuceTexture;
	
	
	public static Texture2D MenuButton;
	
	public static Texture2D ribbonTexture;
	public static Texture2D GrillCleanerAlertTexture;
	
	/// <summary>
	/// Index 0 holds Ingredient1Texture and index 11 holds Ingredient12Texture. Entries come out as
	/// object and must be cast to Texture2D.
	/// </summary>
	public static ArrayList IngredientsTexture;

	public static Texture2D levelSelectTexture;
	public static Rect levelSelectTextureRect;

	public static Texture2D goldCupTexture;
	public static Rect goldCupTextureRect;

	public static Texture2D silverCupTexture;
	public static Rect silverCupTextureRect;

	public static Texture2D bronzeCupTexture;
	public static Rect bronzeCupTextureRect;

	
	public static Texture2D activeCup;
	
	/// <summary>
	/// scaleV scales x by screenW and y by screenH, while scaleV2 uses screenW for both axes so the
	/// aspect ratio is kept.
	/// </summary>
	public static Vector3 scaleV;
	public static Vector3 scaleV2;
	
	public static Rect HelpScreenTextureRect;
	public static Texture2D HelpScreen;
	public Style()
	{
	}

	public static void initTextures() 
	{		
		
		// Core.screenW and Core.screenH are read once here; the scale vectors and rects keep those
		// values until initTextures runs again.
		scaleV = new Vector3(Core.screenW, Core.screenH, 1); 
		scaleV2 = new Vector3(Core.screenW, Core.screenW, 1);

		levelSelectTexture = (Texture2D) Resources.Load("levelScreen");
		// Only the size is set, so x and y stay 0. Example: screenW 1.5 and screenH 1.25 give a
		// 1200×600 rect.
		levelSelectTextureRect.width = 800 * Core.screenW;
		levelSelectTextureRect.height = 480 * Core.screenH;

		// This rect uses raw screen pixels, so it matches the screen only when drawn under the
		// identity matrix.
		HelpScreenTextureRect = new Rect(0, 0, Screen.width, Screen.height);

		button1Texture = (Texture2D) Resources.Load("Menu/Button1");
		button1aTexture = (Texture2D) Resources.Load("Menu/Button1a");
		sliderBackTexture = (Texture2D) Resources.Load("SliderBack");		
		ribbonTexture = (Texture2D) Resources.Load("ribbon");		
		
		MenuButton = (Texture2D) Resources.Load("Menu/MenuButton");
		
		// A 1×1 texture is stretched to fill whatever rect it is drawn into. Apply uploads the
		// SetPixel change, and without it the texture would not show the new colour. This one is
		// green with zero alpha.
		buttonTexture = new Texture2D(1, 1);
		buttonTexture.SetPixel(0, 0, new Color(0, 1, 0, 0));
		buttonTexture.Apply();	
		
		blackTexture = new Texture2D(1, 1);
		// Black at half alpha, used as a translucent fill.
		blackTexture.SetPixel(0, 0, new Color(0, 0, 0, 0.5f));
		blackTexture.Apply();	
		
		Ingredient1Texture = (Texture2D) Resources.Load("Ingredient1");
		Ingredient2Texture = (Texture2D) Resources.Load("Ingredient2");
		Ingredient3Texture = (Texture2D) Resources.Load("Ingredient3");
		Ingredient4Texture = (Texture2D) Resources.Load("Ingredient4");
		Ingredient5Texture = (Texture2D) Resources.Load("Ingredient5");
		Ingredient6Texture = (Texture2D) Resources.Load("Ingredient6");
		Ingredient7Texture = (Texture2D) Resources.Load("Ingredient7");
		Ingredient8Texture = (Texture2D) Resources.Load("Ingredient8");
		Ingredient9Texture = (Texture2D) Resources.Load("Ingredient9");
		Ingredient10Texture = (Texture2D) Resources.Load("Ingredient10");
		Ingredient11Texture = (Texture2D) Resources.Load("Ingredient11");
		Ingredient12Texture = (Texture2D) Resources.Load("Ingredient12");

		NewIngredientBackTexture = (Texture2D) Resources.Load("New Ing/NewIngBackground");
		NewIngredientCheesTexture = (Texture2D) Resources.Load("New Ing/NewChees");
		NewIngredientTomatoTexture = (Texture2D) Resources.Load("New Ing/NewTomato");
		NewIngredientCucumberTexture = (Texture2D) Resources.Load("New Ing/NewCucumber");
		NewIngredientKetchupTexture = (Texture2D) Resources.Load("New Ing/NewKetchup");
		NewIngredientLettuceTexture = (Texture2D) Resources.Load("New Ing/NewLettuce");
		
		GrillCleanerAlertTexture = (Texture2D) Resources.Load("alert");
		
		IngredientsTexture = new ArrayList();
		IngredientsTexture.Add(Ingredient1Texture);
		IngredientsTexture.Add(Ingredient2Texture);
		IngredientsTexture.Add(Ingredient3Texture);
		IngredientsTexture.Add(Ingredient4Texture);
		IngredientsTexture.Add(Ingredient5Texture);
		IngredientsTexture.Add(Ingredient6Texture);
		IngredientsTexture.Add(Ingredient7Texture);
		IngredientsTexture.Add(Ingredient8Texture);
		IngredientsTexture.Add(Ingredient9Texture);
		IngredientsTexture.Add(Ingredient10Texture);
		IngredientsTexture.Add(Ingredient11Texture);
		IngredientsTexture.Add(Ingredient12Texture);
		
		goldCupTexture = (Texture2D) Resources.Load("Cup/GoldCup");
		// The cup rects use the textures' own pixel sizes and are not screen-scaled. These
		// resources must load, because their width and height are read at once.
		goldCupTextureRect = new Rect(0, 0, goldCupTexture.width, goldCupTexture.height);
		
		silverCupTexture = (Texture2D) Resources.Load("Cup/SilverCup");
		silverCupTextureRect = new Rect(0, 0, silverCupTexture.width, silverCupTexture.height);
		
		bronzeCupTexture = (Texture2D) Resources.Load("Cup/BronzeCup");
		bronzeCupTextureRect = new Rect(0, 0, bronzeCupTexture.width, bronzeCupTexture.height);
		
		// GetInt returns 0 when the key is missing. The values 1, 2 and 3 select gold, silver and
		// bronze; any other value leaves activeCup unchanged, which is null on the first call.
		int tempCup = PlayerPrefs.GetInt("cup");
		if (tempCup==1) 
		{
			activeCup = goldCupTexture;
		}
		else if (tempCup==2) 
		{
			activeCup = silverCupTexture;
		}
		else if (tempCup==3) 
		{
			activeCup = bronzeCupTexture;
		}

	}

	public static void initFonts()
	{
		UbuntuTitlingBold = (Font) Resources.Load("UbuntuTitling-Bold");
		goodDog = (Font) Resources.Load("GoodDog");
	}

	public static void levelMenu()
	{
		// Clearing the background in all four button states makes buttons draw only their content.
		// Because the skin is global, this affects every later GUI.Button until it is reset.
		GUI.skin.button.normal.background = null;
		GUI.skin.button.focused.background = null;
		GUI.skin.button.hover.background = null;
		GUI.skin.button.active.background = null;
		GUI.color = Color.white;        
    	GUI.skin.button.alignment = TextAnchor.MiddleCenter;
    	GUI.skin.button.normal.textColor = Color.white;
    	GUI.skin.font = UbuntuTitlingBold;
		GUI.skin.label.alignment = TextAnchor.UpperCenter;
	}

	public static void greenButton()
	{	
		GUI.skin.label.alignment = TextAnchor.UpperCenter;
		// Only the normal state gets the texture; hover, focused and active keep whatever they
		// had, for example null after levelMenu.
		GUI.skin.button.normal.background = buttonTexture; 
	}

	public static void titleLabelColor()
	{
		GUI.color = new Color(1, 1, 1, 1);
		GUI.skin.font = UbuntuTitlingBold;
        GUI.skin.label.alignment = TextAnchor.MiddleCenter;		
	}

	public static void titleLabelNewColor()
	{
		// Sets the same values as titleLabelColor.
		GUI.color = new Color(1, 1, 1, 1);
		GUI.skin.font = UbuntuTitlingBold;
        GUI.skin.label.alignment = TextAnchor.MiddleCenter;
	}
	
	public static void endMenuGreenLabelColor()
	{
		GUI.color = new Color(0.27450982f, 0.4509804f, 0.007843138f, 1);
		GUI.skin.font = UbuntuTitlingBold;
        GUI.skin.label.alignment = TextAnchor.UpperRight;
	}

	public static void endMenuRedLabelColor()
	{
		// The three-argument Color sets alpha to 1.
		GUI.color = new Color(0.85882354f, 0.12156863f, 0.22745098f );
		GUI.skin.font = UbuntuTitlingBold;
        GUI.skin.label.alignment = TextAnchor.UpperRight;
	}

	public static void coinParticleColor(float alpha)
	{
		// Only alpha varies between calls, so a caller can fade the text by passing a falling
		// value each frame.
		GUI.color = new Color(0.21568628f, 1, 0, alpha);
		GUI.skin.font = UbuntuTitlingBold;
        GUI.skin.label.alignment = TextAnchor.UpperCenter;
	}
	
	public static void coinParticleColorRed(float alpha)
	{
		GUI.color = new Color(1, 0, 0, alpha);
		GUI.skin.font = UbuntuTitlingBold;
        GUI.skin.label.alignment = TextAnchor.UpperCenter;
	}

	public static void smokeParticleColor(float alpha)
	{
		GUI.color = new Color(1, 1, 1, alpha);
		GUI.skin.font = UbuntuTitlingBold;
		GUI.skin.label.alignment = TextAnchor.UpperCenter;
	}

	public static void targetTipColor(float alpha)
	{
		GUI.color = new Color(0.43529412f, 0.6901961f, 0.06666667f, alpha);
		GUI.skin.font = UbuntuTitlingBold;
        GUI.skin.label.alignment = TextAnchor.UpperCenter;
	}

	public static void targetTipWhiteColor(float alpha)
	{
		GUI.color = new Color(1, 1, 1, alpha);
		GUI.skin.font = UbuntuTitlingBold;
        GUI.skin.label.alignment = TextAnchor.UpperCenter;
	}
	
	
	public static void levelMenuLevelColor()
	{
		GUI.color = new Color(0.6156863f, 0.02745098f, 0.10980392f);
		GUI.skin.font = UbuntuTitlingBold;
        GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		
	}
	public static void moneyDisplayRedColor()
	{
		GUI.color = new Color(1, 0, 0);
		GUI.skin.font = UbuntuTitlingBold;
        GUI.skin.label.alignment = TextAnchor.UpperRight;
		
	}
	public static void moneyDisplayGreenColor()
	{
		GUI.color = new Color(0, 1, 0);
		GUI.skin.font = UbuntuTitlingBold;
        GUI.skin.label.alignment = TextAnchor.UpperRight;
		
	}
		
	public static void setScaleMatrix()
	{
		// Lets layouts be written in base coordinates. Example: with screenW 2 and screenH 1.5, a
		// GUI point at (100,100) draws at (200,150). Call resetScaleMatrix before drawing in raw
		// pixels.
		GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, scaleV);
		
	}		

	public static void setScaleAspectMatrix()
	{
		// Both axes use screenW, so shapes keep their proportions. With screenW 2, (100,100) draws
		// at (200,200).
		GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, scaleV2);	
	}	
	
	public static void resetScaleMatrix()
	{
		// Restores the one-to-one pixel mapping for rects built from Screen.width and
		// Screen.height.
		GUI.matrix = Matrix4x4.identity; 	
	}
}
