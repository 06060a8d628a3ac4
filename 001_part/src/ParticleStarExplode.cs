/*
 * Draws a star with IMGUI at half its texture size, moving it in a straight line from a start
 * point to a target over a duration counted in FixedUpdate steps. It grows from a scale of 0.1 to
 * 1 about its centre and destroys its GameObject when the time runs out; setSettings gives the
 * path, duration and a delay that starts _time negative.
 */
using UnityEngine;

public class ParticleStarExplode : MonoBehaviour {
	
	private float _px;
	private float _py;
	
	private float _spx;
	private float _spy;
	
	private float _stx;
	private float _sty;
	
	private float _duration;
	private float _angle;
	private float _time;
	private float _rotationSpeed			= 1;
	
	
	private Texture2D starTexture;
	private Rect		starTextureRect;
	
	
	// Use this for initialization
	void Start () {
		name = "ParticleStarExplode";
		starTexture = (Texture2D)Resources.Load("Star");
		starTextureRect.width = (starTexture.width/2)*(Core.screenW);
		starTextureRect.height = (starTexture.height/2)*(Core.screenH);
	}
	
	public void setSettings(float spx, float spy, float stx, float sty, float duration, float delay){
		_time = -delay;
		_spx = spx;
		_spy = spy;
		_stx = stx;
		_sty = sty;
		_duration = duration;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void FixedUpdate () {
		_time++;
		// While the delay lasts, neither the position nor the lifetime is advanced.
		if(_time<0){
			return;
		}
		_px = linearTween(_time, _spx, _stx-_spx, _duration);
		_py = linearTween(_time, _spy, _sty-_spy, _duration);
		if(_time>_duration){
			kill();
		}
	}	
	
	void OnGUI(){
		GUI.depth = 0;
		
		starTextureRect.x = _px;
		starTextureRect.y = _py;	
		
		_angle += _rotationSpeed;
		
		// The fade-in spans a fixed 30 steps, not a share of the duration; after that easeInQuint
		// fades from 1 towards 0.
		if(_time<30){
			Style.smokeParticleColor(_time/30);
		}else{
			Style.coinParticleColor(easeInQuint(_time, 1, 1, _duration));
		}
		
		float scl = _time/_duration;
		
		if(scl < 0.1f){
			scl = 0.1f;
		}
		
		// Pivot at the rectangle's centre, so the star grows in place rather than from its corner.
		GUIUtility.ScaleAroundPivot(new Vector2(scl, scl), new Vector2(starTextureRect.x + starTextureRect.width/2, starTextureRect.y + starTextureRect.height/2));
		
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
