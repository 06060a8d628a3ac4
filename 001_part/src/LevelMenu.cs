/*
 * Draws a level-selection screen as an immediate-mode GUI overlay: a dimmed backdrop, a 3-by-6
 * grid of level buttons textured by each level's star count or a lock block, a title and a menu
 * button. Nothing is drawn until showScreen or show fades the camera to black and a coroutine
 * flips visible on half a second later. Picking a level shows TargetTip, waits, starts the level
 * through Core and fades back in. The back button fades out the same way and hands control to
 * StartScreen. Layout is written in 800x480 design units and scaled by Core.screenW and
 * Core.screenH.
 */
using UnityEngine;
using System.Collections;

public class LevelMenu : MonoBehaviour {
	
	Texture2D backgroundTexture;
	Rect backgroundTextureRect = new Rect(0, 0, 0, 0);
	Texture2D star0Texture;
	Rect star0TextureRect = new Rect(0, 0, 0, 0);
	Texture2D star1Texture;
	Rect star1TextureRect = new Rect(0, 0, 0, 0);
	Texture2D star2Texture;
	Rect star2TextureRect = new Rect(0, 0, 0, 0);
	Texture2D star3Texture;
	Rect star3TextureRect = new Rect(0, 0, 0, 0);
	Texture2D blockTexture;
	Rect blockTextureRect = new Rect(0, 0, 0, 0);
	
	int maxStars = 54;
	
	bool visible = false;

	public Rect starsLabelRect;
	
	Texture2D backTexture;

	int selectedLevelId = 0;

	int starsCount;
	
	Texture2D menuTexture;
	public Rect menuTextureRect;
	
	float px = 0;
	float py = 0;

	public Rect titleRect;
	
	string title = "Select Level";
	
	/// <summary>
	/// Set in Start, so showScreen only works after this component has started.
	/// </summary>
	static LevelMenu INSTANCE;

	/// <summary>
	/// Stays at its default of zero in this class.
	/// </summary>
	int time;
	
	// Use this for initialization
	void Start () {
		INSTANCE = this;
		this.name = "Level Menu";
		starsCount = LevelsData.getLevelsStars();
		
		backgroundTexture = (Texture2D) Resources.Load("levelScreen");
		backgroundTextureRect.width = 800*Core.screenW;
		backgroundTextureRect.height = 480*Core.screenH;
		
		
		star0Texture = (Texture2D) Resources.Load("Screen/Level/Background0Stars");
		star0TextureRect.width = star0Texture.width*Core.screenW;
		star0TextureRect.height = star0Texture.height*Core.screenH;
		
		star1Texture = (Texture2D) Resources.Load("Screen/Level/Background1Stars");
		star1TextureRect.width = star1Texture.width*Core.screenW;
		star1TextureRect.height = star1Texture.height*Core.screenH;
		
		star2Texture = (Texture2D) Resources.Load("Screen/Level/Background2Stars");
		star2TextureRect.width = star2Texture.width*Core.screenW;
		star2TextureRect.height = star2Texture.height*Core.screenH;
		
		star3Texture = (Texture2D) Resources.Load("Screen/Level/Background3Stars");
		star3TextureRect.width = star3Texture.width*Core.screenW;
		star3TextureRect.height = star3Texture.height*Core.screenH;
		
		blockTexture = (Texture2D) Resources.Load("Screen/Level/BackgroundBlock");
		blockTextureRect.width = blockTexture.width*Core.screenW;
		blockTextureRect.height = blockTexture.height*Core.screenH;
		
		
		menuTexture = (Texture2D) Resources.Load("Menu/MenuButton");
		menuTextureRect.x=15*Core.screenW;
		menuTextureRect.y=395*Core.screenH;
		menuTextureRect.width=76*Core.screenW;
		menuTextureRect.height=76*Core.screenH;

		
		// One half-transparent black pixel, stretched over the whole screen in OnGUI to dim
		// whatever lies behind the menu.
		backTexture = new	Texture2D(1,1,TextureFormat.ARGB32,false);
		backTexture.SetPixel(0, 0, new Color(0,0,0,0.5f));
		backTexture.Apply();


		starsLabelRect.x = 632;
		starsLabelRect.y = 370;
		starsLabelRect.width = 200;
		starsLabelRect.height = 50;

		titleRect.x = 65;
		titleRect.y = 30;
		titleRect.width = 690;
		titleRect.height = 60;
	}
	
	
	void OnGUI() {
		
		if(!visible) {
			return;
		}

		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), backTexture);

		GUI.DrawTexture(
			backgroundTextureRect,
			backgroundTexture);
		
		
		Style.levelMenu ();
		
		
		// N_ROW is the button count across a line (k, x offset) and N_COL the number of lines (z,
		// y offset), giving 3 lines of 6.
		int N_ROW = 6;
		int N_COL = 3;
		
		int N_BUTTON =  N_ROW * N_COL;
		
		float sx = 106;
		float sy = 106;
		
		
		 px = 95;
		 py = 80;
		
		Vector3 s = new Vector3(Core.screenW,Core.screenH,1f);
		// Stays at its default of zero in this method.
		Matrix4x4 matrixBackup = GUI.matrix;
 
		int j = 0;
		// The inner loops advance i themselves, once per cell, so one pass of this loop draws all
		// 18 cells with i from 0 to 17; i then reaches 18, the outer i++ makes it 19 and the loop
		// ends.
		for (int i=0; i < N_BUTTON; i++) {
			for (int z = 0; z < N_COL; z++) {
				for(int k=0;k<N_ROW; k++){
					// Moves the origin to the cell and scales by screen factors, so the 106x106
					// button rect below is in design units; for k=2, z=1 the origin is
					// 307*screenW, 187*screenH.
					GUI.matrix = Matrix4x4.TRS(new Vector3(px*Core.screenW+k*sx*Core.screenW, py*Core.screenH+14*Core.screenH+z*93*Core.screenH, 0), Quaternion.identity, s);
					// Values of 10 or more draw the lock block instead of a star button.
					if(LevelsData.levelStars[i]<10){
						// Values 0 to 3 pick the matching star texture; any other value below 10
						// keeps the zero-star texture.
						Texture2D star = star0Texture;
	
						if(LevelsData.levelStars[i] == 0){
							star = star0Texture;
						} else if(LevelsData.levelStars[i] == 1){
							star = star1Texture;
						}
						if(LevelsData.levelStars[i] == 2){
							star = star2Texture;
						}
						if(LevelsData.levelStars[i] == 3){
							star = star3Texture;
						}
						// A level already chosen (selectedLevelId is set until it starts) takes no
						// further taps.
						if(
							GUI.Button(
								new Rect(0, 0, sx, sy), 
								star) && selectedLevelId == 0) {
							selectedLevelId = (i+1);
							selectedLevel();
						}
	
						// Switches to the level-number style for the label, then back to the menu
						// style for the next button.
						Style.levelMenuLevelColor();
						GUI.color = Color.white;
						GUI.Label(
								new Rect(0, 0, sx, sy-30),
								""+(i+1));
						
						Style.levelMenu();
						
					}else{
						if(
							GUI.Button(
								new Rect(0, 0, sx, sy), 
								blockTexture)) {
							// Tapping a locked level only vibrates, and only when the vibration
							// setting is on.
							if(LevelsData.vibration){
								Handheld.Vibrate();
							}
							
						 }
				
					}
				
			
					++i;
				}
				
				
			}

		}
		
		Style.titleLabelColor ();
		// Scale only, no offset, so titleRect is given in design units like the grid.
		GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, s);
		GUI.Label(titleRect, title);

		// Identity matrix here because menuTextureRect was already multiplied by the screen
		// factors in Start.
		GUI.matrix = Matrix4x4.identity;

		if(GUI.Button(menuTextureRect, menuTexture)) {
			backToStartMenu();
		}
		
		
		// A full-screen button is drawn last; its result is not used.
		GUI.Button(
			new Rect(0, 0, Screen.width, Screen.height), 
			Style.blackTexture);

	}

	/// <summary>
	/// Back-style easing from b to b+c over duration d: at t=0, t becomes -1 and the bracket is
	/// -(s+1)+s+1 = 0, giving b; at t=d it gives c+b, with an overshoot between set by s.
	/// </summary>
	float easeOutBack(float t, float b, float c, float d) {
		float s = 1.70158f;
		t = t/d - 1;
		return c*(t*t*((s+1)*t + s) + 1) + b;
	}
	
	
	public static void showScreen(){
		LevelsData.loadStars();
		INSTANCE.show();
	}
	
	public void show(){
		starsCount = LevelsData.getLevelsStars();
		CameraFade.INSTANCE.SetScreenOverlayColor(new Color(0.0f,0.0f,0.0f,0.0f));
		// Fades to black over 0.5 s; Do waits the same 0.5 s before turning the menu on and fading
		// back in, so the switch happens while the screen is dark.
		CameraFade.INSTANCE.StartFade(new Color(0.0f,0.0f,0.0f,1.0f), 0.5f); 
		StartCoroutine(Do());
	}
	
	
	IEnumerator Do ()
	{
		
		yield return new WaitForSeconds(0.5f);
		visible = true;
		CameraFade.INSTANCE.SetScreenOverlayColor(new Color(0.0f,0.0f,0.0f,1.0f));
		CameraFade.INSTANCE.StartFade(new Color(0.0f,0.0f,0.0f,0.0f), 0.5f); 
		
		
	}
	
	void backToStartMenu () {
		CameraFade.INSTANCE.SetScreenOverlayColor(new Color(0.0f,0.0f,0.0f,0.0f));
		CameraFade.INSTANCE.StartFade(new Color(0.0f,0.0f,0.0f,1.0f), 0.5f); 
		StartCoroutine(backToStartMenuTimer());
	}
	
	IEnumerator backToStartMenuTimer () {
		
		yield return new WaitForSeconds(0.5f);
		visible = false;
		StartScreen.show();
		CameraFade.INSTANCE.SetScreenOverlayColor(new Color(0.0f,0.0f,0.0f,1.0f));
		CameraFade.INSTANCE.StartFade(new Color(0.0f,0.0f,0.0f,0.0f), 0.5f); 
	}
	
	void selectedLevel () {
		CameraFade.INSTANCE.SetScreenOverlayColor(new Color(0.0f,0.0f,0.0f,0.0f));
		CameraFade.INSTANCE.StartFade(new Color(0.0f,0.0f,0.0f,1.0f), 0.5f); 
		
		// TargetTip stays up through the 2.5 s wait in selectedLevel2, which hides it after the
		// level starts.
		TargetTip.show (LevelsData.INSTANCE.getLevelPrice(selectedLevelId));
		
		StartCoroutine(selectedLevel2());
	}
	
	IEnumerator selectedLevel2 ()
	{
		yield return new WaitForSeconds(2.5f);
		
		Core.startLevelWithNumber(selectedLevelId);
		// Resetting to zero lets the grid accept a level tap again.
		selectedLevelId = 0;
		visible = false;
		CameraFade.INSTANCE.SetScreenOverlayColor(new Color(0.0f,0.0f,0.0f,1.0f));
		CameraFade.INSTANCE.StartFade(new Color(0.0f,0.0f,0.0f,0.0f), 0.5f); 
		TargetTip.hide ();
	}
}
