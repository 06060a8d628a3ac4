using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BurgerClass : MonoBehaviour {
	public static int MAX_COUNT = 8;
	
	private int _count;
	
	private ArrayList _ingredients = new ArrayList();

	public List<int> ingredient = new List<int>();

	public Rect ketchupRect;

	private bool burgerMove;

	public  GrillClass grill;

	private Texture2D lettuceTexture; 
	private Rect lettuceRect;

	private Texture2D cheeseTexture; 
	private Rect cheeseRect;

	private Texture2D tomatoTexture; 
	private Rect tomatoRect;

	private Texture2D cucumberTexture; 
	private Rect cucumberRect;


	public static BurgerClass INSTANCE;

	void Start(){
		INSTANCE = this;
		name = "Burger Creator";

	    ketchupRect = new Rect(270*Core.screenW, 260*Core.screenH, 70*Core.screenW, 110*Core.screenH);

		tomatoTexture = (Texture2D)Resources.Load("tomatoImage");
		tomatoRect = new Rect(584 * Core.screenW, 354 * Core.screenH, tomatoTexture.width * Core.screenW, tomatoTexture.height * Core.screenH);
		tomatoRect.width = tomatoTexture.width * Core.screenW;
		tomatoRect.height = tomatoTexture.height * Core.screenH;

		cucumberTexture = (Texture2D)Resources.Load("cucumberImage");
		cucumberRect = new Rect(512 * Core.screenW, 354 * Core.screenH, cucumberTexture.width * Core.screenW, cucumberTexture.height * Core.screenH);
		cucumberRect.width = cucumberTexture.width * Core.screenW;
		cucumberRect.height = cucumberTexture.height * Core.screenH;

		lettuceTexture = (Texture2D)Resources.Load("lettuceImage");
		lettuceRect = new Rect(512 * Core.screenW, 294 * Core.screenH, lettuceTexture.width * Core.screenW, lettuceTexture.height * Core.screenH);
		lettuceRect.width = lettuceTexture.width * Core.screenW;
		lettuceRect.height = lettuceTexture.height * Core.screenH;

		cheeseTexture = (Texture2D)Resources.Load("cheeseImage");
		cheeseRect = new Rect(584 * Core.screenW, 294 * Core.screenH, cheeseTexture.width * Core.screenW, cheeseTexture.height * Core.screenH);
		cheeseRect.width = cheeseTexture.width * Core.screenW;
		cheeseRect.height = cheeseTexture.height * Core.screenH;
	}

	public float px = 224f;
	public  float py = 352f;

	void Update () {
		if (Core.pause) 
		{
			return;
		}

		if (Input.GetMouseButtonDown (0)) {
			if(Input.mousePosition.x > px + 10){
				if(Input.mousePosition.x < px + 110 * Core.screenW){
					if(Screen.height - Input.mousePosition.y > py + 20){
						if(Screen.height - Input.mousePosition.y < py + 100 * Core.screenH){
							burgerMove = true;
						}
					}
				}
			}
		} else if (burgerMove) {
			if (Input.GetMouseButtonUp (0)) {
				burgerMove = false;
				bool isServed = CustomerGeneratorClass.INSTANCE.checkCustomers (Mathf.FloorToInt (Input.mousePosition.x), Mathf.FloorToInt (Screen.height - Input.mousePosition.y));
				if (isServed)
					clear ();
				bool isTrashed = checkTrash (Mathf.FloorToInt (Input.mousePosition.x), Mathf.FloorToInt (Screen.height - Input.mousePosition.y));
				if(isTrashed)
					clear();
			}
		}
		if (burgerMove) {
			px = Mathf.FloorToInt (Input.mousePosition.x) - 64 * Core.screenW;
			py = Mathf.FloorToInt (Screen.height - Input.mousePosition.y) - 64 * Core.screenH;		
		} else {
			px = 284 * Core.screenW;
			py = 352 * Core.screenH;
	
		}

	}

	private bool checkTrash(int px, int py){
		if (px > 695 * Core.screenW && px < 800 * Core.screenW && py > Screen.height - 165 * Core.screenH) {
			ParticleEffectLayer.createPriceLabel (720f, 400f, "-"+_count+"$", "red");
			CoinClass.subtractWorth(_count);
			MoneyDisplay.setValue(CoinClass.getWorth());
			return true;
		}
		return false;
	}

	void FixedUpdate(){
		ingredientProgress++;
	}

	int ingredientProgress;
	int ingredientProgressTarget = 20;
	Rect _textureRect;
	void OnGUI () {
		GUI.depth = 1000;
		if (Core.levelId > TableClass.startLevelCheese) {
			GUI.DrawTexture(cheeseRect, cheeseTexture);
		}
		if (Core.levelId > TableClass.startLevelLettuce) {
			GUI.DrawTexture(lettuceRect, lettuceTexture);
		}
		if (Core.levelId > TableClass.startLevelTomato) {
			GUI.DrawTexture(tomatoRect, tomatoTexture);
		}
		if (Core.levelId > TableClass.startLevelCucumber) {
			GUI.DrawTexture(cucumberRect, cucumberTexture);
		}
		GUI.depth = 100;

		Texture2D texture;
		
		int pointD = _count * 14;
		for (int i = 0; i < _count; i++) {
			
			texture = _ingredients[i] as Texture2D;
			_textureRect.width = texture.width * Core.screenW;
			_textureRect.height = texture.height * Core.screenH;
			_textureRect.x = px;
			
			if (i > 0) {
				if ((ingredient [i] == 10 || ingredient [i] == 9) && ingredient [i - 1] == 2) {
					pointD -= 6 ;
				} else if (ingredient [i] == 8 && ingredient [i - 1] == 2) {
					pointD -= 2 ;
				} else if (ingredient [i] == 7 && ingredient [i - 1] == 2) {
					pointD -= 6 ;
				} else if (ingredient [i] == 3 && ingredient [i - 1] == 2) {
					pointD -= 6 ;
				} else if (ingredient [i] == 4 && ingredient [i - 1] == 2) {
					pointD -= 6 ;
				} else if (ingredient [i] == 1 && (ingredient [i - 1] == 10 || ingredient [i - 1] == 9)) {
					pointD -= 8 ;
				} else if (ingredient [i] == 3 && (ingredient [i - 1] == 10 || ingredient [i - 1] == 9)) {
					pointD -= 5 ;
				} else if (ingredient [i] == 4 && (ingredient [i - 1] == 10 || ingredient [i - 1] == 9)) {
					pointD -= 5 ;
				} else if ((ingredient [i] == 7 || ingredient [i] == 8) && (ingredient [i - 1] == 10 || ingredient [i - 1] == 9)) {
					pointD -= 8 ;
				} else if (ingredient [i] == 1 && ingredient [i - 1] == 7) {
					pointD -= 4 ;
				} else if (ingredient [i] == 1 && ingredient [i - 1] == 8) {
					pointD -= 6 ;
				} else if (ingredient [i] == 1 && ingredient [i - 1] == 4) {
					pointD -= 2 ;
				} else if (ingredient [i] == 1 && ingredient [i - 1] == 3) {
					pointD -= 4 ;
				} else if (ingredient [i] == 12 && (ingredient [i - 1] == 10 || ingredient [i - 1] == 9)) {
					pointD -= 8 ;
				} else if (ingredient [i] == 12 && ingredient [i - 1] == 2) {
					pointD -= 3 ;
				} else {
					pointD -= 5 ;
				}
			}
			
			_textureRect.y = py - _count * 14 + pointD;
			
			if (i == _count - 1 &&  ingredientProgress <= ingredientProgressTarget ) {
				var scaleFactor = easeOutBack (ingredientProgress, 0.1f, 0.9f, 25);
				GUIUtility.ScaleAroundPivot(new Vector2(scaleFactor, scaleFactor), new Vector2(_textureRect.x + _textureRect.width/2, _textureRect.y + _textureRect.height/2));
			}
			
			GUI.DrawTexture(_textureRect, texture);
		}

		GUI.matrix = Matrix4x4.identity;
	

		for(int i = 0; i < 8; i++){
			if(i == 4){
				if(GUI.Button(new Rect((0 + 75*(i- Mathf.FloorToInt(i / 4) * 4))*Core.screenW, (234 + Mathf.FloorToInt(i / 4) * 85)*Core.screenH, 140 * Core.screenW, 156 * Core.screenH), string.Empty)){
					addIngredient(i + 1);
				}
			} else if(i == 5){

			} else if(i == 0){
				if(GUI.Button(new Rect((420)*Core.screenW, (306)*Core.screenH, 120 * Core.screenW, 86 * Core.screenH), string.Empty)){
					addIngredient(i + 1);
				}
			} else if(i == 1){
				if(GUI.Button(new Rect((420)*Core.screenW, (392)*Core.screenH, 120 * Core.screenW, 86 * Core.screenH), string.Empty)){
					addIngredient(i + 1);
				}
			} else if(i == 2){
				if(TableClass.drawLettuce){
					if(GUI.Button(new Rect((390 + 75*(i- Mathf.FloorToInt(i / 4) * 4))*Core.screenW, (306 + Mathf.FloorToInt(i / 4) * 85)*Core.screenH, 75 * Core.screenW, 85 * Core.screenH), string.Empty)){
						addIngredient(i + 1);
					}
				}
			} else if(i == 3){
				if(TableClass.drawCheese){
					if(GUI.Button(new Rect((390 + 75*(i- Mathf.FloorToInt(i / 4) * 4))*Core.screenW, (306 + Mathf.FloorToInt(i / 4) * 85)*Core.screenH, 75 * Core.screenW, 85 * Core.screenH), string.Empty)){
						addIngredient(i + 1);
					}
				}
			} else if(i == 6){
				if(TableClass.drawCucumber){
					if(GUI.Button(new Rect((390 + 75*(i- Mathf.FloorToInt(i / 4) * 4))*Core.screenW, (306 + Mathf.FloorToInt(i / 4) * 85)*Core.screenH, 75 * Core.screenW, 85 * Core.screenH), string.Empty)){
						addIngredient(i + 1);
					}
				}
			} else if(i == 7){
				if(TableClass.drawTomato){
					if(GUI.Button(new Rect((390 + 75*(i- Mathf.FloorToInt(i / 4) * 4))*Core.screenW, (306 + Mathf.FloorToInt(i / 4) * 85)*Core.screenH, 75 * Core.screenW, 85 * Core.screenH), string.Empty)){
						addIngredient(i + 1);
					}
				}
			} else {
				if(GUI.Button(new Rect((390 + 75*(i- Mathf.FloorToInt(i / 4) * 4))*Core.screenW, (306 + Mathf.FloorToInt(i / 4) * 85)*Core.screenH, 75 * Core.screenW, 85 * Core.screenH), string.Empty)){
					addIngredient(i + 1);
				}
			}
		}
		if (TableClass.drawKetchup) {
			if (GUI.Button (ketchupRect, string.Empty)) {
				addIngredient (12);
			}
		}
	}
	
	public void addIngredient (int id) {
		if (Core.pause) 
		{
			return;
		}
		if (id == 5) {
			grill.addBurger ();
			return;
		}
		if (_count == 0 && id != 2) {
			if (LevelsData.vibration) {
				#if UNITY_ANDROID
				Handheld.Vibrate ();
				#endif
				#if UNITY_IOS
				Handheld.Vibrate ();
				#endif
			}
			return;
		}
		if (id == 2) {
			if (bottomAvailable) {
				bottomAvailable = false;
			} else {
				if (LevelsData.vibration) {
					#if UNITY_ANDROID
					Handheld.Vibrate ();
					#endif
					#if UNITY_IOS
					Handheld.Vibrate ();
					#endif
				}
				return;
			}
		}
		if (id == 1) {
			if (topAvailable) {
				topAvailable = false;
			} else {
				if (LevelsData.vibration) {
					#if UNITY_ANDROID
					Handheld.Vibrate ();
					#endif
					#if UNITY_IOS
					Handheld.Vibrate ();
					#endif
				}
				return;
			}
		}

		if (_count == MAX_COUNT) {
			if (LevelsData.vibration) {
				#if UNITY_ANDROID
				Handheld.Vibrate ();
				#endif
				#if UNITY_IOS
				Handheld.Vibrate ();
				#endif
			}
			return;
		}
		ingredient.Add (id);
		SoundClass.INSTANCE.playDrop ();
		Texture2D texture = (Texture2D)Resources.Load("Ingredient" + id);
		ingredientProgress = 0;
		_ingredients.Add(texture);
		_count++;
	}
	private bool bottomAvailable = true;
	private bool topAvailable = true;
	
	public void clear () {
		Texture2D texture;
		for (int i = 0; i < _count; i++) {
			texture = _ingredients [i] as Texture2D;
			Resources.UnloadAsset (texture);
		}
		
		_count = 0;
		_ingredients.Clear ();
		ingredient.Clear ();
		bottomAvailable = true;
		topAvailable = true;
	}


	public static void reset () {
		INSTANCE.clear();
		INSTANCE.grill.reset();
	}

	public static int getPreview () {
		if (INSTANCE._count == 0) {
			return 0;
		}

		return INSTANCE.ingredient[INSTANCE._count - 1];
	}

	public static int getCount () {
		return INSTANCE._count;
	}



	#region анимация
	float easeOutBack (float t, float b, float c, float d) { 
		float s = 1.70158f; 
		float postFix = c; 
		t = (t / d)-1; 
		return(postFix * ((t) * t * ((s + 1) * t + s) + 1) + b); 
	}
	#endregion
}
