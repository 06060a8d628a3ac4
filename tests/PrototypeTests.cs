/*
 * Plays the prototype start through Play.Run, each run in a fresh load context so that no game
 * static state carries over between tests. It then checks the guitexture items of the screen
 * listings that Play.Screens cuts from the printed output, either by exact string or by a Regex
 * pattern. The coordinates and sizes in those strings are the layout being asserted. The last test
 * calls JSDelegate directly, in the test's own context.
 */
using System.Linq;
using Xunit;

/// <summary>Each job of the prototype, played through CoreClass's scene.</summary>
public class PrototypeTests
{
	[Fact]
	public void LevelOnesCustomersWalkInOrderGetWorseAndWalkOff()
	{
		// Each screen command comes after all the waits before it, so the six listings are taken
		// after 2, 400, 600, 900, 980 and 2400 waited in all.
		string output = Play.Run("prototype", "wait 2;screen;wait 398;screen;wait 200;screen;wait 300;screen;wait 80;screen;wait 1420;screen");
		string[][] screens = Play.Screens(output);
		Assert.Equal(3, screens[0].Count(l => l == "guitexture \"mouth1\" 529,166 32x32"));
		Assert.True(Play.Shows(screens[1], "^guitexture \"mouth1\" 7\\d,150 32x32"));
		Assert.Contains("guitexture \"burger1\" 56,2 64x64", screens[1]);
		Assert.True(Play.Shows(screens[2], "^guitexture \"mouth2\" 7\\d,150 32x32"));
		Assert.True(Play.Shows(screens[3], "^guitexture \"mouth3\" 7\\d,150 32x32"));
		Assert.DoesNotContain("guitexture \"burger1\" 56,2 64x64", screens[4]);
		// A negative x matches the mouth3 face past the left edge, while the burger1 texture is
		// gone from that same listing.
		Assert.True(Play.Shows(screens[4], "^guitexture \"mouth3\" -\\d+,150 32x32"));
		Assert.Empty(screens[5]);
		// Counts whole output lines, so exactly four customerOut lines and one Level end line must
		// be printed.
		Assert.Equal(4, output.Split('\n').Count(l => l == "customerOut"));
		Assert.Single(output.Split('\n'), l => l == "Level end");
	}

	[Fact]
	public void ThePanelAddsIngredientsAndPutsPattiesOnTheGrill()
	{
		string[] screen = Play.LastScreen(Play.Run("prototype", "click 335 230;click 430 230;click 285 290;wait 2;screen"));
		Assert.Contains("guitexture \"Ingredient2\" 128,214 128x128", screen);
		Assert.Contains("guitexture \"Ingredient4\" 128,210 128x128", screen);
		Assert.Contains("guitexture \"Ingredient9\" 15,206 64x64", screen);
	}

	[Fact]
	public void TheGrillHandsPattiesOverByTheirTimeAndTheKetchupAreaAddsKetchup()
	{
		// The screen taken after wait 10 is dropped by LastScreen; only the final listing is
		// checked.
		string[] screen = Play.LastScreen(Play.Run("prototype", "click 335 230;click 285 290;click 285 290;click 285 290;wait 10;screen;"
			+ "click 60 230;wait 300;click 60 266;wait 600;click 60 302;click 140 200;wait 2;screen"));
		Assert.Contains("guitexture \"Ingredient9\" 128,210 128x128", screen);
		Assert.Contains("guitexture \"Ingredient10\" 128,206 128x128", screen);
		Assert.Contains("guitexture \"Ingredient11\" 128,202 128x128", screen);
		Assert.Contains("guitexture \"Ingredient12\" 128,198 128x128", screen);
		Assert.False(Play.Shows(screen, "^guitexture \"Ingredient\\d+\" \\d+,\\d+ 64x64"));
	}

	[Fact]
	public void ADraggedBurgerIsTakenByAWaitingCustomerOrSnapsBack()
	{
		string[][] screens = Play.Screens(Play.Run("prototype", "wait 230;click 335 230;click 285 290;wait 260;click 60 230;click 285 230;"
			+ "press 190 260;move 300 100;release 300 100;wait 2;screen;press 190 260;move 80 130;release 80 130;wait 2;screen;"
			+ "wait 130;click 335 230;click 285 230;press 190 260;move 200 130;release 200 130;wait 2;screen"));
		Assert.Contains("guitexture \"Ingredient2\" 128,214 128x128", screens[0]);
		Assert.False(Play.Shows(screens[1], "^guitexture \"Ingredient"));
		Assert.True(Play.Shows(screens[1], "^guitexture \"mouth1\" [67]\\d,150 32x32"));
		Assert.False(Play.Shows(screens[2], "^guitexture \"Ingredient"));
		Assert.True(Play.Shows(screens[2], "^guitexture \"mouth3\" 1[89]\\d,150 32x32"));

		// A second Run, with its own context and prefs file, drags a stack made by the single tap
		// at 335,230, which the earlier test shows adds Ingredient2.
		string[] bunOnly = Play.LastScreen(Play.Run("prototype", "wait 230;click 335 230;press 190 260;move 80 130;release 80 130;wait 2;screen"));
		Assert.True(Play.Shows(bunOnly, "^guitexture \"mouth3\" [67]\\d,150 32x32"));
	}

	[Fact]
	public void AJSDelegateKeepsRemovesAndInvokesItsCallbacksInOrder()
	{
		string calls = "";
		CompilerGenerated.Callback a = () => calls += "a";
		CompilerGenerated.Callback b = () => calls += "b";
		var callbacks = new JSDelegate();
		callbacks.Add(a);
		callbacks.Add(b);
		callbacks.Add(a);
		callbacks.Invoke();
		callbacks.Remove(a);
		callbacks.Invoke();
		// Remove(a) takes out only the first of the two a entries: a, b, a prints aba, then b, a
		// prints ba. Dropping the last a instead would give ab.
		Assert.Equal("aba" + "ba", calls);
	}
}
