using System;
using System.IO;
using UnityEngine;

public class AndroidPlugin : MonoBehaviour {
	public static string LAST_SCREEN_NAME;
	public static string LAST_SCREEN_FILE_NAME;
	public static string LAST_SCREEN_DIR_NAME;
	
	void Start () {
	
	}
	
	void Update () {
	
	}
	
	#region nativeCode
	
	    //Свой AlertDialog
	public static void showAlert( string ObjectName, string FunctionName, string AlertTitle, string AlertMessage, string PositiveButton, string NegativeButton){
		// In the editor the alert is only logged. AndroidJavaClass only works on a device.
		if(Application.isEditor){
			Debug.Log("AlertMessage "+AlertMessage);
			return;
		}
		
		AndroidJavaClass jc = new AndroidJavaClass("my.android.game.AdMobUnityActivity");
        jc.CallStatic("showAlert", new object[] {ObjectName, FunctionName, AlertTitle, AlertMessage,  PositiveButton, NegativeButton} );			
	}
	
	/// <summary>
	/// Unlike showAlert, there is no editor check here.
	/// </summary>
	public static void showShare(string title, string body, string dir, string imageName){
		AndroidJavaClass jc = new AndroidJavaClass("my.android.game.AdMobUnityActivity");
        jc.CallStatic("share", new object[] {title, body, dir, imageName} );			
	}
	
	
	//Переносим файлы в галерею
	public static void screenToGallery(string dir, string imageName){ //путь, имя файла
		string fullPath = Path.Combine(dir, imageName);	

		// "HH" is the 24-hour clock, so morning and afternoon shots get different names.
		string newFile = "Egg_Screenshot_"+System.DateTime.Now.ToString("MMddyyyyHHmmss")+".png";
		string newDir = "/sdcard/EasterEgg3DMaker/";
		string newFull = newDir+newFile;
		// The LAST_SCREEN_* fields are set even when the source file is missing and nothing moves.
		LAST_SCREEN_NAME = newFull;
		LAST_SCREEN_FILE_NAME = newFile;
		LAST_SCREEN_DIR_NAME = newDir;
		if (File.Exists(fullPath)) {
			// The gallery folder is made on first use. File.Move throws if the target file already
			// exists.
			Directory.CreateDirectory(newDir);
			File.Move(fullPath, newFull);			
		}
	}
	
	//Нативный тост
	public static void showToast(string toast){
		AndroidJavaClass jc = new AndroidJavaClass("my.android.game.AdMobUnityActivity");
        jc.CallStatic("showToast", new object[] {toast} );			
	}

	#endregion
}
