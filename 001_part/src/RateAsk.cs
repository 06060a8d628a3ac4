/*
 * Sets itself as the shared RateAsk.INSTANCE when started and holds title and caption strings and
 * their rectangles. Its update, draw, show and hide methods do nothing.
 */
using UnityEngine;

public class RateAsk : MonoBehaviour
{
  private bool visible = false;
  private string title = "Rate this app!";
  private string caption = "If you enyoy it, rate it!";

  private GameObject _button1;
  private AnimatedButton _button1Class;

  private GameObject _button2;
  private AnimatedButton _button2Class;

  private GameObject _button3;
  private AnimatedButton _button3Class;

  public Rect titleRect;
  public Rect captionRect;


  public static RateAsk INSTANCE;

  private void Start()
  {
    RateAsk.INSTANCE = this;
  }

  private void Update()
  {
  }

  private void OnGUI()
  {
  }

  public void showScreen()
  {
  }

  public void hideScreen()
  {
  }
}
