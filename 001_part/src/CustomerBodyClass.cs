/*
 * Draws one customer with immediate-mode GUI. Start picks clothes, eyes, eyebrows, lips, nose and
 * hairdo at random from numbered resource textures and sizes each rect to its texture. OnGUI then
 * stacks shadow, clothes, face, face parts and hair at offsets from px and py, which CustomerClass
 * moves on every fixed step. The order bubble from burger is drawn last, only while drawBurger is
 * set, and progressBar is passed through to it.
 */
using System;
using System.Xml.XPath;
using UnityEngine;

public class CustomerBodyClass : MonoBehaviour {

	public BurgerCloud burger;
	
	private Texture2D shadowTexture;

	private Rect shadowRect;
	
	public float shadowPx = 15;
	
	public float shadowPy = 52;
	
	private Texture2D bodyTexture;

	private Rect bodyRect;
	
	public float bodyPx = 2;
	
	public float bodyPy = 122;
	
	private Texture2D faceTexture;

	private Rect faceRect;
	
	private Texture2D mouthTexture;

	private Rect mouthRect;
	
	private Texture2D noseTexture;

	private Rect noseRect;
	
	private Texture2D eyesTexture;

	private Rect eyesRect;
	
	private Texture2D eyebrowsTexture;

	private Rect eyebrowsRect;
	
	private Texture2D hairdoTexture;

	private Rect hairdRect;
	
	public float mouthPx = 95;
	
	public float mouthPy = 166;
	
	public float nosePx = 95;
	
	public float nosePy = 130;
	
	public float eyesPx = 62;
	
	public float eyesPy = 72;
	
	public float eyebrowsPx = 62;
	
	public float eyebrowsPy = 53;
	
	public float hairdPx = 0;
	
	public float hairdPy = 0;
	
	public float px;
	
	public float py;
	
	public bool drawBurger = false;
	
	public float progressBar = 1;

	void Start() {
		
		shadowTexture = Resources.Load("Customers/Shadow") as Texture2D;
		
		shadowRect.width = shadowTexture.width;
		
		shadowRect.height = shadowTexture.height;
		
		// Integer Random.Range excludes its upper bound, so this picks clothes1 to clothes5, and
		// the face parts below pick 1 to 3.
		bodyTexture = Resources.Load("Customers/Medium/Clothes/clothes" + Mathf.FloorToInt(UnityEngine.Random.Range(1, 6))) as Texture2D;
			
		bodyRect.width = bodyTexture.width;
		
		bodyRect.height = bodyTexture.height;
		
		eyesTexture = Resources.Load("Customers/Medium/Eyes/eyes" + Mathf.FloorToInt(UnityEngine.Random.Range(1, 4))) as Texture2D;
			
		eyesRect.width = eyesTexture.width;
		
		eyesRect.height = eyesTexture.height;
		
		eyebrowsTexture = Resources.Load("Customers/Medium/Eyebrows/eyebrows" + Mathf.FloorToInt(UnityEngine.Random.Range(1, 4))) as Texture2D;
			
		eyebrowsRect.width = eyebrowsTexture.width;
		
		eyebrowsRect.height = eyebrowsTexture.height;
		
		faceTexture = Resources.Load("Customers/Medium/Face") as Texture2D;
			
		faceRect.width = faceTexture.width;
		
		faceRect.height = faceTexture.height;
		
		mouthTexture = Resources.Load("Customers/Medium/Lips/lips" + Mathf.FloorToInt(UnityEngine.Random.Range(1, 4))) as Texture2D;
			
		mouthRect.width = mouthTexture.width;
		
		mouthRect.height = mouthTexture.height;
		
		noseTexture = Resources.Load("Customers/Medium/Nose/nose" + Mathf.FloorToInt(UnityEngine.Random.Range(1, 4))) as Texture2D;
			
		noseRect.width = noseTexture.width;
		
		noseRect.height = noseTexture.height;
		
		hairdoTexture = Resources.Load("Customers/Medium/Hairdo/hairdo" + Mathf.FloorToInt(UnityEngine.Random.Range(1, 4))) as Texture2D;
			
		hairdRect.width = hairdoTexture.width;
		
		hairdRect.height = hairdoTexture.height;
	}
	
	/// <summary>
	/// Depth 1100 keeps customers behind overlays drawn at lower depths.
	/// </summary>
	void OnGUI() {
		
		GUI.depth = 1100;
		
		Style.setScaleAspectMatrix();
		
		// px is in screen pixels, so it is divided by Core.screenW; py is used as is. Shadow and
		// body offsets are added before the division and face-part offsets after it: with screenW
		// 2 and px 100, the body sits at 51 and the eyes at 112.
		shadowRect.x = (px + shadowPx)/Core.screenW;
		
		shadowRect.y = py + shadowPy;
		
		GUI.DrawTexture(shadowRect, shadowTexture);
		
		bodyRect.x = (px + bodyPx)/Core.screenW;
		
		bodyRect.y = py + bodyPy;
		
		GUI.DrawTexture(bodyRect, bodyTexture);
		
		faceRect.x = px/Core.screenW;
		
		faceRect.y = py;
		
		// The face goes down before its parts and the hairdo last, so each later texture lies on
		// top.
		GUI.DrawTexture(faceRect, faceTexture);
		
		eyebrowsRect.x = px/Core.screenW + eyebrowsPx;
		
		eyebrowsRect.y = py + eyebrowsPy;
		
		GUI.DrawTexture(eyebrowsRect, eyebrowsTexture);
		
		eyesRect.x = px/Core.screenW + eyesPx;
		
		eyesRect.y = py + eyesPy;
		
		GUI.DrawTexture(eyesRect, eyesTexture);
		
		mouthRect.x = px/Core.screenW + mouthPx;
		
		mouthRect.y = py + mouthPy;
		
		GUI.DrawTexture(mouthRect, mouthTexture);
		
		noseRect.x = px/Core.screenW + nosePx;
		
		noseRect.y = py + nosePy;
		
		GUI.DrawTexture(noseRect, noseTexture);
		
		hairdRect.x = px/Core.screenW + hairdPx;
		
		hairdRect.y = py + hairdPy;
		
		GUI.DrawTexture(hairdRect, hairdoTexture);
		
		// The bubble stays hidden while the customer walks in or out, and after serving, when
		// CustomerClass clears burger.
		if(burger == null || drawBurger == false) {
			
			return;
		}
		
		burger.drawIn(px/Core.screenW, py, progressBar);
		
		Style.resetScaleMatrix();
	}
	
	/// <summary>
	/// Unloads the current lips, then loads a random set for the mood id: 1 picks lips1-3, 2 picks
	/// lips4-6, 3 picks lips7-9 and 4 picks lips7-8. CustomerClass uses 1 for a correct burger, 2
	/// at 80% of the wait, 3 for a wrong burger and 4 on timeout.
	/// </summary>
	public void setMouthType(int moutId) {
		
		Resources.UnloadAsset(mouthTexture);
		
		if(moutId == 1)
			mouthTexture = Resources.Load("Customers/Medium/Lips/lips" + Mathf.FloorToInt(UnityEngine.Random.Range(1, 4))) as Texture2D;
		else if(moutId == 2)
			mouthTexture = Resources.Load("Customers/Medium/Lips/lips" + Mathf.FloorToInt(UnityEngine.Random.Range(4, 7))) as Texture2D;
		else if(moutId == 3)
			mouthTexture = Resources.Load("Customers/Medium/Lips/lips" + Mathf.FloorToInt(UnityEngine.Random.Range(7, 10))) as Texture2D;
		else if(moutId == 4)
			mouthTexture = Resources.Load("Customers/Medium/Lips/lips" + Mathf.FloorToInt(UnityEngine.Random.Range(7, 9))) as Texture2D;
	}
}
