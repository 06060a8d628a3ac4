// Stand-in for the ad plug-in (AdvertisementHandler and AdLink). Ads are not rebuilt: each call is
// printed as an "ad" line and nothing is shown.
public static class AdvertisementHandler
{
	public enum AdvSize { BANNER }
	public enum AdvOrientation { VERTICAL }
	public enum Position { BOTTOM, CENTER_HORIZONTAL }
	public enum AnimationInType { FADE_IN }
	public enum AnimationOutType { FADE_OUT }
	public enum LevelOfDebug { LOW }

	public static void Instantiate(string appId, AdvSize size, AdvOrientation orientation, Position vertical, Position horizontal,
		bool test, AnimationInType animationIn, AnimationOutType animationOut, LevelOfDebug debug)
	{
		UnityEngine.Debug.Log("ad Instantiate " + appId + " " + size + " " + vertical + " " + horizontal);
	}

	public static void EnableAds() { UnityEngine.Debug.Log("ad EnableAds"); }

	public static void ShowAds() { UnityEngine.Debug.Log("ad ShowAds"); }

	public static void HideAds() { UnityEngine.Debug.Log("ad HideAds"); }
}

public class AdLink
{
}
