/*
 * Draws the explodeParticle texture with IMGUI at a fixed point, growing it towards a target scale
 * and fading its color over a lifetime counted in FixedUpdate steps, then destroys its GameObject.
 * setSettings supplies position, scale, duration and delay; Start sets only the rectangle's size,
 * so the x and y set there are kept.
 */
using UnityEngine;

public class ParticleExplodeRing : MonoBehaviour {
	
	private float _px;
	private float _py;
	
	private float _targetScale;
	
	private float _duration;
	private float _time;
	
	
	private Texture2D starTexture;
	private Rect		starTextureRect;
	
	
	
	// Use this for initialization
	void Start () {
		name = "ParticleStarExplode";
		starTexture = (Texture2D)Resources.Load("explodeParticle");
		starTextureRect.width = starTexture.width*(Core.screenW);
		starTextureRect.height = starTexture.height*(Core.screenH);
	}
	
	public void setSettings(float spx, float spy, float targetScale, float duration, float delay){
		// targetScale is given in percent: 150 becomes 1.5, so halfway through the lifetime the
		// scale is 0.75.
		_targetScale = targetScale/100;
		// A delay makes _time start negative, and FixedUpdate skips the lifetime check until it
		// reaches zero.
		_time = -delay;
		_duration = duration;
		
		
		starTextureRect.x = spx;
		starTextureRect.y = spy;	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void FixedUpdate () {
		_time++;
		if(_time<0){
			return;
		}
		if(_time>_duration){
			kill();
		}
	}	
	
	void OnGUI(){
		GUI.depth = 0;
	
		if(_time<_duration*0.2f){
			Style.smokeParticleColor(_time/(_duration*0.2f));
		}else{
			Style.coinParticleColor(easeInQuint(_time, 1, 1, _duration));
		}
		
		float scl = _targetScale * (_time/_duration);
		
		if(scl < 0.1f){
			scl = 0.1f;
		}
		
		GUIUtility.ScaleAroundPivot(new Vector2(scl, scl), new Vector2(starTextureRect.x-128, starTextureRect.y-128));
		
		GUI.DrawTexture (starTextureRect, starTexture); 
	}	
	
	float linearTween(float t,float b , float c, float d){
		return c*t/d + b;
	}	
	
	float easeInQuint (float t, float b , float c, float d) {
		t /= d;
		return b - c*t*t*t*t*t;
	}	
	
	private void kill(){
		Object.Destroy(gameObject);
	}	
}
