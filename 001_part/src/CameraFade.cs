using UnityEngine;

/// <summary>
/// Full-screen colour overlay drawn above every screen. StartFade moves its colour from the current
/// one to the target over the duration, so screens can change while it is black.
/// </summary>
public class CameraFade : MonoBehaviour {

	public static CameraFade INSTANCE;

	private Texture2D overlayTexture;

	private Color currentColor = new Color(0, 0, 0, 0);

	private Color startColor;

	private Color targetColor;

	private float fadeDuration;

	private float fadeTime;

	void Start () {
		INSTANCE = this;

		overlayTexture = new Texture2D(1, 1);
		overlayTexture.SetPixel(0, 0, Color.white);
		overlayTexture.Apply();
	}

	void Update () {
		if (fadeTime >= fadeDuration)
			return;

		fadeTime += Time.deltaTime;
		currentColor = Color.Lerp(startColor, targetColor, fadeTime / fadeDuration);
	}

	void OnGUI () {
		GUI.depth = -10000;

		if (currentColor.a <= 0)
			return;

		GUI.color = currentColor;
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), overlayTexture);
	}

	public void SetScreenOverlayColor (Color color) {
		currentColor = color;
		fadeTime = fadeDuration;
	}

	public void StartFade (Color color, float duration) {
		startColor = currentColor;
		targetColor = color;
		fadeDuration = duration;
		fadeTime = 0;
	}
}
