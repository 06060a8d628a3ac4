/*
 * Draws a small clock face with one hand turned by a progress fraction. Start loads both textures
 * and sizes them by Core's screen scale at the current px, py. setPercent stores the fraction,
 * capped at 1. OnGUI draws the face and the rotated hand only while visible is set.
 */
using UnityEngine;

public class MiniClock : MonoBehaviour
{
  private Texture2D backTexture;
  private Rect backTextureRect = new Rect(0,0,0,0);

  private Texture2D minutesTexture;
  private Rect minutesTextureRect = new Rect(0,0,0,0);

  private Texture2D hoursTexture;
  private Rect hoursTextureRect = new Rect(0,0,0,0);

  private float hoursToDegrees = 30f;

  private float minutes = 0;
  private float targetMinutes = 0;

  public static MiniClock INSTANCE;

  public float px, py;

  private float _percent = 0f;

  private System.TimeSpan timespan;

  private bool active;

  public bool visible;

  public void Start()
  {
    this.targetMinutes = 40;

    this.minutesToDegrees = 360f;

    name = "Clock";

    backTexture = (Texture2D) Resources.Load ("MiniClockBackground");
    this.backTextureRect.width = backTexture.width * Core.screenW;
    this.backTextureRect.height = backTexture.height * Core.screenH;
    this.backTextureRect.x = px;
    this.backTextureRect.y = py;

    minutesTexture = (Texture2D) Resources.Load ("MiniClockArrow");
    this.minutesTextureRect.width = minutesTexture.width * Core.screenW;
    this.minutesTextureRect.height = minutesTexture.height * Core.screenH;
    this.minutesTextureRect.x = px;
    this.minutesTextureRect.y = py;
  }

  /// <summary>
  /// Only stores the coordinates; the rectangles take px, py in Start, so this must run before
  /// Start for the clock to appear there.
  /// </summary>
  public void setPosition(float x, float y) {
    this.px = x;
     this.py = y;
  }


  float minutesToDegrees = 180f;
  float secondsToDegrees = 6f;

  private void Update()
  {
  }

  void FixedUpdate() {
  }

  void OnGUI()
  {
    if(!visible)
      return;

    GUI.DrawTexture(this.backTextureRect, backTexture);
    GUI.depth = 1000;

    // Rotates the GUI matrix around the hand's centre by percent times 340 degrees, so 0.5 gives
    // 170. The matching negative rotation after the draw turns the matrix back, so later GUI
    // drawing is not rotated.
    GUIUtility.RotateAroundPivot(_percent * 340f, new Vector2(
    this.minutesTextureRect.x + (this.minutesTextureRect.width/2),
    this.minutesTextureRect.y + (this.minutesTextureRect.height/2)    
    ));
    
    GUI.DrawTexture(this.minutesTextureRect, minutesTexture);
    
    GUIUtility.RotateAroundPivot(-_percent * 340f, new Vector2(
    this.minutesTextureRect.x + (this.minutesTextureRect.width/2),
    this.minutesTextureRect.y + (this.minutesTextureRect.height/2)    
    ));
    
  }

    public void setPercent(float percent){
      this._percent = percent;
      
      if(this._percent > 1)
        this._percent = 1;
    }
}
