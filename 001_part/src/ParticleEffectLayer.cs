/*
 * Spawns short visual effects through static helpers. Each helper creates a new GameObject, then
 * attaches and configures a particle or coin component. Start attaches ParticleLibrary and sets
 * both smoke timestamps to the current time. As a result, smoke requested within half a second of
 * start is dropped.
 */
using UnityEngine;

public class ParticleEffectLayer : MonoBehaviour {
	
	public int guiLevel;
	
	public static float smoke1Time;
	public static float smoke2Time;
	
	private static ParticleEffectLayer INSTANCE = null;
	
	// Use this for initialization
	void Start () {	
		INSTANCE = this;
		gameObject.AddComponent(typeof(ParticleLibrary));

		
		smoke1Time = Time.time;
		smoke2Time = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnGUI(){
		GUI.depth = guiLevel;		
		// This later assignment is the one in force, so guiLevel does not change the depth.
		GUI.depth = -2110;
	}	
	
	public static void createPriceLabel(float px, float py, string text, string color){
		GameObject go = new GameObject();
		ParticleLabel pl = go.AddComponent("ParticleLabel") as ParticleLabel;
		// Only "yellow" selects style 0; any other string, including "red", selects style 1. The
		// label moves 100 units upward from where it starts.
		if(color=="yellow"){
			pl.setSettings(text, px, py, px, py - 100, 100.0f, 0); 
		}else{
			pl.setSettings(text, px, py, px, py - 100, 100.0f, 1); 			
		}
	}
	
	public static void createExplodeRing(float px, float py){
		GameObject go = new GameObject();
		ParticleExplodeRing pr = go.AddComponent("ParticleExplodeRing") as ParticleExplodeRing;
		pr.setSettings(px, py, 200, 60, 0); 
	}
	
	public static void createStarExplode(float px, float py){
		GameObject go = new GameObject();
		ParticleStarExplode ps = go.AddComponent("ParticleStarExplode") as ParticleStarExplode;
		ps.setSettings(px, py, px, py - 100, 100, 0);
	}
	
	public static void createSmoke(int id, float px, float py){
		// Smoke ids 1 and 2 are each limited to one puff per half second. For id 1, requests at
		// 3.0 s and 3.3 s drop the second, while one at 3.6 s passes. Other ids are never
		// throttled.
		if(Time.time-smoke1Time<0.5f && id == 1){
			return;
		}
		if(Time.time-smoke2Time<0.5f && id == 2){
			return;
		}
		if(id==1){
			smoke1Time = Time.time;
		}
		if(id==2){
			smoke2Time = Time.time;
		}
		
		GameObject go = new GameObject();
		ParticleSmoke ps = go.AddComponent("ParticleSmoke") as ParticleSmoke;
		ps.setSettings(px, py, px, py-140, 100, 0);
	}

	public static void createCoinFountain(float px, float py, int count = 3){
		for(int i=0;i<count;i++){
			GameObject go = new GameObject("coin");
			Coin coin = (Coin) go.AddComponent(typeof(Coin));
			coin.px = px;
			coin.py = py;
			coin.speedX = 2.5f;
			coin.speedY = -5f;	
			coin.slowX = 0.94f;
			coin.slowY = 0.25f;
			// All coins share one launch velocity and differ only by delay: 0, 10 and 20 for three
			// coins.
			coin.delay = i*10;
		}
	}
	
	public static void createCoinExplode(float px, float py, int count = 10, int circleCount = 1){
		for(int c=0;c<circleCount;c++){
			for(int i=0;i<count;i++){
				GameObject go = new GameObject("coin");
				Coin coin = (Coin) go.AddComponent(typeof(Coin));
				// Coins start evenly spaced on a circle of radius 25 and move outward at 15. With
				// count 10 they are 36 degrees apart. Odd rings are turned half a step (18
				// degrees), and each ring waits 10 more than the one before.
				coin.px = px + Mathf.Cos(6.2831855f / count * (i+ (c%2==1?0.5f:0) ))*25;
				coin.py = py + Mathf.Sin(6.2831855f / count * (i+ (c%2==1?0.5f:0) ))*25;
				coin.speedX = Mathf.Cos(6.2831855f / count * (i+ (c%2==1?0.5f:0) ))*15;
				coin.speedY = Mathf.Sin(6.2831855f / count * (i+ (c%2==1?0.5f:0) ))*15;	
				coin.delay = c*10;
				coin.type = 1;
				coin.slowX = 0.98f;
				coin.slowY = 0.98f;
			}
		}
		
		
	}
}
