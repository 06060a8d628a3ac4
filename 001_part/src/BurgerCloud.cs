/*
 * Draws one order bubble: a cloud, the ingredient stack of a burger type taken from BurgerTypes,
 * and a two-layer progress bar. start must run before drawIn, because it loads the textures and
 * the ingredient list. kill unloads the three textures that start loaded.
 */
using UnityEngine;

public class BurgerCloud {

	public Texture2D cloudTexture; 
	
	public Rect cloudTextureRect; 

	public Texture2D texture; 

	public Rect textureRect; 


	public Texture2D progressTexture; 
	public Texture2D progressTexture2; 


	public Rect progressTextureRect; 
	public Rect progressTextureRect2; 

	private int _type;
	private int[] ingredients;

	public float burgerPx = 60;
	public float burgerPy = -50;
	
	public float cloudPx = 60;
	public float cloudPy = -60;

	public float progressBarX = 20;
	public float progressBarY = 5;

	public BurgerCloud () {

	}

	public void start (int burgerTypeId) {
		_type = burgerTypeId;

		// burgerTypeId is one-based, so getBurger receives it minus one.
		ingredients = BurgerTypes.INSTANCE.getBurger(_type-1);

		cloudTexture = (Texture2D)Resources.Load("Cloud");
		cloudTextureRect.width = cloudTexture.width;
		cloudTextureRect.height = cloudTexture.height;

		textureRect.width = 140 * 0.64f;
		textureRect.height = 140 * 0.64f;	

		progressTexture = (Texture2D)Resources.Load("progress_bar_2");
		progressTextureRect.width = 88;
		progressTextureRect.height = 10;
		
		progressTexture2 = (Texture2D)Resources.Load("progress_bar_1");
		progressTextureRect2.width = 88;
		progressTextureRect2.height = 10;
	}

	public void drawIn (float px, float py, float progressBar) {
		Style.setScaleAspectMatrix();
		cloudTextureRect.x = px + cloudPx;
		cloudTextureRect.y = py + cloudPy;
		GUI.DrawTexture (cloudTextureRect, cloudTexture);


		Texture2D textureA;
		int number = ingredients.Length;
		int pointD = number * 14;
		for (int i = 0; i < number; i++) {
			// Ingredient ids are one-based, so id 1 reads the first entry of
			// Style.IngredientsTexture.
			textureA = Style.IngredientsTexture[ingredients [i] - 1] as Texture2D;
			textureRect.x = px + 80;

			// By default each layer after the first sits 14 units higher than the one below it.
			// The listed pairs rise less, so those pieces overlap the piece beneath them. With
			// three default layers, y is py - 25.2, py - 39.2 and py - 53.2.
			if (i > 0) {
				
				if (ingredients [i] == 10 && ingredients [i - 1] == 2) {
					pointD -= 6;
				} else if (ingredients [i] == 3 && ingredients [i - 1] == 2) {
					pointD -= 6;
				} else if (ingredients [i] == 4 && ingredients [i - 1] == 2) {
					pointD -= 6;
				} else if (ingredients [i] == 8 && ingredients [i - 1] == 2) {
					pointD -= 2;
				} else if (ingredients [i] == 7 && ingredients [i - 1] == 2) {
					pointD -= 4;
				} else if (ingredients [i] == 1 && ingredients [i - 1] == 10) {
					pointD -= 8;
				} else {
					pointD -= 14 ;
				}

			}
			textureRect.y = py - 25.2f - number * 14 + pointD;
			GUI.DrawTexture (textureRect, textureA);     

		}

		// textureRect is reused here as the anchor for the progress bar. The last ingredient's
		// position no longer matters.
		textureRect.x = px + burgerPx;
		textureRect.y = py + burgerPy;


		// Restores the full width of 88 on every call, because the previous call shrank it below.
		progressTextureRect.width = progressTextureRect2.width;
		progressTextureRect.x = progressBarX + textureRect.x;
		progressTextureRect.y = progressBarY + textureRect.y;
		GUI.DrawTexture (progressTextureRect, progressTexture2);
		
		// progress_bar_2 covers the unfinished share and is right-aligned, so it shrinks toward
		// the right. For example, progressBar 0.25 gives a width of 66 that starts 22 units in.
		progressTextureRect.width = progressTextureRect.width - progressTextureRect.width * (progressBar );
		progressTextureRect.x = progressBarX + textureRect.x + progressTextureRect2.width - progressTextureRect.width;
		progressTextureRect.y = progressBarY + textureRect.y;
		GUI.DrawTexture (progressTextureRect, progressTexture);
		Style.resetScaleMatrix();
	}

	public void kill(){
		Resources.UnloadAsset (cloudTexture);		
		Resources.UnloadAsset (progressTexture);
		Resources.UnloadAsset (progressTexture2);
	}
}
