/*
 * Runs the font demo through a Play.Run script and compares two screenshots of sprite listings. It
 * also builds a BitmapFont straight from a two-glyph XML string, to check pen advance, kerning,
 * line breaks and a missing glyph.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

/// <summary>The bitmap font demo, and the layout rules of BitmapFont that it rests on.</summary>
public class FontDemoTests
{
	[Fact]
	public void TheDemoLaysOutItsSixTextsAndRewritesTheTimerAndCountdown()
	{
		string[][] screens = Play.Screens(Play.Run("fontdemo", "wait 2;screen;wait 120;screen"));
		string[] texts = { "abcdefghijklmnopqrstuvxyz", "ABCDEFGHIJKLMNOPQRSTUVXYZ", "The quick brown fox jumps over the lazy dog",
			"Lorem ipsum dolor sit amet, consectetuer adipiscing elit.\nNam cursus. Morbi ut mi. Nullam enim leo, egestas id, \ncondimentum at, laoreet mattis, massa. Sed eleifend \nnonummy diam.",
			"abcdefghijklmnopqrstuvxyz", "ABCDEFGHIJKLMNOPQRSTUVXYZ" };
		// One glyph sprite per character, spaces included and newlines left out, so every
		// character except a line break takes a sprite.
		Assert.Equal(texts.Sum(t => t.Replace("\n", "").Length), screens[0].Count(l => l.StartsWith("sprite \"Glyph ")));
		Assert.Contains("sprite \"Glyph \"a\"\" 32,24 10x16", screens[0]);
		Assert.Contains("sprite \"Glyph \"N\"\" 32,160 10x16", screens[0]);
		Assert.Contains("sprite \"glyph \"0\"\" 94,384 10x16", screens[0]);
		Assert.Contains("sprite \"glyph \"1\"\" 182,418 14x22", screens[0]);
		// The lowercase "glyph" sprites sit at the same places in both screenshots but show other
		// digits, so that text was rewritten between them.
		Assert.Contains("sprite \"glyph \"2\"\" 94,384 10x16", screens[1]);
		Assert.Contains("sprite \"glyph \"8\"\" 182,418 14x22", screens[1]);
	}

	/// <summary>
	/// Two glyphs, the A and V named in the expected places, plus one kerning pair that pulls V 2
	/// pixels closer after A.
	/// </summary>
	private const string Font = "\uFEFF<?xml version=\"1.0\"?><font><glyphs>"
		+ "<glyph code=\"41\" origin=\"0,0\" size=\"8x10\" aw=\"9\"/><glyph code=\"56\" origin=\"8,0\" size=\"7x12\" aw=\"8\"/></glyphs>"
		+ "<kernpairs><kernpair left=\"A\" right=\"V\" adjust=\"-2\"/></kernpairs></font>";

	private static string Places(List<BitmapFont.Sprite> sprites)
	{
		return string.Join(" ", sprites.Select(s => s.c + "@" + s.x + "," + s.y + ":" + s.texCoords.x + "," + s.texCoords.width));
	}

	[Fact]
	public void KerningMovesThePenAndALineBreakReturnsToTheMarginOneGlyphHeightDown()
	{
		var font = new BitmapFont(Font, 100, 0);
		// Trace: A at pen 5 advances 9 to 14; the A-V kern of -2 puts V at 12; V advances 8 to 20
		// for the next A. The line break returns x to 5 and y 12 lower, to 19, the taller glyph's
		// height. V at 5 advances 8 to A at 13, with no V-A kern. Texture x is the glyph origin
		// plus the constructor's 100.
		Assert.Equal("A@5,7:100,8 V@12,7:108,7 A@20,7:100,8 V@5,19:108,7 A@13,19:100,8", Places(font.GetSprites("AVA\nVA", 5, 7)));
	}

	[Fact]
	public void ACharacterTheFontLacksIsRefused()
	{
		// B has no glyph in the font, so the lookup throws.
		Assert.Throws<KeyNotFoundException>(() => new BitmapFont(Font, 0, 0).GetSprites("AB", 0, 0));
	}
}
