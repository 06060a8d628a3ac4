/*
 * Keeps a blinking alert and a cleaning timer for each of the two grill slots. showAlert starts a
 * slot's alert blinking, and clearBurger starts a cleaning that Update counts for cleanerTime
 * frames. When the cleaning ends, Update calls GrillClass.unlockBurger for that slot and hides its
 * alert.
 */
using UnityEngine;

public class GrillCleaner : MonoBehaviour
{
	/// <summary>
	/// Alerts are drawn with Graphics.DrawTexture at these rects in raw screen pixels, not scaled
	/// by Core.screenW or screenH.
	/// </summary>
	public Rect alert1Rect = new Rect(190f, 340f, 32f, 32f);

	public Rect alert2Rect = new Rect(190f, 410f, 32f, 32f);

	public bool alert1Visible;

	public bool alert2Visible;

	private int alert1Counter;

	private int alert2Counter;

	public bool alert1Active;

	public bool alert2Active;

	private int cleaner1Progress;

	private bool cleaner1Active;

	private int cleaner2Progress;

	private bool cleaner2Active;

	private int cleanerTime = 60;

	private static GrillCleaner INSTANCE;
	
	private void Start()
	{
		base.name = "GrillCleaner";

		GrillCleaner.INSTANCE = this;
	}

	private void Update()
	{
		// Visibility flips about every 30 Update calls, so the blink rate follows the frame rate.
		if (this.alert1Active)
		{
			if (this.alert1Counter == 30)
			{
				this.alert1Counter = 0;
				
				this.alert1Visible = !this.alert1Visible;
			}
			
			this.alert1Counter++;
		}
		
		if (this.alert2Active)
		{
			if (this.alert2Counter == 30)
			{
				this.alert2Counter = 0;
				
				this.alert2Visible = !this.alert2Visible;
			}
			
			this.alert2Counter++;
		}
		
		if (this.cleaner1Active)
		{
			// Cleaning ends when the counter reaches cleanerTime (60 frames), then frees the grill
			// slot and hides its alert. The counter stays at 0 for the next cleaning.
			if (this.cleanerTime == this.cleaner1Progress)
			{
				this.cleaner1Active = false;
				
				this.cleaner1Progress = 0;
				
				GrillClass.unlockBurger(1);
				
				GrillCleaner.hideAlert(1);
			}
			else
			{
				this.cleaner1Progress++;
			}
		}
		
		if (this.cleaner2Active)
		{
			if (this.cleanerTime == this.cleaner2Progress)
			{
				this.cleaner2Active = false;
				
				this.cleaner2Progress = 0;
				
				GrillClass.unlockBurger(2);
				
				GrillCleaner.hideAlert(2);
			}
			else
			{
				this.cleaner2Progress++;
			}
		}
	}

	private void OnGUI()
	{
		if (this.alert1Visible)
		{
			Graphics.DrawTexture(this.alert1Rect, Style.GrillCleanerAlertTexture);
		}
		
		if (this.alert2Visible)
		{
			Graphics.DrawTexture(this.alert2Rect, Style.GrillCleanerAlertTexture);
		}
	}

	public static void showAlert(int id)
	{
		GrillCleaner.INSTANCE._showAlert(id);
	}

	private void _showAlert(int id)
	{
		// Showing an alert again resets its blink phase so it appears at once. Ids other than 1 or
		// 2 are ignored.
		if (id == 1)
		{
			this.alert1Counter = 0;
			
			this.alert1Visible = true;
			
			this.alert1Active = true;
		}
		else if (id == 2)
		{
			this.alert2Counter = 0;
			
			this.alert2Visible = true;
			
			this.alert2Active = true;
		}
	}

	public static void hideAlert(int id)
	{
		GrillCleaner.INSTANCE._hideAlert(id);
	}

	public void _hideAlert(int id)
	{
		if (id == 1)
		{
			this.alert1Visible = false;
			
			this.alert1Active = false;
		}
		else if (id == 2)
		{
			this.alert2Visible = false;
			
			this.alert2Active = false;
		}
	}

	/// <summary>
	/// Calling this again during a cleaning keeps the current progress; the timer is not restarted.
	/// </summary>
	public static void clearBurger(int id)
	{
		Debug.Log("clearBurger");
		
		if (id == 1)
		{
			GrillCleaner.INSTANCE.cleaner1Active = true;
		}
		else if (id == 2)
		{
			GrillCleaner.INSTANCE.cleaner2Active = true;
		}
	}
}
