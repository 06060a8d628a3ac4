/*
 * Turns the player's total level stars into a cup and shows it as a full-screen award. showScreen
 * picks the cup, compares it with the saved one and stores it. OnGUI draws the title, caption and
 * cup in the scaled layout, and a tap anywhere hides the award and opens the end screen. Start
 * must run first, because it sets INSTANCE and lays out the rectangles.
 */
using UnityEngine;

public class CupScreen : MonoBehaviour {
	private string title = "Congratulations!";
	private string caption = "You got the silver cup!";
	private bool visible = false;
	
	public Rect titleRect;
	public Rect captionRect;
	public Rect cupRect;
	
	private int cupType;
	
	private Texture2D cupTexture;
	
	public static CupScreen INSTANCE;
	
	void Start () {
		CupScreen.INSTANCE = this;
		
		titleRect.x = 0;
		titleRect.y = 30;
		titleRect.width = 800;
		titleRect.height = 70;
		
		captionRect.x = 0;
		captionRect.y = 120;
		captionRect.width = 800;
		captionRect.height = 70;
                
    // Centres the 128-unit cup in the 800-wide layout at x = (800-128)/2 = 336, and places it 20
    // below the caption at y = 120+70+20 = 210.
    cupRect = new Rect((800-128)/2,captionRect.y+captionRect.height+20,128,128);			
	}
	
	void OnGUI () {
		if(!visible)
			return;
		
		GUI.depth = -4000;		
		
		Style.setScaleMatrix();		
	    GUI.DrawTexture (Style.levelSelectTextureRect, Style.blackTexture); 	
	    GUI.DrawTexture (Style.levelSelectTextureRect, Style.levelSelectTexture); 	
		
		Style.titleLabelColor();

		GUI.Label(titleRect,title);
		
		GUI.Label(captionRect,caption);

		GUI.DrawTexture (cupRect, cupTexture); 			
		
		Style.resetScaleMatrix();

		// Drawn after the scale matrix is reset, so this invisible button covers the real screen
		// in pixels, not just the 800-wide layout.
		if(GUI.Button (new Rect (0,0,Screen.width,Screen.height),string.Empty)){
			this.hideScreen();
			
			EndScreenClass.showEndScreen();
		}
	}

	
	public void showScreen(){
		int stars = LevelsData.getLevelsStars();
		int cup = 0;
		
		// The thresholds are checked from low to high, so the last one passed wins: 30 stars gives
		// silver (2) and 40 gives gold (1).
		if(stars >= 0)
			cup = 3;
		if(stars >= 25)
			cup = 2;
		if(stars >= 35)
			cup = 1;
		
		// PlayerPrefs returns 0 when no cup has been stored yet.
		int savedCup = PlayerPrefs.GetInt("cup");
		
		// Gold is 1, so a better cup has a smaller number. The award shows when nothing is saved (0)
		// or the new cup is better than the saved one; an equal or worse cup is skipped.
		if(savedCup != 0 && cup >= savedCup){
			this.hideScreen();
			
			EndScreenClass.showEndScreen();
			return;
		}
		
		if(cup == 1){
			Style.activeCup = Style.goldCupTexture;
		}else if(cup == 2){
			Style.activeCup = Style.silverCupTexture;
		}else if(cup == 3){
			Style.activeCup = Style.bronzeCupTexture;
		}
		
		PlayerPrefs.SetInt("cup", cup);
		
		Debug.Log("stars "+(stars));
		
		
		if(cup == 1){
			caption = "You got the gold cup!";
			cupTexture = Style.goldCupTexture;
		}else if(cup == 2){
			caption = "You got the silver cup!";
			cupTexture = Style.silverCupTexture;
		}else if(cup == 3){
			caption = "You got the bronze cup!";
			cupTexture = Style.bronzeCupTexture;
		}
	
		visible = true;
	}

	public void hideScreen(){
		visible = false;
	}
}
