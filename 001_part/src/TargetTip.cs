/*
 * Shows an animated "Goal: N$" banner. show resets it to the middle of the screen and grows it
 * along easeOutBack. hide makes animationSpeed negative so FixedUpdate slides it down, and a
 * coroutine clears visible half a second later. The static show and hide need Start to have set
 * INSTANCE.
 */
using UnityEngine;
using System.Collections;

public class TargetTip : MonoBehaviour 
{
	private bool visible = false;
	private static TargetTip INSTANCE = null;
	
	private float animationSpeed = 0;
	private float animationFrame = 0;
	
	private float py;
	
	private int goal = 100;

	private void Start()
	{
		INSTANCE = this;
	}
	
	void Update () 
	{
		
	}
	
	void FixedUpdate () 
	{
		if (animationSpeed>0)
		{
			// The frame grows by 2 per fixed step without a limit. Past frame 100 the ease exceeds
			// 1, and OnGUI clamps it.
			animationFrame += animationSpeed;
		}else{
			py += -animationSpeed;
			if(py>Screen.height)
			{
				// Once below the screen, py stays at Screen.height+100, because each step's +15
				// pushes it past the height and it is reset again.
				py = Screen.height+100;
			}
		}
	}
	
	void OnGUI()
	{
		if (!visible) return;
		
		if (animationFrame<=0) return;
		
		GUI.depth = -1002;
		
		// easeOutBack with b 0.1 and c 0.9 starts at 0.1 and ends at 1.0 at frame 100. It
		// overshoots on the way: frame 2 gives about 0.18, and frame 80 gives about 1.04, which is
		// clamped to 1.
		float scale = easeOutBack(animationFrame, 0.1f, 0.9f, 100);
		if (animationSpeed<0)
		{
			// hide sets the frame to 100, so the scale stays at 1 and the banner slides away
			// instead of shrinking.
			scale = animationFrame/100;
		}
		if (scale<0) scale = 0.1f;
		if (scale>1) scale=1;

		Style.targetTipWhiteColor(1);
	
		Rect reqTextureRect;
		float scaleS = scale ;
		// The rect is built in raw pixels, and ScaleAroundPivot then scales it about its own
		// centre, so the banner grows outward from the middle.
		GUI.matrix = Matrix4x4.identity;
		// Builds a 400×80 box centred horizontally, with its top 20 pixels above py.
		reqTextureRect = new Rect(Screen.width/2-200, py-20, 400, 80);
		GUIUtility.ScaleAroundPivot(new Vector2(scaleS, scaleS), new Vector2(reqTextureRect.x+reqTextureRect.width/2, reqTextureRect.y+reqTextureRect.height/2));

		// outline
		GUI.Label(new Rect(reqTextureRect.x -1, reqTextureRect.y, reqTextureRect.width, reqTextureRect.height), "Goal: " + goal + "$");
		GUI.Label(new Rect(reqTextureRect.x +1, reqTextureRect.y, reqTextureRect.width, reqTextureRect.height), "Goal: " + goal + "$");
		GUI.Label(new Rect(reqTextureRect.x, reqTextureRect.y -1, reqTextureRect.width, reqTextureRect.height), "Goal: " + goal + "$");
		GUI.Label(new Rect(reqTextureRect.x, reqTextureRect.y +1, reqTextureRect.width, reqTextureRect.height), "Goal: " + goal + "$");
		
		// The green text is drawn last, over the four white copies offset by one pixel, so the
		// white shows only as a thin rim.
		Style.targetTipColor(1);
		GUI.Label(reqTextureRect, "Goal: " + goal + "$");
	}
	
	public static void show(int goal)
	{
		// Restarts from frame 0 in the middle of the screen, even while a hide is running. The
		// positive speed is what makes OnGUI grow the banner.
		INSTANCE.py = Screen.height / 2;
		INSTANCE.animationFrame = 0;
		INSTANCE.animationSpeed = 2;
		
		INSTANCE.goal = goal;
			
		INSTANCE.visible = true;
	}
	
	public static void hide()
	{
		INSTANCE.py = Screen.height / 2;
		INSTANCE.animationFrame = 100;
		// A negative speed switches FixedUpdate from advancing the frame to moving py down by 15
		// per step.
		INSTANCE.animationSpeed = -15;
		
		INSTANCE.startHideAnimation();
	}
	
	private void startHideAnimation()
	{
		StartCoroutine(this.hideAnimation());
	}
	
	IEnumerator hideAnimation()
	{
		// After half a second the banner is hidden, whatever position it reached, unless show
		// has brought it back meanwhile.
		yield return new WaitForSeconds(0.5f);
		
		if (INSTANCE.animationSpeed < 0)
			INSTANCE.visible = false;
	}
	
	private float easeOutBack (float t, float b, float c, float d) {
		float s = 1.70158f;
		// t/d-1 runs from -1 to 0 as t goes from 0 to d, so the result starts at b and ends at
		// b+c. The constant s sets how far the curve overshoots before settling.
		return c*((t=t/d-1)*t*((s+1)*t + s) + 1) + b;

	}
}
