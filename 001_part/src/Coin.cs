/*
 * Moves and draws one coin. FixedUpdate adds one tick to time and does nothing until delay has
 * passed; then it moves px, py by the speeds and changes the speeds. OnGUI draws the shared coin
 * texture centred on px, py.
 */
using UnityEngine;

public class Coin : MonoBehaviour {

	public float px, py;
	public float speedX,speedY;
	
	public float slowX, slowY;
	
	public float time,delay;
	
	public int type;
	void Start () {
	}

	void OnGUI() {
		if(time < delay)
			return;
		
		GUI.depth = -2110;

		Color color = GUI.color;
		
		if(type != 0)
			GUI.color = new Color(1,1,1,(1-(((float)time-delay)/60f)));
			
		GUI.DrawTexture(new Rect(px - ParticleLibrary.coinTexture.width/2, py - ParticleLibrary.coinTexture.height/2, ParticleLibrary.coinTexture.width, ParticleLibrary.coinTexture.height),ParticleLibrary.coinTexture);
		
		GUI.color = color;
	}
	
	void FixedUpdate () {
		time += 1f;
		
		if(time < delay)
			return;
		
		px += speedX;
		py += speedY;
		
		// Type 0 damps horizontal speed and adds slowY like gravity, and lives until it drops
		// below the screen. Other types scale both speeds and are destroyed 60 ticks after the
		// delay, when their fade reaches zero.
		if(this.type == 0) {
			speedX *= slowX;
			speedY += slowY;
		}
		else {
			speedX *= slowX;
			speedY *= slowY;
		}
		
		if(py > Screen.height || (time > 60f+delay && this.type != 0))
			Destroy(this.gameObject);
	}

	void Update () {
		
	}
}
