// Stand-in for SpriteManager, outside code that can't be had: sprites cut from one atlas texture,
// placed at their client GameObject's position. Only what BitmapFontDemo calls; each sprite that
// is not hidden is listed on the screen with its client's name and place.
using System.Collections.Generic;
using UnityEngine;

public class SpriteManager : MonoBehaviour
{
	/// <summary>The atlas the sprites are cut from, set as a scene would.</summary>
	public Texture2D texture;

	private readonly List<Sprite> sprites = new List<Sprite>();

	/// <summary>A sprite of width x height units for the atlas area whose lower left pixel is left, bottom.</summary>
	public Sprite AddSprite(GameObject client, float width, float height, int leftPixelX, int bottomPixelY, int pixelWidth, int pixelHeight, bool billboarded)
	{
		Sprite s = new Sprite();
		s.client = client;
		s.SetSizeXY(width, height);
		s.lowerLeftUV = PixelCoordToUVCoord(leftPixelX, bottomPixelY);
		s.uvDimensions = PixelSpaceToUVSpace(pixelWidth, pixelHeight);
		s.Transform();
		sprites.Add(s);
		return s;
	}

	/// <summary>An atlas pixel as UV, with v counted from the bottom as textures are.</summary>
	public Vector2 PixelCoordToUVCoord(int x, int y)
	{
		return new Vector2((float)x / texture.width, 1f - (float)y / texture.height);
	}

	public Vector2 PixelSpaceToUVSpace(int width, int height)
	{
		return new Vector2((float)width / texture.width, (float)height / texture.height);
	}

	internal void List(List<string> drawn)
	{
		foreach (Sprite s in sprites)
			if (!s.hidden && s.client) drawn.Add("sprite \"" + s.client.name + "\" " + s.Place());
	}
}

public class Sprite
{
	public GameObject client;
	public Vector2 lowerLeftUV;
	public Vector2 uvDimensions;
	public bool hidden;
	private float width, height;
	private Vector3 centre;
	private Color color = Color.white;

	public void SetSizeXY(float width, float height)
	{
		this.width = width;
		this.height = height;
	}

	public void SetColor(Color c) { color = c; }

	/// <summary>Places the sprite, centred on its client's position, as it is now.</summary>
	public void Transform() { centre = client.transform.position; }

	internal string Place()
	{
		return GUI.Place(new Rect(centre.x - width / 2, Screen.height - centre.y - height / 2, width, height));
	}
}
