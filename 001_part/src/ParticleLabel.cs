/*
 * Text label that drifts from a start point to a target over a duration counted in FixedUpdate
 * steps, sways sideways, fades, then destroys its GameObject.
 */
using UnityEngine;

public class ParticleLabel : MonoBehaviour {
	
	private float _px;
	private float _py;
	
	private float _spx;
	private float _spy;
	
	private float _stx;
	private float _sty;
	
	private float _duration;
	private float _time;
	
	private int _color;
	
	private string _text = string.Empty;
	
	
	// Use this for initialization
	void Start () {
		name = "ParticleLabel";
	}
	
	public void setSettings(string text, float spx, float spy, float stx, float sty, float duration, int color){
		_text = text;
		_spx = spx;
		_spy = spy;
		_stx = stx;
		_sty = sty;
		_duration = duration;
		_color = color;
		
		// Steps once at once so _px and _py hold a position before the first OnGUI draws the
		// label.
		FixedUpdate();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void FixedUpdate () {
		_time++;
		// Straight-line path plus a sideways sway of up to 20 pixels; the sine covers 5 radians
		// over the whole lifetime.
		_px = linearTween(_time, _spx, _stx-_spx, _duration) + Mathf.Sin(_time/_duration*5)*20;
		_py = linearTween(_time, _spy, _sty-_spy, _duration);
		if(_time>_duration){
			kill();
		}
	}	
	
	void OnGUI(){
		GUI.depth = 0;
		
		Style.setScaleMatrix();

		if(_color==0){
			// With b and c of 1, easeInQuint gives 1 - (t/d)^5: about 0.97 at half the lifetime
			// and 0 at the end.
			Style.coinParticleColor(easeInQuint(_time, 1, 1, _duration));
		}else{
			Style.coinParticleColorRed(easeInQuint(_time, 1, 1, _duration));
		}
		GUI.Label(new Rect(_px,_py, 100, 100), _text);
		Style.resetScaleMatrix();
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
