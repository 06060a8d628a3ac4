/*
 * Shows the result screen after a level. show fades the camera to black and scores the run in
 * showResult; half a second later the Do coroutine makes the screen visible and fades back in.
 * While visible, FixedUpdate counts the profit figure up and advances starFrame, and OnGUI reveals
 * stars through showStar by that frame count, draws the figures and offers menu, restart and next
 * buttons. Each button fades to black and uses a coroutine that waits out the fade before it hides
 * the screen and hands over to Core or LevelMenu, or hands over to LevelMenu first.
 */
using System.Collections;
using UnityEngine;
public class EndScreenClass : MonoBehaviour
{
	public static Texture2D backgroundTexture;

	private Rect backgroundTextureRect;

	private Texture2D starTexture;

	private Rect starTextureRect;

	private Texture2D menuTexture;

	private Texture2D restartTexture;

	private Texture2D nextTexture;

	public Rect menuTextureRect;

	public Rect restartTextureRect;

	public Rect nextTextureRect;

	public Rect titleRect;

	/// <summary>
	/// Star positions are in 800x480 design units and are multiplied by Core.screenW or screenH
	/// when drawn. The first revealed star is drawn at star2x/star2y, the second at star3x/star3y
	/// and the third at star4x/star4y.
	/// </summary>
	public int star1x = 162;

	public int star1y = 73;

	public int star2x = 236;

	public int star2y = 67;

	public int star3x = 340;

	public int star3y = 67;

	public int star4x = 442;

	public int star4y = 67;

	public int star5x = 562;

	public int star5y = 93;

	private int px = 600;

	private int py = 290;

	private float total = 1000f;

	public int totalX = 578;

	public int totalY = 227;

	private bool visible;

	private bool star1;

	private bool star2;

	private bool star3;

	private bool star4;

	private bool star5;

	private float aim;

	private float worth;

	public Rect aimRect;

	public Rect worthRect;

	public Rect aimTitleRect;

	public Rect worthTitleRect;

	public int levelStars;

	public bool showNext;

	public GUISkin mySkin;

	/// <summary>
	/// Length in fixed ticks of each star's ease. The per-star AnimationTime counters advance only
	/// after their star has been revealed.
	/// </summary>
	private int starAnimationTarget = 20;

	private int star1AnimationTime;

	private int star2AnimationTime;

	private int star3AnimationTime;

	private string title = string.Empty;

	/// <summary>
	/// These four fields drive the count-up of the profit label. showResult sets the step count and
	/// step size and zeroes the counters, and FixedUpdate adds one step per tick.
	/// </summary>
	private float stepValue;

	private float resultSteps = 10f;

	private float result;

	private float resultFrame;

	/// <summary>
	/// Set by showResult when the run earns at least one star or the level is 100. The next slot
	/// needs both this and showNext.
	/// </summary>
	private bool nextAvalible;

	/// <summary>
	/// Counts how often this screen is shown. Every third show triggers a full-screen ad and
	/// restarts the count.
	/// </summary>
	private int adCount;

	private static EndScreenClass INSTANCE;

	/// <summary>
	/// Fixed ticks since the screen became visible. show, nextLevel2 and resetLevel2 set it back to
	/// 0.
	/// </summary>
	private int starFrame;

	/// <summary>
	/// Button and star rects are converted to screen pixels here. The title, aim and worth rects
	/// stay in 800x480 design units because OnGUI draws them under a scaling GUI.matrix.
	/// </summary>
	private void Start()
	{
		EndScreenClass.INSTANCE = this;

		base.name = "End screen";
		
		this.mySkin = (Resources.Load("EndSkin") as GUISkin);
		
		EndScreenClass.backgroundTexture = (Texture2D)Resources.Load("endScreen");
		
		this.backgroundTextureRect.width = 800f * Core.screenW;
		
		this.backgroundTextureRect.height = 480f * Core.screenH;

		
		this.starTexture = (Texture2D)Resources.Load("Star");

		this.starTextureRect.width = this.starTexture.width * Core.screenW;
		
		this.starTextureRect.height = this.starTexture.height * Core.screenH;

		
		this.nextTexture = (Texture2D)Resources.Load("Menu/PlayButton");
		
		this.nextTextureRect.x = 490f * Core.screenW;
		
		this.nextTextureRect.y = 290f * Core.screenH;
		
		this.nextTextureRect.width = 76f * Core.screenW;
		
		this.nextTextureRect.height = 76f * Core.screenH;
		
		this.menuTexture = Style.MenuButton;
		
		this.menuTextureRect.x = 250f * Core.screenW;
		
		this.menuTextureRect.y = 290f * Core.screenH;
		
		this.menuTextureRect.width = 76f * Core.screenW;
		
		this.menuTextureRect.height = 76f * Core.screenH;
		
		this.restartTexture = (Texture2D)Resources.Load("Menu/RestartButton");
		
		this.restartTextureRect.x = 375f * Core.screenW;
		
		this.restartTextureRect.y = 290f * Core.screenH;
		
		this.restartTextureRect.width = 76f * Core.screenW;
		
		this.restartTextureRect.height = 76f * Core.screenH;

		
		this.titleRect.x = 238f;
		
		this.titleRect.y = 20f;
		
		this.titleRect.width = 335f;
		
		this.titleRect.height = 52f;

		
		this.aimRect.x = 360f;
		
		this.aimRect.y = 185f;
		
		this.aimRect.width = 200f;
		
		this.aimRect.height = 52f;
		
		this.worthRect.x = 360f;
		
		this.worthRect.y = 235f;
		
		this.worthRect.width = 200f;
		
		this.worthRect.height = 52f;

		
		this.aimTitleRect.x = 250f;
		
		this.aimTitleRect.y = 185f;
		
		this.aimTitleRect.width = 200f;
		
		this.aimTitleRect.height = 52f;
		
		this.worthTitleRect.x = 250f;
		
		this.worthTitleRect.y = 235f;
		
		this.worthTitleRect.width = 200f;
		
		this.worthTitleRect.height = 52f;
	}

	private void FixedUpdate()
	{
		if (!this.visible)
		{
			return;
		}
		
		// Adds one step per tick until resultFrame reaches resultSteps, then sets the label to
		// exactly worth so rounding in stepValue cannot leave it short. With worth 25, showResult
		// sets 75 steps of 1/3, so the count takes 75 ticks.
		if (this.resultFrame < this.resultSteps)
		{
			this.resultFrame += 1f;
			this.result = this.stepValue * this.resultFrame;
		}
		else
		{
			this.result = this.worth;
		}
		
		// Feeds showStar's reveal schedule and keeps counting whether or not any star is still
		// due.
		this.starFrame++;
		
		if (this.star1)
		{
			this.star1AnimationTime++;
		}
		
		if (this.star2)
		{
			this.star2AnimationTime++;
		}
		
		if (this.star3)
		{
			this.star3AnimationTime++;
		}
	}

	private void OnGUI()
	{
		if (!this.visible)
		{
			return;
		}

		GUI.DrawTexture(this.backgroundTextureRect, EndScreenClass.backgroundTexture);
		
		// Passing 5 lets all three checks in showStar run. How many stars actually appear is
		// limited by levelStars.
		showStar(5);
		
		// starTextureRect is shared by all stars and is repositioned before each draw.
		if (this.star1)
		{
			this.starTextureRect.x = this.star2x * Core.screenW;
			
			this.starTextureRect.y = this.star2y * Core.screenH;
			
			if (this.star1AnimationTime <= this.starAnimationTarget)
			{
				float x = this.easeOutBack(this.star1AnimationTime, 0.1f, 0.9f, this.starAnimationTarget);
			}
			
			GUI.DrawTexture(this.starTextureRect, this.starTexture);
		}
		
		if (this.star2)
		{
			this.starTextureRect.x = this.star3x * Core.screenW;
			
			this.starTextureRect.y = this.star3y * Core.screenH;
			
			if (this.star2AnimationTime <= this.starAnimationTarget)
			{
				float x2 = this.easeOutBack(this.star2AnimationTime, 0.1f, 0.9f, this.starAnimationTarget);
			}
			
			GUI.DrawTexture(this.starTextureRect, this.starTexture);
		}
		
		if (this.star3)
		{
			this.starTextureRect.x = this.star4x * Core.screenW;
			
			this.starTextureRect.y = this.star4y * Core.screenH;
			
			if (this.star3AnimationTime <= this.starAnimationTarget)
			{
				float x3 = this.easeOutBack(this.star3AnimationTime, 0.1f, 0.9f, this.starAnimationTarget);
			}
			
			GUI.DrawTexture(this.starTextureRect, this.starTexture);
		}
		
		if (this.star4)
		{
			this.starTextureRect.x = this.star4x * Core.screenW;
			
			this.starTextureRect.y = this.star4y * Core.screenH;
			
			GUI.DrawTexture(this.starTextureRect, this.starTexture);
		}
		
		if (this.star5)
		{
			this.starTextureRect.x = this.star5x * Core.screenW;
			
			this.starTextureRect.y = this.star5y * Core.screenH;
			
			GUI.DrawTexture(this.starTextureRect, this.starTexture);
		}
		
		// The next slot appears only after showStar sets showNext at tick 250, and only if
		// showResult allowed progress. On level 100 it shows the restart texture and restarts the
		// level; on level 18 it returns to the level menu instead of loading another level.
		if (this.showNext && this.nextAvalible)
		{
			if (Core.levelId == 100)
			{
				if (GUI.Button(this.nextTextureRect, this.restartTexture))
				{
					this.resetLevel();
				}
			}
			else if (GUI.Button(this.nextTextureRect, this.nextTexture))
			{
				if (Core.levelId == 18)
				{
					this.backToLevelMenu();
				}
				else
				{
					this.nextLevel();
				}
			}
		}
		
		if (GUI.Button(this.menuTextureRect, this.menuTexture))
		{
			this.backToLevelMenu();
		}
		
		// On level 100 the separate restart button is hidden, because the next slot already
		// restarts there.
		if (Core.levelId != 100 && GUI.Button(this.restartTextureRect, this.restartTexture))
		{
			this.resetLevel();
		}
		
		// Scales the GUI by Core.screenW and screenH so the label rects, kept in 800x480 design
		// units, land in the same place on any screen size.
		GUI.matrix = Matrix4x4.TRS(new Vector3(0f, 0f, 0f), Quaternion.identity, new Vector3(Core.screenW, Core.screenH, 1f));
		
		Style.titleLabelColor();
		
		GUI.Label(this.titleRect, this.title);

		
		Style.endMenuRedLabelColor();
		
		// Aim is printed as its raw float value; profit is printed as the floored count-up value.
		GUI.Label(this.aimRect, "" + this.aim + "$");
		
		GUI.skin.label.alignment = TextAnchor.UpperLeft;
		
		GUI.Label(this.aimTitleRect, "Aim:");
		
		Style.endMenuGreenLabelColor();

		GUI.Label(this.worthRect, "" + Mathf.Floor(this.result) + "$");
		
		GUI.skin.label.alignment = TextAnchor.UpperLeft;
		
		GUI.Label(this.worthTitleRect, "Profit:");
		
		// Restores the identity matrix so the full-screen button below covers the real screen size
		// and no scaling carries over into the next OnGUI event.
		GUI.matrix = Matrix4x4.identity;

		// This empty button spans the screen and comes after the real buttons, so it takes any
		// click that none of them took.
		GUI.Button(new Rect(0f, 0f, Screen.width, Screen.height), string.Empty);
	}

	/// <summary>
	/// Static entry point for other classes. It needs Start to have set INSTANCE before it is
	/// called.
	/// </summary>
	public static void showEndScreen()
	{
		EndScreenClass.INSTANCE.show();
	}

	private void show()
	{
		// Resets the reveal state and reads the level's aim and the run's worth. This must happen
		// before showResult, which scores those two values.
		this.starFrame = 0;
		this.showNext = false;
		this.nextAvalible = false;
		this.aim = LevelsData.INSTANCE.getLevelPrice(Core.levelId);
		this.worth = CoinClass.getWorth();
		this.starFrame = 0;
		this.star1 = false;
		this.star2 = false;
		this.star3 = false;
		this.star4 = false;
		this.star5 = false;
		// Sets the overlay fully clear and then fades it to black over 0.5 s. Do waits the same
		// 0.5 s before it makes the screen visible and fades back in.
		CameraFade.INSTANCE.SetScreenOverlayColor(new Color(0f, 0f, 0f, 0f));
		CameraFade.INSTANCE.StartFade(new Color(0f, 0f, 0f, 1f), 0.5f);
		this.showResult();
		base.StartCoroutine(Do());

		this.adCount++;
		if (this.adCount == 3)
		{
			this.adCount = 0;

			Core.INSTANCE.showFullScreenAd();
		}
	}

	/// <summary>
	/// Reveal schedule in starFrame ticks: star one from 50, two from 100, three from 150, next button
	/// from 250. OnGUI runs for each event and may miss a tick, so each star is revealed on the first
	/// call at or past its tick, once. Nothing is checked after tick 1000.
	/// </summary>
	private void showStar(int count)
	{
		if (this.starFrame > 1000)
		{
			return;
		}
		
		if (count > 0)
		{
			if (this.starFrame >= 50 && !this.star1)
			{
				if (this.levelStars > 0)
				{
					this.star1 = true;

					SoundClass.INSTANCE.playDrop();

					ParticleEffectLayer.createCoinExplode(this.star2x * Core.screenW + 65f * Core.screenW, this.star2y * Core.screenH + 65f * Core.screenW, 10, 1);
				}
			}
		}
		
		if (count > 1)
		{
			if (this.starFrame >= 100 && !this.star2)
			{
				if (this.levelStars > 1)
				{
					this.star2 = true;

					SoundClass.INSTANCE.playDrop();

					ParticleEffectLayer.createCoinExplode(this.star3x * Core.screenW + 65f * Core.screenW, this.star3y * Core.screenH + 65f * Core.screenW, 10, 1);
				}
			}
		}
		
		if (count > 2)
		{
			if (this.starFrame >= 150 && !this.star3)
			{
				if (this.levelStars > 2)
				{
					this.star3 = true;

					SoundClass.INSTANCE.playDrop();

					ParticleEffectLayer.createCoinExplode(this.star4x * Core.screenW + 65f * Core.screenW, this.star4y * Core.screenH + 65f * Core.screenW, 10, 1);
				}
			}
		}
		
		if (this.starFrame >= 250)
		{
			this.showNext = true;
		}
	}

	/// <summary>
	/// Fades to black and leaves the level switch to nextLevel2, which waits out the 0.5 s fade.
	/// </summary>
	private void nextLevel()
	{
		CameraFade.INSTANCE.SetScreenOverlayColor(new Color(0f, 0f, 0f, 0f));
		CameraFade.INSTANCE.StartFade(new Color(0f, 0f, 0f, 1f), 0.5f);
		base.StartCoroutine(this.nextLevel2());
	}

	/// <summary>
	/// Runs once the screen is black. On a level that introduces a new ingredient, that ingredient
	/// is shown instead of calling Core.nextLevel here. A second tap during the fade starts a second
	/// run, which finds the screen already hidden and stops.
	/// </summary>
	private IEnumerator nextLevel2()
	{
		yield return new WaitForSeconds(0.5f);
		
		if (!this.visible)
		{
			yield break;
		}
		
		// Clears the reveal state so the next show starts from tick 0, hides the screen, then
		// fades back in from black.
		this.starFrame = 0;
		
		this.star1 = false;
		
		this.star2 = false;
		
		this.star3 = false;
		
		this.star4 = false;
		
		this.star5 = false;
		
		this.visible = false;
		
		CameraFade.INSTANCE.SetScreenOverlayColor(new Color(0f, 0f, 0f, 1f));
		CameraFade.INSTANCE.StartFade(new Color(0f, 0f, 0f, 0f), 0.5f);
		
		if (Core.levelId == TableClass.startLevelCheese)
		{
			NewIng.showIngradient("chees");
		}
		else if (Core.levelId == TableClass.startLevelTomato)
		{
			NewIng.showIngradient("tomato");
		}
		else if (Core.levelId == TableClass.startLevelCucumber)
		{
			NewIng.showIngradient("cucumber");
		}
		else if (Core.levelId == TableClass.startLevelKetchup)
		{
			NewIng.showIngradient("ketchup");
		}
		else if (Core.levelId == TableClass.startLevelLettuce)
		{
			NewIng.showIngradient("lettuce");
		}
		else
		{
			Core.nextLevel();
		}
	}

	private void resetLevel()
	{
		CameraFade.INSTANCE.SetScreenOverlayColor(new Color(0f, 0f, 0f, 0f));
		CameraFade.INSTANCE.StartFade(new Color(0f, 0f, 0f, 1f), 0.5f);
		base.StartCoroutine(this.resetLevel2());
	}

	private IEnumerator resetLevel2()
	{
		yield return new WaitForSeconds(0.5f);
		
		// As in nextLevel2, a second tap during the fade finds visible already false and does
		// nothing more.
		if (!this.visible)
		{
			yield break;
		}
		
		// Core.resetLevel runs while the screen is black, before the fade back in.
		Core.resetLevel();
		
		this.starFrame = 0;
		
		this.star1 = false;
		
		this.star2 = false;
		
		this.star3 = false;
		
		this.star4 = false;
		
		this.star5 = false;
		
		this.visible = false;
		
		CameraFade.INSTANCE.SetScreenOverlayColor(new Color(0f, 0f, 0f, 1f));
		CameraFade.INSTANCE.StartFade(new Color(0f, 0f, 0f, 0f), 0.5f);
	}

	/// <summary>
	/// Back ease-out from b to b + c over d ticks, overshooting slightly before it settles. With b
	/// 0.1, c 0.9 and d 20: t 0 gives 0.1, t 10 gives about 1.08 and t 20 gives 1.0.
	/// </summary>
	private float easeOutBack(float t, float b, float c, float d)
	{
		float s = 1.70158f;
		t = t / d - 1f;
		return c * (t * t * ((s + 1f) * t + s) + 1f) + b;
	}

	/// <summary>
	/// Runs after the half-second fade to black started in show. The screen becomes visible while
	/// the view is black and is then faded in.
	/// </summary>
	private IEnumerator Do()
	{
		yield return new WaitForSeconds(0.5f);
		
		this.visible = true;
		
		CameraFade.INSTANCE.SetScreenOverlayColor(new Color(0f, 0f, 0f, 1f));
		CameraFade.INSTANCE.StartFade(new Color(0f, 0f, 0f, 0f), 0.5f);
	}

	/// <summary>
	/// The level menu is shown at once, while this screen keeps drawing for another 0.5 s until the
	/// timer hides it.
	/// </summary>
	private void backToLevelMenu()
	{
		LevelMenu.showScreen();
		base.StartCoroutine(this.backToLevelMenuTimer());
	}

	private IEnumerator backToLevelMenuTimer()
	{
		yield return new WaitForSeconds(0.5f);
		
		this.visible = false;
	}

	private void showResult()
	{
		LevelsData.freeRecord(Mathf.FloorToInt(this.worth));
		
		// Stars come from worth against aim. A worth below 4 gives no star and no next level;
		// otherwise a ratio up to 0.75 gives one star, up to 1 gives two, and above 1 gives three.
		// With aim 100 and worth 80 the ratio is 0.8, which gives two stars and "Great!".
		float ratio = this.worth / this.aim;
		
		if (this.worth < 4f)
		{
			this.levelStars = 0;

			this.title = "Passable!";
		}
		else if (ratio <= 0.75f)
		{
			this.levelStars = 1;

			this.title = "Good!";
			
			this.nextAvalible = true;
		}
		else if (ratio <= 1f)
		{
			this.levelStars = 2;

			this.title = "Great!";
			
			this.nextAvalible = true;
		}
		else
		{
			this.levelStars = 3;

			this.title = "Excellent!";
			
			this.nextAvalible = true;
		}
		
		// Level 100 always allows the next slot, which acts as a restart on that level.
		if (Core.levelId == 100)
		{
			this.nextAvalible = true;
		}
		
		// Progress is unlocked only when the next slot is allowed. The star count passed can be 0
		// on level 100.
		if (this.nextAvalible)
		{
			Core.unlockNextLevel(this.levelStars);
		}
		
		// Only the last matching assignment lasts. Below 30, worth takes 3 steps per unit; from 30
		// to under 40 it takes 1 step per unit; from 40 up it takes 40 steps plus half the excess.
		// With worth 100 that is 40 + 30 = 70 steps of about 1.43.
		if (this.worth < 10f)
		{
			this.resultSteps = this.worth * 5f;
		}
		
		if (this.worth < 20f)
		{
			this.resultSteps = this.worth * 4f;
		}
		
		if (this.worth < 30f)
		{
			this.resultSteps = this.worth * 3f;
		}
		else if (this.worth < 40f)
		{
			this.resultSteps = this.worth;
		}
		else
		{
			this.resultSteps = 40f + (this.worth - 40f) / 2f;
		}
		
		this.stepValue = this.worth / this.resultSteps;
		
		// The count restarts from zero, and FixedUpdate advances it once Do sets visible.
		this.result = 0f;
		
		this.resultFrame = 0f;
	}
}
