using UnityEngine;

/// <summary>
/// What each start's scene holds: the screen size, the GameObjects with their components and the
/// inspector values that the scene would set.
/// </summary>
public static class Scenes
{
	/// <summary>001_part: Core, with the three GUITextures its inspector fields take.</summary>
	public static void Game()
	{
		Screen.SetResolution(800, 480, false);
		Core core = new GameObject("Core").AddComponent<Core>();
		core.backImage = Picture("Back Image", new Vector3(0, 0, 0), 800, 285);
		core.displayImage = Picture("Display Image", new Vector3(0, 0, 1), 128, 58);
		core.clockImage = Picture("Clock Image", new Vector3(0, 1, 1), 79, 80);
	}

	/// <summary>002_CompilerGenerated: CoreClass, a CustomerObject template and a grill, linked.</summary>
	public static void Prototype()
	{
		Screen.SetResolution(480, 320, false);
		CoreClass core = new GameObject("Core").AddComponent<CoreClass>();
		CustomerObject customer = new GameObject("Customer").AddComponent<CustomerObject>();
		customer.progressBarEmpty = (Texture2D)Resources.Load("progress_bar_1");
		customer.progressBarFull = (Texture2D)Resources.Load("progress_bar_2");
		grill grill = new GameObject("Grill").AddComponent<grill>();
		grill.core = core;
		core.customer = customer;
		core.grillObject = grill;
	}

	/// <summary>BitmapFontDemo beside a SpriteManager with its atlas, and the two font XMLs.</summary>
	public static void FontDemo()
	{
		Screen.SetResolution(800, 480, false);
		GameObject demoObject = new GameObject("Font Demo");
		SpriteManager sprites = demoObject.AddComponent<SpriteManager>();
		sprites.texture = (Texture2D)Resources.Load("Fonts/FontAtlas");
		BitmapFontDemo demo = demoObject.AddComponent<BitmapFontDemo>();
		demo.spriteManager = sprites;
		demo.fontXML1 = (TextAsset)Resources.Load("Fonts/Font1");
		demo.fontXML2 = (TextAsset)Resources.Load("Fonts/Font2");
	}

	/// <summary>A GUITexture at a viewport position, its blank picture filling its pixelInset.</summary>
	private static GUITexture Picture(string name, Vector3 position, int width, int height)
	{
		GameObject holder = new GameObject(name);
		holder.transform.localScale = Vector3.zero;
		holder.transform.position = position;
		GUITexture picture = holder.AddComponent<GUITexture>();
		picture.texture = new Texture2D(width, height) { name = name };
		return picture;
	}
}
