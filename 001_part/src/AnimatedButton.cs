/*
 * Draws a bordered texture panel with a title label, in layout units scaled by Core.screenW and
 * Core.screenH, at the GUI depth given to setDepth. Nothing draws until setTexture supplies a
 * texture and show, showFast or showSuperFast makes it visible. show and hide set counters that
 * FixedUpdate steps each fixed step.
 */
using UnityEngine;
using System;

public class AnimatedButton: MonoBehaviour{
	private Texture2D backgroundTexture;                
	private int animationCurentTime;    
	private int animationTargetTime;              
	private int animationDelay;          
	private int animationType;                    
	          
	private int _depth;
	private Rect rect;
 
	private string _title;
	private bool visible;
	void Start(){
	
   
	}

	void Update(){
	     
	}

	void OnGUI(){
		if(!visible){
            return;
        }
		if(!backgroundTexture){
            return;
        }
		 
		var scale = new Vector3 (Core.screenW, Core.screenH, 1.0f);
		GUI.depth = _depth;

		// Scaling the GUI matrix lets rect and the label use unscaled layout units. It is reset to
		// identity at the end so that later GUI code is not scaled.
		GUI.matrix = Matrix4x4.TRS (new Vector3(0.0f, 0.0f, 0.0f), Quaternion.identity, scale);

		// The four 20s are the left, right, top and bottom borders, which are not stretched. The
		// middle of the texture stretches to fill rect.
		Graphics.DrawTexture(rect, backgroundTexture, 20, 20,20,20);
		Style.titleLabelColor();
		// The label is inset 5 units from the top and 5 units from the bottom of the panel.
		GUI.Label(new Rect(rect.x, rect.y +5, rect.width, rect.height -10),_title);
		GUI.matrix = Matrix4x4.identity;
	}

	/// <summary>
	/// Runs whether or not the panel is visible. After show the counter rises from 0. After hide
	/// (type 2) it falls from time + delay.
	/// </summary>
	void FixedUpdate(){
		if (animationType == 1) {
			animationCurentTime++;
		} else {
			animationCurentTime--;
		}
   	}

	#region настройки
	public void setDepth(int depth){
		_depth = depth;
	}

	public void setTexture(Texture2D texture, float px, float py, int width, int height){
		backgroundTexture = texture;
		rect.width = width;
		rect.height = height;
		rect.x = px;
		rect.y = py;
	}

	public void setTitle(string title){
		_title = title;
	}

	public void show(int time, int delay){
		visible = true;
		animationCurentTime = 0;
		animationTargetTime = time + delay;
		animationDelay = delay;
		animationType = 1; 
	}
	public void hide(int time, int delay){
		animationCurentTime = time + delay;
		animationTargetTime = time + delay;
		animationDelay = delay;       
		animationType = 2;  
    }
	#endregion

	#region анимация
	float easeOutBack (float t, float b, float c, float d) { 
		float s = 1.70158f; 
		float postFix = c; 
		t = (t / d)-1; 
		return(postFix * ((t) * t * ((s + 1) * t + s) + 1) + b); 
	}
	#endregion

	#region фастшоу
	public void showFast(){
		visible = true;
		animationCurentTime = 1;
		animationDelay = 1;
		animationType = 1; 
	}
	public void showSuperFast(){
		visible = true;
	}
	public void hideFast(){
		visible = false;
	}

	public void kill(){
		UnityEngine.Object.Destroy(this);
	}
	#endregion
}
