/*
 * Draws the table background, an optional ketchup image and a pause button on each GUI pass, with
 * sizes scaled in Start by Core.screenW and Core.screenH. The static start levels and draw flags
 * are public for other code; in this class only drawKetchup changes what is drawn.
 */
using UnityEngine;

public class TableClass : MonoBehaviour {
	
	private Texture2D tableTexture;
	private Rect tableTextureRect;
	
	private Texture2D ketchupTexture;
	public Rect ketchupTextureRect;

	private Texture2D pauseTexture;
	private Rect pauseTextureRect;
	
	private float px, py;
	
	public static int startLevelLettuce = 5;
	public static int startLevelCheese = 2;
	public static int startLevelTomato = 12;
	public static int startLevelCucumber = 14;
	public static int startLevelKetchup = 8;
	
	public static TableClass INSTANCE = null;
	
	// Use this for initialization
	void Start () 
	{
		INSTANCE = this;
		tableTexture = (Texture2D) Resources.Load("table");
		tableTextureRect.width = tableTexture.width * Core.screenW;
		tableTextureRect.height = tableTexture.height * Core.screenH;
		
		// Places the table flush with the bottom of the screen. Example: with a screen height of
		// 480 and a scaled table height of 200, the table's y is 280. px is never assigned, so x
		// is 0.
		py = Screen.height-tableTextureRect.height;
		
		tableTextureRect.x = px;
		tableTextureRect.y = py;
		
		ketchupTexture = (Texture2D) Resources.Load("keczup");
		
		ketchupTextureRect.width = ketchupTexture.width * Core.screenW;
		ketchupTextureRect.height = ketchupTexture.height * Core.screenH;
		ketchupTextureRect.x = 246 * Core.screenW;
		ketchupTextureRect.y = 246 * Core.screenH;
		
		pauseTexture = (Texture2D) Resources.Load("Menu/pauseButton");
		
		pauseTextureRect.width = 50 * Core.screenW;
		pauseTextureRect.height = 50 * Core.screenH;
		// The size is scaled, but the 4-pixel offset from the corner is not.
		pauseTextureRect.x = 4;
		pauseTextureRect.y = 4;
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public static bool drawLettuce = false;
	public static bool drawCheese = false;
	public static bool drawTomato = false;
	public static bool drawCucumber = false;
	public static bool drawKetchup = false;
	
	void OnGUI()
	{
		
		// Higher depth draws further back, so GUI drawn at lower depth appears over the table.
		GUI.depth = 1100;
		
		GUI.DrawTexture(tableTextureRect, tableTexture);
		
		if (drawKetchup) 
		{
			GUI.DrawTexture(ketchupTextureRect, ketchupTexture);
		}
		
		if (GUI.Button(pauseTextureRect, pauseTexture)) 
		{
			PauseScreen.show();
		}
	}
}
