using System;
using System.Xml;
using System.Globalization;
using System.Collections.Generic;
using UnityEngine;

/**
 * A C# parser for the Bitmap Font serialization format used by
 * http://www.angelcode.com/products/bmfont/ for Windows or the OS X
 * fork at http://glyphdesigner.71squared.com/ IMPORTANT: When
 * exporting the font file, make sure "Font descriptor" is set to
 * XML, and "Textures" to Raw in BMFont's options panel.
 */
public class BitmapFont
{
    /// <summary>
    /// Tallest glyph height seen while loading; also used as the line advance on '\n'.
    /// </summary>
    private float lineHeight; // The maximum line height of this font

    // Holds a dictionary of glyph references, indexed by their unicode character. Glyphs
    // in this Dictionary will contain all kerning records that the glyph is involved in.
    private Dictionary<uint, Glyph> glyphs = new Dictionary<uint, Glyph>();

	/**
     * A loadable sprite containing information about an individual
     * glyph and where it is positioned in the texture atlas.
     */
    public class Sprite {
        public float x;
        public float y;
        public Rect texCoords;
        public char c;

        public Sprite(float x, float y, Rect texCoords, char c) {
            this.x = x;
            this.y = y;
            this.texCoords = texCoords;
            this.c = c;
        }
    }
		
	/*
	 * Instantiates a new BitmapFont with the contents of the provided
	 * XML metadata, which got loaded before from a file or through an asset manager.
	 */
	public BitmapFont(string input, float offsetX, float offsetY) {
		LoadXML(input, offsetX, offsetY);
	}
	
	// Fetches a list of sprite classes for a passed string, arranged for a single line
	public List<Sprite> GetSprites(string text, float x, float y) {
		List<Sprite> sprites = new List<Sprite>();
		
		// A '\0' previous char means the first glyph gets no kerning unless a pair with left char
		// 0 was loaded.
		char prevChar = '\0';
		float px = x;
		foreach (char c in text)
		{
			if (c == '\n')
			{
				// px keeps the starting x. y grows downward. No kerning pairs across lines.
				x = px; // New line means left margin in Y
				y += lineHeight; // Also add line height
				prevChar = '\0';
			}
			else
			{
				// Throws KeyNotFoundException for a character the font doesn't contain.
				Glyph g = glyphs[c];
				Rect uv = GetTexCoords(c);

				// Kerning is stored on the right-hand glyph, keyed by the left char, and moves that
				// glyph and the pen: advance 12 and kerning -2 move the pen 10.
				int kerning = g.GetKerning(prevChar);
				sprites.Add(new Sprite(x + kerning, y, uv, c));
				x += g.advance + kerning;
				prevChar = c;
			}
		}

		return sprites;
	}
	
	private Rect GetTexCoords(char c) {
		Glyph g = glyphs[c];
		if (g == null) return new Rect();
		return g.texCoords;
	}
	
	private class Glyph {
		public Rect texCoords;
		public float advance;
		public Dictionary<uint, int> kerning;
		
		public Glyph(float x, float y, float w, float h, float advance = 0) {
			texCoords = new Rect(x, y, w, h);
			kerning = new Dictionary<uint, int>();
			this.advance = advance;
		}
		
		public int GetKerning(uint leftChar) {
			if (kerning.ContainsKey(leftChar)) {
				return kerning[leftChar];
			} else {
				return 0;
			}
		}
		
	}
	
	private bool LoadXML(string input, float offsetX, float offsetY) {
		XmlDocument doc = new XmlDocument();
		// With a null resolver, no external DTDs or entities are fetched.
		doc.XmlResolver = null;
		
		// Drops anything before the first '<', such as a byte order mark. Throws if the input has
		// no '<'.
		input = input.Substring(input.IndexOf("<"));
		doc.LoadXml(input);

		foreach (XmlNode topLevel in doc.ChildNodes) {
			if (topLevel.Name != "font") continue;
			
			foreach (XmlNode n in topLevel.ChildNodes) {
				if (n.Name == "glyphs") {
					foreach (XmlNode e in n.ChildNodes) {
						// "code" is hex: "41" parses to 65.
						uint unicode = uint.Parse(GetXMLAttribute(e, "code"), NumberStyles.AllowHexSpecifier);
						// origin reads like "10,20" and size like "8x12". Convert.ToSingle parses
						// with the current culture.
						string[] origin = GetXMLAttribute(e, "origin").Split(',');
						string[] size = GetXMLAttribute(e, "size").Split('x');
						
						float x = Convert.ToSingle(origin[0]);
						float y = Convert.ToSingle(origin[1]);
						float w = Convert.ToSingle(size[0]);
						float h = Convert.ToSingle(size[1]);

						float advance = Convert.ToSingle(GetXMLAttribute(e, "aw"));

						lineHeight = Mathf.Max(lineHeight, h);
						
						// Offsets shift texture coordinates only. A repeated code overwrites the
						// earlier glyph.
						glyphs[unicode] = new Glyph(x + offsetX, y + offsetY, w, h, advance);
					}
				}
				if (n.Name == "kernpairs") {
					foreach (XmlNode p in n.ChildNodes) {
						// Only the first char of each attribute is used. The right glyph must
						// already be loaded, so glyphs must come before kernpairs.
						char l = GetXMLAttribute(p, "left")[0];
						char r = GetXMLAttribute(p, "right")[0];
						int adj = Convert.ToInt32(GetXMLAttribute(p, "adjust"));
					
						glyphs[r].kerning[l] = adj;
					}
				}
			}
		}
		
		return true;
	}
	
	// This function will safely return an attribute if available, and otherwise just return the empty string
	private static string GetXMLAttribute(XmlNode n, string strAttr) {
		XmlAttribute attribute = n.Attributes.GetNamedItem(strAttr) as XmlAttribute;
		if (attribute != null) return attribute.Value;
		// A missing attribute returns "", which makes the numeric parses above throw
		// FormatException.
		return "";
	}	
}
