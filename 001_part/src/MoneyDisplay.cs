/*
 * Shows two money amounts followed by a dollar sign: the target in the red style and the current
 * value in the green style. Each is drawn at 0.6 scale around its label's top-left corner. The
 * static setters write through INSTANCE, so Start must have run before they are called.
 */
using UnityEngine;

public class MoneyDisplay : MonoBehaviour {
	
	private int targetValue = 0;
	private int actualValue=0;
	public static MoneyDisplay INSTANCE;
	public Rect rectTarget = new Rect(210,28,200,50);
	public Rect rectActual = new Rect(210,55,200,50);

	void Start () {
		INSTANCE = this;	
	}
	
	void Update () {
	}
	
	void OnGUI() {		
		GUI.depth = 2001;
	
		Style.setScaleMatrix();

		Style.moneyDisplayRedColor();
		GUIUtility.ScaleAroundPivot(new Vector2(0.6f,0.6f), new Vector2(rectTarget.x,rectTarget.y));		
		
		GUI.Label(rectTarget, targetValue+"$");
		
			Style.setScaleMatrix();

	Style.moneyDisplayGreenColor();
		GUIUtility.ScaleAroundPivot(new Vector2(0.6f,0.6f), new Vector2(rectActual.x,rectActual.y));		
		
	GUI.Label(rectActual, actualValue+"$");
	}
	
	public static void setTarget(int target){
		MoneyDisplay.INSTANCE.targetValue = target;
	}
	
public static void setValue(int actual){
		MoneyDisplay.INSTANCE.actualValue = actual;
	}

}
