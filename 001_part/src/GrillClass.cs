/*
 * Runs a grill with two patty slots. addBurger fills the first free slot, and FixedUpdate advances
 * each filled slot's progress by one per unpaused tick. OnGUI draws the patty for its stage,
 * updates the slot's MiniClock, emits smoke near the end and clears the slot when it burns at
 * 1200. Tapping a slot hands ingredient 9 or 10 to BurgerClass, depending on progress, and clears
 * the slot. Clearing a slot stops the frying sound only when the other slot is empty as well.
 */
using UnityEngine;

public class GrillClass : MonoBehaviour
{
	/// <summary>
	/// _px and _py start in 800x480 design units and are converted to pixels once in Start. The
	/// rects built later use the converted values.
	/// </summary>
	public float _px = 140f;

	public float _py = 300f;

	private float burger1Progress;

	private float burger2Progress;

	/// <summary>
	/// Thresholds in fixed ticks: 300, 960 and 1200. Burning is checked in OnGUI, which can miss a
	/// tick, so progress is compared with >=.
	/// </summary>
	private float firstSteptime = Mathf.FloorToInt(300f);

	private float secondSteptime = Mathf.FloorToInt(960.00006f);

	private float burnSteptime = Mathf.FloorToInt(1200f);

	private bool burger1Enabled;

	private bool burger2Enabled;

	private Texture2D burger1texture;

	private Texture2D burger2texture;

	private Texture2D burger3texture;

	private Rect burger1textureRect;

	private Rect burger2textureRect;

	private Rect burger3textureRect;

	private Rect _burger1ButtonRect;

	private Rect _burger2ButtonRect;

	private Rect _moveBurger1Rect;

	private GameObject _miniClock1;

	private GameObject _miniClock2;

	private MiniClock _miniClockClass1;

	private MiniClock _miniClockClass2;

	private bool burger1Block;

	private bool burger2Block;

	/// <summary>
	/// Blink counters count OnGUI calls, not fixed ticks, so the blink rate depends on how many GUI
	/// events arrive.
	/// </summary>
	private int burger1Blink;

	private int burger2Blink;

	private bool burger1BlinkVisible = true;

	private bool burger2BlinkVisible = true;

	/// <summary>
	/// A slot in its blinking stage toggles visibility every 40 OnGUI calls.
	/// </summary>
	private int blinkSpeed = 40;

	private static GrillClass INSTANCE;

	private Vector2 burger1PressPosition = new Vector2(0f, 0f);

	private bool burger1Down;

	private bool moveBurger1;
	
	private void Start()
	{
		GrillClass.INSTANCE = this;

		base.name = "Grill";

		this._px *= Core.screenW;

		this._py *= Core.screenH;

		// Tap areas are 128x80 design units, stacked at y 320 and 400. They are separate from the
		// texture rects, which sit at _py and _py + 70.
		this._burger1ButtonRect = new Rect(this._px, 320f * Core.screenH, 128f * Core.screenW, 80f * Core.screenH);
		
		this._burger2ButtonRect = new Rect(this._px, 400f * Core.screenH, 128f * Core.screenW, 80f * Core.screenH);
		
		this.burger1texture = (Texture2D)Resources.Load("Ingredient9");
		
		this.burger2texture = (Texture2D)Resources.Load("Ingredient10");
		
		this.burger3texture = (Texture2D)Resources.Load("Ingredient11");
		
		this.burger1textureRect.width = this.burger1texture.width * Core.screenW;
		
		this.burger1textureRect.height = this.burger1texture.height * Core.screenH;
		
		this.burger1textureRect.x = this._px;
		
		this.burger1textureRect.y = this._py;
		
		this.burger2textureRect.width = this.burger2texture.width * Core.screenW;
		
		this.burger2textureRect.height = this.burger2texture.height * Core.screenH;
		
		this.burger2textureRect.x = this._px;
		
		this.burger2textureRect.y = this._py + 70f * Core.screenH;
		
		this.burger3textureRect.width = this.burger3texture.width * Core.screenW;
		
		this.burger3textureRect.height = this.burger3texture.height * Core.screenH;
		
		this.burger3textureRect.x = this._px;
		
		this.burger3textureRect.y = this._py;
		
		this._moveBurger1Rect.width = this.burger2texture.width * Core.screenW;
		
		this._moveBurger1Rect.height = this.burger2texture.height * Core.screenH;
		
		this._moveBurger1Rect.x = this._px;
		
		this._moveBurger1Rect.y = this._py;
		
		this._miniClock1 = new GameObject();
		
		// Each MiniClock gets its own new GameObject. Its Start is called directly, before
		// setPosition, rather than left for Unity to run later.
		this._miniClockClass1 = (this._miniClock1.AddComponent("MiniClock") as MiniClock);
		
		this._miniClockClass1.Start();
		
		this._miniClockClass1.setPosition(220f * Core.screenW, 300f * Core.screenH);
		
		this._miniClock2 = new GameObject();
		
		this._miniClockClass2 = (this._miniClock2.AddComponent("MiniClock") as MiniClock);
		
		this._miniClockClass2.Start();
		
		this._miniClockClass2.setPosition(220f * Core.screenW, 370f * Core.screenH);
	}

	private void Update()
	{
	}

	private void FixedUpdate()
	{
		// Progress stops while Core.pause is set, so cooking time counts only unpaused fixed
		// ticks.
		if (Core.pause)
		{
			return;
		}
		
		if (this.burger1Enabled)
		{
			this.burger1Progress += 1f;
		}
		
		if (this.burger2Enabled)
		{
			this.burger2Progress += 1f;
		}
	}

	/// <summary>
	/// Before 300 ticks the patty yields ingredient 9; from then on it yields ingredient 10. The
	/// slot is cleared either way.
	/// </summary>
	private void burger1Pressed()
	{
		if (this.burger1Progress < this.firstSteptime)
		{
			BurgerClass.INSTANCE.addIngredient(9);
		}
		else if (this.burger1Progress < this.secondSteptime)
		{
			BurgerClass.INSTANCE.addIngredient(10);
		}
		else
		{
			BurgerClass.INSTANCE.addIngredient(10);
		}

		this.removeBurger1();
	}

	/// <summary>
	/// Returns slot 1 to empty: progress and blink state are reset and its clock is hidden.
	/// </summary>
	private void removeBurger1()
	{
		this.burger1Blink = 0;
		
		this.burger1Progress = 0f;
		
		this.burger1Enabled = false;
		
		this._miniClockClass1.visible = false;
		
		this.burger1BlinkVisible = true;
		
		// The frying sound stops only if slot 2 is also empty.
		if (!this.burger2Enabled)
		{
			SoundClass.INSTANCE.stopFrying();
		}
	}

	private void removeBurger2()
	{
		this.burger2Blink = 0;
		
		this.burger2Progress = 0f;
		
		this.burger2Enabled = false;

		this._miniClockClass2.visible = false;
		
		this.burger2BlinkVisible = true;
		
		if (!this.burger1Enabled)
		{
			SoundClass.INSTANCE.stopFrying();
		}
	}

	private void OnGUI()
	{
		float scale = 1f;
		
		GUI.depth = 101;
		
		if (this.burger1Enabled)
		{
			// Taps are ignored while the game is paused, and also when BurgerClass.getPreview() is
			// not above 0 or getCount() has reached MAX_COUNT. In those cases the patty keeps
			// cooking.
			if (!Core.pause && GUI.Button(this._burger1ButtonRect, string.Empty, GUIStyle.none))
			{
				if (BurgerClass.getPreview() > 0 && BurgerClass.getCount() < BurgerClass.MAX_COUNT)
				{
					this.burger1Pressed();
				}
			}
			
			// Slot 1 pops in over its first 25 ticks, with easeOutBack growing the scale from 0.1
			// to 1 with a slight overshoot. ScaleAroundPivot changes GUI.matrix around the patty's
			// centre.
			if (this.burger1Progress < this.firstSteptime)
			{
				if (this.burger1Progress <= 25f)
				{
					scale = this.easeOutBack(this.burger1Progress, 0.1f, 0.9f, 25f);
				}
				else
				{
					scale = 1f;
				}
				
				GUIUtility.ScaleAroundPivot(new Vector2(scale, scale), new Vector2(this.burger1textureRect.x + this.burger1textureRect.width / 2f, this.burger1textureRect.y + this.burger1textureRect.height / 2f));
				
				GUI.DrawTexture(this.burger1textureRect, this.burger1texture);
			}
			else if (this.burger1Progress < this.secondSteptime)
			{
				GUI.DrawTexture(this.burger1textureRect, this.burger2texture);
			}
			else if (this.burger1Progress < this.burnSteptime)
			{
				this.burger1Blink++;
				
				if (this.burger1Blink == this.blinkSpeed)
				{
					this.burger1Blink = 0;
					
					this.burger1BlinkVisible = !this.burger1BlinkVisible;
				}
				
				if (this.burger1BlinkVisible)
				{
					GUI.DrawTexture(this.burger1textureRect, this.burger2texture);
				}
			}
			
			// Smoke starts once progress passes 900, which is 300 ticks before burning.
			if (this.burger1Progress > this.burnSteptime - 300f)
			{
				ParticleEffectLayer.createSmoke(1, 170f * Core.screenW, 320f * Core.screenH);
			}
			
			// At 1200 ticks the patty is lost and the slot empties without giving any ingredient.
			if (this.burger1Progress >= this.burnSteptime)
			{
				this.removeBurger1();
			}
			
			// The clock shows progress as a fraction of the burn time; for example, 600 ticks
			// gives 0.5.
			this._miniClockClass1.setPercent(this.burger1Progress / this.burnSteptime);
		}
		
		if (this.burger2Enabled)
		{
			// Reset first so slot 1's scaling does not compound with this one or move its button.
			GUI.matrix = Matrix4x4.identity;
			
			if (!Core.pause && GUI.Button(this._burger2ButtonRect, string.Empty, GUIStyle.none))
			{
				if (BurgerClass.getPreview() > 0 && BurgerClass.getCount() < BurgerClass.MAX_COUNT)
				{
					if (this.burger2Progress < this.firstSteptime)
					{
						BurgerClass.INSTANCE.addIngredient(9);
					}
					else if (this.burger2Progress < this.secondSteptime)
					{
						BurgerClass.INSTANCE.addIngredient(10);
					}
					else
					{
						BurgerClass.INSTANCE.addIngredient(10);
					}
					
					this.removeBurger2();
				}
			}
			
			if (this.burger2Progress <= 25f)
			{
				scale = this.easeOutBack(this.burger2Progress, 0.1f, 0.9f, 25f);
			}
			else
			{
				scale = 1f;
			}

			// Slot 2 applies its scale at every stage, but after 25 ticks the scale is 1 and
			// changes nothing.
			GUIUtility.ScaleAroundPivot(new Vector2(scale, scale), new Vector2(this.burger2textureRect.x + this.burger2textureRect.width / 2f, this.burger2textureRect.y + this.burger2textureRect.height / 2f));
			
			if (this.burger2Progress < this.firstSteptime)
			{
				GUI.DrawTexture(this.burger2textureRect, this.burger1texture);
			}
			else if (this.burger2Progress < this.secondSteptime)
			{
				GUI.DrawTexture(this.burger2textureRect, this.burger2texture);
			}
			else if (this.burger2Progress < this.burnSteptime)
			{
				this.burger2Blink++;
				
				if (this.burger2Blink == this.blinkSpeed)
				{
					this.burger2Blink = 0;
					
					this.burger2BlinkVisible = !this.burger2BlinkVisible;
				}
				
				if (this.burger2BlinkVisible)
				{
					GUI.DrawTexture(this.burger2textureRect, this.burger2texture);
				}
			}
			
			if (this.burger2Progress > this.burnSteptime - 300f)
			{
				ParticleEffectLayer.createSmoke(2, 170f * Core.screenW, 390f * Core.screenH);
			}
			
			if (this.burger2Progress >= this.burnSteptime)
			{
				this.removeBurger2();
			}
			
			this._miniClockClass2.setPercent(this.burger2Progress / this.burnSteptime);
		}
		
		if (this.moveBurger1)
		{
			GUI.DrawTexture(this._moveBurger1Rect, this.burger2texture);
		}
	}

	/// <summary>
	/// Fills slot 1 if it is empty, otherwise slot 2. Progress starts from 0 because every path
	/// that disables a slot also zeroes its progress.
	/// </summary>
	public void addBurger()
	{
		if (!this.burger1Enabled)
		{
			this.burger1Enabled = true;

			this._miniClockClass1.visible = true;

		}
		else if (!this.burger2Enabled)
		{
			this.burger2Enabled = true;

			this._miniClockClass2.visible = true;
		}
		
		SoundClass.INSTANCE.playFrying();
	}

	/// <summary>
	/// Empties both slots at once and stops the frying sound, whatever state the slots are in.
	/// </summary>
	public void reset()
	{
		SoundClass.INSTANCE.stopFrying();

		this.burger1Progress = 0f;
		
		this.burger2Progress = 0f;
		
		this.burger1Enabled = false;
		
		this.burger2Enabled = false;
		
		this._miniClockClass1.visible = false;

		this._miniClockClass2.visible = false;
	}

	/// <summary>
	/// Back ease-out from b to b + c over d ticks. With b 0.1, c 0.9 and d 25, t 0 gives 0.1 and t
	/// 25 gives 1.0.
	/// </summary>
	private float easeOutBack(float t, float b, float c, float d)
	{
		float s = 1.70158f;
		t = t / d - 1f;
		return c * (t * t * ((s + 1f) * t + s) + 1f) + b;
	}

	/// <summary>
	/// GrillCleaner calls this when a cleaning finishes. Ids other than 1 or 2 do nothing.
	/// </summary>
	public static void unlockBurger(int id)
	{
		if (id == 1)
		{
			GrillClass.INSTANCE.burger1Block = false;
			
			GrillClass.INSTANCE.removeBurger1();
		}
		else if (id == 2)
		{
			GrillClass.INSTANCE.burger2Block = false;
			
			GrillClass.INSTANCE.removeBurger2();
		}
	}
}
