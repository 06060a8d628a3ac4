/*
 * Plays the game scene through Play.Run scripts of waits, clicks, presses, moves, releases and
 * screenshots. Some runs start from saved prefs, either fresh from Play.NewPrefs or built by
 * Moves.Saved, and a second run on the same prefs checks what was kept. Each test checks two
 * things: the run's output log (audio, ads, vibration, opened URLs) and the draw listing at each
 * screen command. Splitting the output on "screen at frame" gives parts, where parts[i] holds the
 * log up to the i-th screenshot, with the earlier screenshots' listings.
 */
using System.Linq;
using Xunit;

/// <summary>Each job of the game, played through Core's scene as a player taps it.</summary>
public class GameTests
{
	[Fact]
	public void StartShowsTheMenuWithMusicAndBannersThatOpenTheStore()
	{
		// The two clicks after the screenshot hit the two banners, and each opens its own store
		// URL.
		string output = Play.Run("game", "wait 30;screen;click 500 100;click 730 328");
		string[] menu = Play.LastScreen(output);
		Assert.Contains("audio play Audio/MusicFor Kids Loop 1", output);
		foreach (string title in new[] { "Career", "Free play", "Help", "Options" })
			Assert.True(Play.Shows(menu, "^label \"" + title + "\" 20,"), title);
		Assert.Contains("texture \"Menu/feature\" 350,0 450x268", menu);
		Assert.Contains("open market://details?id=com.seltelio.boat", output);
		Assert.Contains("open market://details?id=com.seltelio.lumberjack", output);
	}

	[Fact]
	public void CareerOpensTheLevelMenuWhereLevelOneStartsAfterItsGoal()
	{
		string output = Play.Run("game", "click 140 60;wait 60;screen;click 254 147;click 53 433;wait 60;screen;"
			+ "click 140 60;wait 60;click 148 147;wait 20;screen;wait 150;screen");
		string[][] screens = Play.Screens(output);
		string[] parts = output.Split("screen at frame");
		string[] levels = screens[0];
		Assert.Contains("label \"Select Level\" 65,30 690x60", levels);
		Assert.Contains("button \"Screen/Level/Background0Stars\" 95,94 106x106", levels);
		// On a fresh save, one open level with 0 stars is shown at 95,94 and 17 blocked levels.
		Assert.Equal(17, levels.Count(l => l.StartsWith("button \"Screen/Level/BackgroundBlock\"")));
		// parts[1] holds the log between the first two screenshots, that is, the two clicks that
		// lead back to the main menu.
		Assert.Contains("vibrate", parts[1]);
		Assert.True(Play.Shows(screens[1], "^label \"Career\""));
		Assert.True(Play.Shows(screens[2], "^label \"Goal: 4\\$\""));
		string[] level = screens[3];
		Assert.Contains("label \"4$\" 210,28 120x30", level);
		Assert.DoesNotContain("label \"Select Level\" 65,30 690x60", level);

		string prefs = Moves.Saved(("Carrer", 1), ("L1", 3), ("L2", 0));
		// The saved prefs give level 1 three stars and open level 2, so clicking the second block
		// at 254,147 starts a level.
		string[] chosen = Play.LastScreen(Play.Run("game", "click 140 60;wait 60;click 148 147;wait 30;click 254 147;wait 200;screen", prefs));
		Assert.Contains("label \"4$\" 210,28 120x30", chosen);
	}

	[Fact]
	public void ABurgerIsBuiltFromBunsAndAPattyCookedOnTheGrill()
	{
		string output = Play.Run("game", Moves.Level1 + ";click 480 349;click 480 435;click 70 397;wait 100;screen;wait 270;screen;"
			+ "click 204 360;click 480 349;screen");
		string[][] screens = Play.Screens(output);
		string[] parts = output.Split("screen at frame");
		Assert.Contains("vibrate", parts[0]);
		Assert.Contains("audio play Audio/Frying a Meal", parts[0]);
		// The grill slot at 140,300 shows Ingredient9 100 frames after the grill click and
		// Ingredient10 270 frames later, so the patty is cooked.
		Assert.Contains("texture \"Ingredient9\" 140,300 128x64", screens[0]);
		Assert.Contains("texture \"MiniClockArrow\"", string.Join("\n", screens[0]));
		Assert.Contains("texture \"Ingredient10\" 140,300 128x64", screens[1]);
		string[] burger = Play.LastScreen(output);
		Assert.Contains("texture \"Ingredient2\" 284,352 128x64", burger);
		// After the cooked patty is clicked it sits 6 pixels above the bottom piece at 284,352,
		// and the grill slot is empty.
		Assert.Contains("texture \"Ingredient10\" 284,346 128x64", burger);
		Assert.True(Play.Shows(burger, "^texture \"Ingredient1\" "));
		Assert.DoesNotContain("texture \"Ingredient10\" 140,300 128x64", burger);
	}

	[Fact]
	public void ACustomerOrdersGetsWorriedAndLeavesTakingAHeart()
	{
		// Screenshots at 400, 3100 and 3700 frames after the level starts: waiting, worried (lips
		// 4 to 6), then gone.
		string output = Play.Run("game", Moves.Level1 + ";wait 400;screen;wait 2700;screen;wait 600;screen");
		string[][] screens = Play.Screens(output);
		string[] parts = output.Split("screen at frame");
		string[] waiting = screens[0];
		Assert.Contains("texture \"Cloud\" 320,-10 150x130", waiting);
		Assert.True(Play.Shows(waiting, "^texture \"progress_bar_2\" "));
		Assert.True(Play.Shows(waiting, "^texture \"Customers/Medium/Lips/lips[1-3]\" 355,"));
		Assert.True(Play.Shows(screens[1], "^texture \"Customers/Medium/Lips/lips[4-6]\" 355,"));
		string[] after = screens[2];
		// One star turns off at 630 while the one at 685 stays on, and the Wrong1 sound plays.
		Assert.Contains("texture \"JuniorStarOff\" 630,2 50x50", after);
		Assert.Contains("texture \"JuniorStarOn\" 685,2 50x50", after);
		Assert.Contains("audio play Audio/Wrong1", parts[2]);
	}

	[Fact]
	public void ServedBurgersPayCoinsOrCostHeartsAndTheBinTakesTheirPieces()
	{
		string output = Play.Run("game", Moves.Level1 + ";" + Moves.RightBurger + ";" + Moves.Serve(390) + ";wait 10;screen;"
			+ "click 386 250;wait 5;screen;wait 1200;" + Moves.WrongBurger + ";" + Moves.Serve(630) + ";wait 5;screen;"
			+ Moves.WrongBurger + ";press 344 412;move 700 400;release 750 400;wait 5;screen");
		string[][] screens = Play.Screens(output);
		string[] parts = output.Split("screen at frame");
		string[] served = screens[0];
		Assert.Contains("texture \"Coins-icon\"", string.Join("\n", served));
		Assert.True(Play.Shows(served, "^texture \"Customers/Medium/Lips/lips[1-3]\" "));
		string[] paid = screens[1];
		Assert.Contains("audio play Audio/coin", parts[1]);
		Assert.True(Play.Shows(paid, "^label \"\\+4\\$\" "));
		// Tapping the coin at 386,250 pays 4, so the total shows 4$.
		Assert.Contains("label \"4$\" 210,55 120x30", paid);
		Assert.True(Play.Shows(paid, "^texture \"coin\" "));
		string[] wrong = screens[2];
		Assert.Contains("audio play Audio/Wrong1", parts[2]);
		Assert.True(Play.Shows(wrong, "^texture \"Customers/Medium/Lips/lips[7-9]\" "));
		// The wrong burger served at 630 turns a star off somewhere between x 630 and 639.
		Assert.True(Play.Shows(wrong, "^texture \"JuniorStarOff\" 63\\d,"));
		string[] binned = screens[3];
		Assert.True(Play.Shows(binned, "^label \"-2\\$\" "));
		// Dragging a wrong burger from 344,412 to 750,400 costs 2, so 4 minus 2 leaves 2$, and the
		// burger is gone from the board.
		Assert.Contains("label \"2$\" 210,55 120x30", binned);
		Assert.DoesNotContain("texture \"Ingredient2\" 284,352 128x64", binned);
	}

	/// <summary>
	/// Two right burgers, each paid after its coin is tapped, for 4 + 4 = 8, the total the end
	/// screen shows.
	/// </summary>
	private static readonly string TwoBurgersOnLevel1 = Moves.Level1 + ";" + Moves.RightBurger + ";" + Moves.Serve(390) + ";wait 10;click 386 250;wait 1100;"
		+ Moves.RightBurger + ";" + Moves.Serve(630) + ";wait 10;click 616 250";

	[Fact]
	public void TheLevelEndsOverItsGoalWithStarsThatAreKeptAcrossARestart()
	{
		string prefs = Play.NewPrefs();
		string output = Play.Run("game", TwoBurgersOnLevel1 + ";wait 340;screen;click 413 328;wait 60;screen", prefs);
		string[] end = Play.Screens(output)[0];
		// The text between the ShowAds line and the first screenshot must hold three click sounds,
		// one for each of the three stars.
		string reveal = output.Split("screen at frame")[0].Split("ad ShowAds")[1];
		Assert.Equal(3, reveal.Split('\n').Count(l => l == "audio play Audio/click"));
		Assert.Contains("texture \"endScreen\" 0,0 800x480", end);
		Assert.Equal(3, end.Count(l => l.StartsWith("texture \"Star\"")));
		Assert.Contains("label \"Excellent!\" 238,20 335x52", end);
		Assert.Contains("label \"8$\" 360,235 200x52", end);
		Assert.Contains("button \"Menu/PlayButton\" 490,290 76x76", end);
		string[] restarted = Play.LastScreen(output);
		Assert.DoesNotContain("texture \"endScreen\" 0,0 800x480", restarted);
		// The click at 413,328 restarts the level: no end screen, and the total is back at 0$.
		Assert.Contains("label \"0$\" 210,55 120x30", restarted);

		string[] levels = Play.LastScreen(Play.Run("game", "click 140 60;wait 60;screen", prefs));
		Assert.Contains("button \"Screen/Level/Background3Stars\" 95,94 106x106", levels);
		// In a new run on the same prefs, level 1 keeps 3 stars and level 2 opens at 201,94, one
		// 106-pixel slot to the right.
		Assert.Contains("button \"Screen/Level/Background0Stars\" 201,94 106x106", levels);
	}

	[Fact]
	public void ALevelEndedByItsCoinsWhileItsLastCustomersWaitEndsOnce()
	{
		string output = Play.Run("game", Moves.Level1 + ";" + Moves.RightBurger + ";" + Moves.Serve(390) + ";" + Moves.RightBurger + ";" + Moves.Serve(630)
			+ ";" + Moves.RightBurger + ";" + Moves.Serve(150) + ";" + Moves.RightBurger + ";" + Moves.Serve(390) + ";click 386 250;"
			+ Moves.RightBurger + ";" + Moves.Serve(630) + ";click 616 250;wait 400;screen");
		// Every customer is served, and the goal is reached while the last customers still wait,
		// yet ShowAds is logged just once.
		Assert.Single(output.Split('\n'), l => l == "ad ShowAds");
		Assert.Contains("texture \"endScreen\" 0,0 800x480", Play.LastScreen(output));
	}

	[Fact]
	public void AfterLevelTwoTheNewIngredientScreenLeadsToLevelThreeWithCheese()
	{
		// Prefs that open level 2; a first right burger is paid, then three wrong ones are served
		// before the next-level click at 528,328.
		string prefs = Moves.Saved(("Carrer", 1), ("L1", 3), ("L2", 0));
		string output = Play.Run("game", "click 140 60;wait 60;click 254 147;wait 200;" + Moves.RightBurger + ";" + Moves.Serve(630)
			+ ";wait 10;click 616 250;wait 400;" + Moves.WrongBurger + ";" + Moves.Serve(150) + ";" + Moves.WrongBurger + ";" + Moves.Serve(390)
			+ ";" + Moves.WrongBurger + ";" + Moves.Serve(630) + ";wait 440;click 528 328;wait 60;screen;click 738 428;wait 60;screen", prefs);
		string[][] screens = Play.Screens(output);
		string[] parts = output.Split("screen at frame");
		string[] ingredient = screens[0];
		Assert.Contains("texture \"New Ing/NewChees\" 272,112 256x256", ingredient);
		Assert.Contains("label \"New Ingredient\" 0,60 800x76", ingredient);
		string[] level3 = screens[1];
		// Level 3 shows a goal of 16$ and a cheese picture with its button.
		Assert.Contains("label \"16$\" 210,28 120x30", level3);
		Assert.Contains("texture \"cheeseImage\" 584,294 72x60", level3);
		Assert.Contains("button \"\" 615,306 75x85", level3);
	}

	[Fact]
	public void AfterLevelEighteenTheCupIsAwardedKeptAndShown()
	{
		// Levels 1 to 17 saved with 3 stars and level 18 open, so the block at 678,333 starts
		// level 18.
		var stars = Enumerable.Range(1, 17).Select(n => ("L" + n, 3)).Append(("L18", 0)).Append(("Carrer", 1)).ToArray();
		string prefs = Moves.Saved(stars);
		string output = Play.Run("game", "click 140 60;wait 60;click 678 333;wait 200;wait 600;" + Moves.WrongBurger + ";" + Moves.Serve(150)
			+ ";" + Moves.WrongBurger + ";" + Moves.Serve(390) + ";" + Moves.WrongBurger + ";" + Moves.Serve(630) + ";wait 60;screen;click 400 400;wait 60;screen", prefs);
		string[][] screens = Play.Screens(output);
		string[] parts = output.Split("screen at frame");
		string[] cup = screens[0];
		Assert.Contains("label \"You got the gold cup!\" 0,120 800x70", cup);
		Assert.Contains("texture \"Cup/GoldCup\" 336,210 128x128", cup);
		Assert.Contains("texture \"endScreen\" 0,0 800x480", screens[1]);

		// The cup is saved: a fresh run on the same prefs draws it small on the main menu at
		// 50,95.
		Assert.Contains("texture \"Cup/GoldCup\" 50,95 64x64", Play.LastScreen(Play.Run("game", "wait 5;screen", prefs)));
	}

	[Fact]
	public void FreePlaySavesItsRecordAsTheNextGoalAndOffersARestart()
	{
		string prefs = Play.NewPrefs();
		// Free play: one right burger paid 4, then three wrong burgers end the run with that 4$
		// record.
		string output = Play.Run("game", "wait 5;click 140 160;" + Moves.RightBurger + ";" + Moves.Serve(150) + ";wait 10;click 96 250;"
			+ Moves.WrongBurger + ";" + Moves.Serve(390) + ";wait 300;" + Moves.WrongBurger + ";" + Moves.Serve(630) + ";wait 300;"
			+ Moves.WrongBurger + ";" + Moves.Serve(150) + ";wait 400;screen", prefs);
		string[] end = Play.LastScreen(output);
		Assert.Contains("button \"Menu/RestartButton\" 490,290 76x76", end);
		// The restart button appears only at 490,290, never at 375,290.
		Assert.DoesNotContain("button \"Menu/RestartButton\" 375,290 76x76", end);
		Assert.Contains("label \"4$\" 360,235 200x52", end);

		// The saved record becomes the next free play goal: 4$.
		Assert.Contains("label \"4$\" 210,28 120x30", Play.LastScreen(Play.Run("game", "wait 5;click 140 160;wait 60;screen", prefs)));
	}

	[Fact]
	public void PauseStopsTheKitchenAndEachOfItsButtonsLeadsOn()
	{
		string output = Play.Run("game", Moves.Level1 + ";click 70 397;wait 40;click 29 29;wait 400;screen;click 150 40;wait 5;"
			+ "click 29 29;click 150 240;wait 5;screen;click 58 438;wait 5;screen;click 150 140;wait 60;screen;"
			+ "click 148 147;wait 200;click 29 29;click 150 340;wait 60;screen");
		string[][] screens = Play.Screens(output);
		string[] parts = output.Split("screen at frame");
		// Pausing while the patty fries pauses the frying sound, and Continue plays it again.
		Assert.Contains("audio pause Audio/Frying a Meal", parts[0]);
		string[] paused = screens[0];
		foreach (string title in new[] { "Continue", "Levels", "Options", "Menu" })
			Assert.True(Play.Shows(paused, "^label \"" + title + "\" 20,"), title);
		Assert.Contains("texture \"Ingredient9\" 140,300 128x64", paused);
		Assert.Contains("audio play Audio/Frying a Meal", parts[1]);
		// The first options slider lists 1.00, its full value, since the frying run had not
		// changed it.
		Assert.True(Play.Shows(screens[1], "^slider \"1.00\" 150,70 500x80"));
		Assert.True(Play.Shows(screens[2], "^label \"Continue\" 20,"));
		Assert.Contains("label \"Select Level\" 65,30 690x60", screens[3]);
		Assert.True(Play.Shows(screens[4], "^label \"Career\" 20,"));
	}

	[Fact]
	public void OptionsAreSavedAcrossARestart()
	{
		string prefs = Play.NewPrefs();
		Play.Run("game", "wait 5;click 140 340;click 400 110;click 275 230;click 190 340;click 58 438;wait 5", prefs);
		string[] options = Play.LastScreen(Play.Run("game", "wait 5;click 140 340;wait 2;screen", prefs));
		// The slider clicks map across a 500-pixel track from x 150: x 400 gives (400 - 150) / 500
		// = 0.50, and x 275 gives 0.25 on the second slider. The click at 190,340 falls inside the
		// toggle at 150,300, so it turns off.
		Assert.Contains("slider \"0.50\" 150,70 500x80", options);
		Assert.Contains("slider \"0.25\" 150,190 500x80", options);
		Assert.Contains("toggle \"off\" 150,300 80x80", options);
	}

	[Fact]
	public void HelpShowsItsPictureUntilATap()
	{
		// The tap at 600,400 anywhere on the help picture closes it, so the second screenshot
		// lacks it.
		string output = Play.Run("game", "wait 5;click 140 250;wait 2;screen;click 600 400;wait 2;screen");
		string[][] screens = Play.Screens(output);
		string[] parts = output.Split("screen at frame");
		Assert.Contains("texture \"Menu/helpScreen\" 0,0 800x480", screens[0]);
		Assert.DoesNotContain("texture \"Menu/helpScreen\" 0,0 800x480", screens[1]);
	}
}
