/*
 * Renders a few demo lines once in Start, then redraws a timer and a countdown every frame from a
 * reused pool of SpriteManager sprites. Text is laid out by BitmapFont.GetSprites at origin 0,0,
 * and each glyph is then placed on screen with its own GameObject. Each frame must run
 * WriteTextBegin, then any number of WriteText calls, then WriteTextEnd, because charIndex is
 * shared across those calls and marks which pooled sprites are in use.
 */
using System.Collections.Generic;
using UnityEngine;

/**
 * An example usage of the BitmapFont parser with a SpriteManager that renders a few lines of text
 * and rewrites a timer and a countdown every frame.
 */
public class BitmapFontDemo : MonoBehaviour {
	public SpriteManager spriteManager;
	
	public TextAsset fontXML1;
	public TextAsset fontXML2;
	
	private BitmapFont bmf1, bmf2;
	
	/// <summary>
	/// Count of pooled sprites used so far this frame; WriteText fills charSprites from this index
	/// on.
	/// </summary>
	private int charIndex;
	private List<Sprite> charSprites = new List<Sprite>();
	
	private void Start() {
		bmf1 = new BitmapFont(fontXML1.text, 0, 0);
		// The 256 offset is added to every glyph rectangle's x while parsing, so this font's
		// glyphs are read 256 pixels further right in the atlas.
		bmf2 = new BitmapFont(fontXML2.text, 256, 0);
		
		AddText(bmf1, "abcdefghijklmnopqrstuvxyz", 32, 40);
		AddText(bmf1, "ABCDEFGHIJKLMNOPQRSTUVXYZ", 32, 70);
		AddText(bmf2, "The quick brown fox jumps over the lazy dog", 52, 120, true);
		AddText(bmf1, "Lorem ipsum dolor sit amet, consectetuer adipiscing elit.\nNam cursus. Morbi ut mi. Nullam enim leo, egestas id, \ncondimentum at, laoreet mattis, massa. Sed eleifend \nnonummy diam.", 32, 160, true);
		AddText(bmf2, "abcdefghijklmnopqrstuvxyz", 64, 280);
		AddText(bmf2, "ABCDEFGHIJKLMNOPQRSTUVXYZ", 32, 320);
	}
   	
	private void AddText(BitmapFont bmf, string text, int x, int y, bool colorize = false) {
		List<BitmapFont.Sprite> sprites = bmf.GetSprites(text, 0, 0);
		
		foreach (BitmapFont.Sprite sprite in sprites) {
			GameObject glyph = new GameObject("Glyph \""+sprite.c+"\"");
			// Moves from the top-down text layout to bottom-up screen y and to the glyph's centre:
			// with Screen.height 480, y 40, sprite.y 0 and a glyph 20 high, y is 480 - 40 - 0 + 10
			// = 450.
			glyph.transform.position = new Vector3(sprite.x + x + sprite.texCoords.width/2, Screen.height - y - sprite.y + sprite.texCoords.height/2, 0);

			if (!colorize) {				
				spriteManager.AddSprite(glyph,
					sprite.texCoords.width, sprite.texCoords.height,
					(int)sprite.texCoords.x, (int)sprite.texCoords.y + (int)sprite.texCoords.height,
					(int)sprite.texCoords.width, (int)sprite.texCoords.height,
					false);
			} else {
				Sprite s = spriteManager.AddSprite(glyph,
					sprite.texCoords.width, sprite.texCoords.height,
					(int)sprite.texCoords.x, (int)sprite.texCoords.y + (int)sprite.texCoords.height,
					(int)sprite.texCoords.width, (int)sprite.texCoords.height,
					false);
			
				// Set a weird color configuration
				s.SetColor(new Color(Random.Range(0.2f, 1.0f), Random.Range(0.2f, 1.0f), Random.Range(0.2f, 1.0f)));
			}
		}
	}

	private void WriteText(BitmapFont bmf, string text, int x, int y) {
		List<BitmapFont.Sprite> sprites = bmf.GetSprites(text, 0, 0);
		
		foreach (BitmapFont.Sprite sprite in sprites) {
			// Reuse a pooled sprite while one is left; only when the pool runs out is a new
			// GameObject and sprite made and kept for later frames.
			if (charIndex < charSprites.Count) {
				Sprite s = charSprites[charIndex];
				GameObject glyph = s.client;
				glyph.transform.position = new Vector3(sprite.x + x + sprite.texCoords.width/2, Screen.height - y - sprite.y + sprite.texCoords.height/2, 0);
				glyph.name = "glyph \""+sprite.c+"\"";		
				s.SetSizeXY(sprite.texCoords.width, sprite.texCoords.height);
				s.lowerLeftUV = spriteManager.PixelCoordToUVCoord((int)sprite.texCoords.x, (int)sprite.texCoords.y + (int)sprite.texCoords.height);
				s.uvDimensions = spriteManager.PixelSpaceToUVSpace((int)sprite.texCoords.width, (int)sprite.texCoords.height);
				// Unhide it, since WriteTextEnd may have hidden this pooled sprite on an earlier
				// frame.
				s.hidden = false;
				s.Transform();
			} else {
				GameObject glyph = new GameObject("Glyph \""+sprite.c+"\"");
				glyph.transform.position = new Vector3(sprite.x + x + sprite.texCoords.width/2, Screen.height - y - sprite.y + sprite.texCoords.height/2, 0);
			
				charSprites.Add(spriteManager.AddSprite(glyph,
					sprite.texCoords.width, sprite.texCoords.height,
					(int)sprite.texCoords.x, (int)sprite.texCoords.y + (int)sprite.texCoords.height,
					(int)sprite.texCoords.width, (int)sprite.texCoords.height,
					false));
			}	
			charIndex++;
		}
	}
	
	private void WriteTextBegin() {
		charIndex = 0;
	}
	
	private void WriteTextEnd() {
		// Sprites past charIndex held longer text on an earlier frame; they are hidden rather than
		// destroyed so later frames can reuse them.
		for (int i = charIndex;i < charSprites.Count;i++) {
			charSprites[i].hidden = true;
		}
	}
	
	private void Update() {
		WriteTextBegin();
		// Create a new text.
		WriteText(bmf1, "Timer: " + ((int)(Time.time*10)), 32, 400);
		WriteText(bmf2, "Countdown: " + (10 - (int)Time.time), 32, 440);
		WriteTextEnd();
	}
}
