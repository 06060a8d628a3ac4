/*
 * Shows a full-screen help image over the menu. showScreen hides the ad banner, loads the image
 * from Resources and makes it visible. A tap on the image calls hideScreen, which restores the
 * banner and unloads the image. Either call may also show a full-screen ad when LevelsData allows
 * it.
 */
using UnityEngine;

public class HelpScreen : MonoBehaviour {
  private bool visible = false;

	// Use this for initialization
	void Start () {
		HelpScreen.INSTANCE = this;
	}
	
	void OnGUI () {
		if(!visible)
			return;
		
			
		GUI.depth = -4000;		
		
		if(Style.HelpScreen) {
      GUI.DrawTexture (Style.HelpScreenTextureRect, Style.HelpScreen); 		
    }

    if(GUI.Button (Style.HelpScreenTextureRect,string.Empty))
      hideScreen();

  }


	public static HelpScreen INSTANCE;

    public void showScreen(){
        AdvertisementHandler.HideAds();
        Style.HelpScreen = (Texture2D)Resources.Load ("Menu/helpScreen");
        visible = true;

          	if(LevelsData.showFullBanner()){
          Core.INSTANCE.showFullScreenAd();
          }

    }

    public void hideScreen(){
         AdvertisementHandler.ShowAds();
        Resources.UnloadAsset(Style.HelpScreen);
        visible = false;

          	if(LevelsData.showFullBanner()){
          
          Core.INSTANCE.showFullScreenAd();
      }
    }

}
