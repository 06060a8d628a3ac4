using UnityEngine;

public class ParticleSmoke : MonoBehaviour
{
    /// <summary>
    /// Current draw position; while both are zero, OnGUI draws nothing, which covers the delay
    /// before the first FixedUpdate sets them.
    /// </summary>
    float _px;
    float _py;
    float _spx;
    float _spy;
    float _stx;
    float _sty;
    float _duration;
    float _time;

    Texture2D starTexture;
    Rect starTextureRect;

    public ParticleSmoke() {
    }

    void Start(){
        this.name = "ParticleStarExplode";
        starTexture = ((Texture2D)Resources.Load("smoke_particle"));
        // Integer division halves the texture's pixel size first (33 becomes 16), then it is
        // scaled by Core.screenW and Core.screenH.
        starTextureRect.width = starTexture.width/2 * Core.screenW;
        starTextureRect.height = starTexture.height/2 * Core.screenH;
    }

    public void setSettings(float spx, float spy, float stx, float sty, float duration, float delay ){
        // A negative start time delays motion by delay fixed steps, since _time rises by one each
        // step.
        _time = -delay;

        _spx = spx;
        _spy = spy;
        _stx = stx;
        _sty = sty;

        _duration = duration;

    }

    void Update(){
    }

    void FixedUpdate(){
        _time ++;

        if( _time < 0){
            return;
        }

        // X moves linearly plus a sine wobble of amplitude 20 over five radians of the lifetime; Y
        // moves linearly only.
        _px = linearTween( _time, _spx, _stx - _spx, _duration) + Mathf.Sin(_time / _duration * 5) * 20;
        _py = linearTween( _time, _spy, _sty - _spy, _duration );

        if( _time > _duration){
            kill();
        }
    }

    void  OnGUI ()
    {
        if( _px == 0 && _py == 0){
            return;
        }

        GUI.depth = 100;

        starTextureRect.x = _px;
        starTextureRect.y = _py;

        // Colour ramps 0 to 1 over the first 20 steps, then follows 1 - t/d, so t=50, d=100 gives
        // 0.5.
        if( _time < 20){
            Style.smokeParticleColor(_time / 20);
        } else {
            Style.smokeParticleColor(linearTween(_time, 1, -1,_duration));
        }
        GUI.DrawTexture( starTextureRect, starTexture );

    }

    float linearTween(float t, float b , float c, float d ) {
        return c * (t)/d + b;
    }

    float easeInQuint(float t, float b , float c, float d) {
        t /= d;
        return b - c * t * t*t*t*t;
    }

    void kill(){
        GameObject.Destroy(this.gameObject);
    }
}
