/*
 * Runs each body through Play.Isolated, which resolves the lambda by metadata token inside a fresh
 * load context. The body therefore starts with fresh game statics, prints into a StringWriter and
 * saves to a new PlayerPrefs file. The lambdas capture nothing, and a theory's values go in as
 * arguments instead. A failed Assert inside is rethrown unwrapped, and any output containing
 * "exception" fails the test.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules that the game's jobs rest on.</summary>
public class RuleTests
{
	[Fact]
	public void ABurgerIsRightOnlyWhenItStartsWithTheRecipeInOrderAndPaysItsIngredients()
	{
		Play.Isolated(() =>
		{
			var burgers = new BurgerTypes();
			burgers.Start();
			// Recipe 1 is matched as a prefix: 2, 10, 1 scores 100 with or without a trailing 12.
			// Swapping 10 and 1, putting 9 for 10, or leaving out the 1 scores 0.
			Assert.Equal(100, burgers.getBurgerQuality(1, new List<int> { 2, 10, 1 }));
			Assert.Equal(100, burgers.getBurgerQuality(1, new List<int> { 2, 10, 1, 12 }));
			Assert.Equal(0, burgers.getBurgerQuality(1, new List<int> { 2, 1, 10 }));
			Assert.Equal(0, burgers.getBurgerQuality(1, new List<int> { 2, 9, 1 }));
			Assert.Equal(0, burgers.getBurgerQuality(1, new List<int> { 2, 10 }));
			Assert.Equal(4, burgers.getBurgerPrice(1));
			Assert.Equal(13, burgers.getBurgerPrice(38));
		});
	}

	/// <summary>Level 2 aims at 12$: the profit against it gives the stars.</summary>
	[Theory]
	[InlineData(3, 0, "Passable!")]
	[InlineData(9, 1, "Good!")]
	[InlineData(12, 2, "Great!")]
	[InlineData(13, 3, "Excellent!")]
	public void TheProfitAgainstTheAimGivesTheStarsAndUnlocksTheNextLevel(int profit, int stars, string title)
	{
		// The parameters are renamed so the lambda reads its own arguments rather than capturing
		// the test's, which Isolated could not rebuild.
		Play.Isolated((int worth, int expected, string heading) =>
		{
			Drive.Level(2);
			LevelsData.levelStars[1] = 0;
			Drive.TapCoin(worth);
			// At 13 no endLevel call is made, yet the end heading is still expected after 340
			// frames.
			if (worth <= 12) CustomerGeneratorClass.INSTANCE.endLevel();
			Drive.Frames(340);
			Assert.Contains("label \"" + heading + "\" 238,20 335x52", Engine.Listing);
			Assert.Equal(expected, Engine.Listing.Count(l => l.StartsWith("texture \"Star\"")));
			Assert.Equal(expected > 0, Engine.Listing.Contains("button \"Menu/PlayButton\" 490,290 76x76"));
			// With any star the next entry must be 0, and otherwise 10; PlayerPrefs key L2 holds
			// the star count.
			Assert.Equal(expected > 0 ? 0 : 10, LevelsData.levelStars[2]);
			Assert.Equal(expected, PlayerPrefs.GetInt("L2"));
		}, profit, stars, title);
	}

	[Fact]
	public void ALevelKeepsItsBestStars()
	{
		Play.Isolated(() =>
		{
			Drive.Level(2);
			LevelsData.levelStars[1] = 0;
			Drive.TapCoin(13);
			Drive.Frames(340);
			Drive.Click(413, 328);
			Drive.Frames(60);
			Drive.TapCoin(9);
			CustomerGeneratorClass.INSTANCE.endLevel();
			Drive.Frames(340);
			// The end screen shows the single star for a profit of 9, but the stored stars and L2
			// stay at the 3 earned with 13.
			Assert.Equal(1, Engine.Listing.Count(l => l.StartsWith("texture \"Star\"")));
			Assert.Equal(3, LevelsData.levelStars[1]);
			Assert.Equal(3, PlayerPrefs.GetInt("L2"));
		});
	}

	[Fact]
	public void AnEndScreenButtonTappedAgainDuringItsFadeActsOnce()
	{
		Play.Isolated(() =>
		{
			Drive.Level(1);
			Drive.TapCoin(5);
			Drive.Frames(340);
			Drive.Click(413, 328);
			// The second tap lands while the first one's effect is still under way. One
			// Customers/Medium/Face texture after 400 frames shows the tap acted once.
			Drive.Click(413, 328);
			Drive.Frames(400);
			Assert.Equal(1, Engine.Listing.Count(l => l.StartsWith("texture \"Customers/Medium/Face\"")));
			Drive.TapCoin(5);
			Drive.Frames(340);
			Drive.Click(528, 328);
			Drive.Click(528, 328);
			Drive.Frames(60);
			Assert.Contains("label \"12$\" 210,28 120x30", Engine.Listing);
			Assert.False(Drive.Shows("New Ingredient"));
		});
	}

	[Fact]
	public void TheThirdLostHeartEndsTheLevelOnceItsShakeIsOver()
	{
		string output = Play.Isolated(() =>
		{
			Drive.Level(1);
			ClockAnimation.deleteHeart();
			ClockAnimation.deleteHeart();
			ClockAnimation.deleteHeart();
			// Four hearts are taken, but the output must hold only three Audio/Wrong1 plays. The
			// game is still active at 30 frames and has stopped by 42.
			ClockAnimation.deleteHeart();
			Drive.Frames(30);
			Assert.True(Core.GAME_ACTIVE);
			Drive.Frames(12);
			Assert.False(Core.GAME_ACTIVE);
			Drive.Frames(60);
			Assert.Contains("texture \"endScreen\" 0,0 800x480", Engine.Listing);
			Assert.Contains("label \"Passable!\" 238,20 335x52", Engine.Listing);
		});
		Assert.Equal(3, output.Split('\n').Count(l => l == "audio play Audio/Wrong1"));
	}

	[Fact]
	public void ACoinCountsATapOverItsWholeAreaWhilePoppingInOrBlinkedOutAndGoesUntapped()
	{
		Play.Isolated(() =>
		{
			Drive.Level(1);
			CoinClass.addCoin(2, 1, 3);
			CoinClass.addCoin(1, 1, 2);
			Drive.Frames(235);
			Assert.True(Drive.Shows("^texture \"Coins-icon\" 370,250 64x64"));
			var seen = new HashSet<bool>();
			for (int frame = 0; frame < 200; frame++)
			{
				Drive.Frames(1);
				seen.Add(Drive.Shows("^texture \"Coins-icon\" 80,250 "));
				// Taps 386,250 only while the coin at 370,250 is not drawn and nothing has been
				// counted yet, so the tap falls in a frame where that coin is hidden.
				if (!Drive.Shows("^texture \"Coins-icon\" 370,250 ") && CoinClass.getWorth() == 0) Drive.Click(386, 250);
			}
			// The coin at 80,250 must be both drawn and hidden during the 200 frames, and it is
			// never tapped.
			Assert.Equal(new HashSet<bool> { true, false }, seen);
			Assert.Equal(3, CoinClass.getWorth());
			Drive.Frames(100);
			Assert.False(Drive.Shows("Coins-icon"));
			Assert.False(Drive.Shows("^button \"\" 32,195 128x110"));

			CoinClass.addCoin(1, 1, 2);
			CoinClass.addCoin(2, 1, 4);
			Drive.Frames(1);
			Drive.Click(330, 200);
			// The tap at 330,200, one frame after the coins are added, adds 4 to the 3 already
			// counted.
			Assert.Equal(7, CoinClass.getWorth());
		});
	}

	[Fact]
	public void FreePlayWavesFollowTheTierCycleAcrossAReset()
	{
		Play.Isolated(() =>
		{
			var levels = new LevelsData();
			levels.Start();
			int seeds = levels.level100.Count;
			int[] tiers = { 1, 2, 3, 2, 1, 1, 4, 2, 1, 5, 1, 1, 3, 4, 2 };
			var ranges = new Dictionary<int, (int from, int to)> { { 1, (1, 4) }, { 2, (6, 16) }, { 3, (18, 27) }, { 4, (29, 30) }, { 5, (32, 37) } };
			for (int wave = 0; wave < 5; wave++)
			{
				// The reset before the fifth call does not restart the cycle: those three
				// customers must follow tiers 3, 4, 2, not 1, 2, 3.
				if (wave == 4) LevelsData.reset();
				levels.createNextCustomer();
			}
			// Five calls add fifteen customers, three per call, and each one's burgetType must
			// fall in the range of its tier.
			Assert.Equal(seeds + 15, levels.level100.Count);
			for (int i = 0; i < 15; i++)
			{
				var customer = (CustomerData)levels.level100[seeds + i];
				Assert.Equal(0, customer.targetX);
				Assert.InRange(customer.burgetType, ranges[tiers[i]].from, ranges[tiers[i]].to);
				Assert.Contains(customer.waitingTime, new[] { 700 * 4, 1000 * 4, 1200 * 4 });
			}
		});
	}

	[Fact]
	public void AStackHoldsAtMostEightPiecesAndABunOnlyOnce()
	{
		string output = Play.Isolated(() =>
		{
			Drive.Level(1);
			BurgerClass.INSTANCE.addIngredient(2);
			BurgerClass.INSTANCE.addIngredient(2);
			for (int i = 0; i < 8; i++) BurgerClass.INSTANCE.addIngredient(4);
			Assert.Equal(8, BurgerClass.getCount());
			// Ten adds keep eight pieces: the second 2 and the last 4 are refused. Each refusal
			// prints one vibrate line, which is why two are expected.
			Assert.Equal(new[] { 2, 4, 4, 4, 4, 4, 4, 4 }, BurgerClass.INSTANCE.ingredient);
		});
		Assert.Equal(2, output.Split('\n').Count(l => l == "vibrate"));
	}

	[Fact]
	public void APattyThatStaysOnTheGrillSmokesAndBurnsAway()
	{
		string output = Play.Isolated(() =>
		{
			Drive.Level(1);
			BurgerClass.INSTANCE.addIngredient(5);
			// Counted in frames: after 1074 the patty is at 140,300 with no smoke, 60 more frames
			// bring smoke, and 312 more remove the patty.
			Drive.Frames(895 * 6 / 5);
			Assert.True(Drive.Shows("^texture \"Ingredient10\" 140,300 "));
			Assert.False(Drive.Shows("^texture \"smoke_particle\""));
			Drive.Frames(50 * 6 / 5);
			Assert.True(Drive.Shows("^texture \"smoke_particle\""));
			Drive.Frames(260 * 6 / 5);
			Assert.False(Drive.Shows("^texture \"Ingredient10\" 140,300 "));
		});
		// The last audio line printed must be the one that stops the frying sound.
		Assert.EndsWith("audio stop Audio/Frying a Meal", output.Trim().Split('\n').Last(l => l.StartsWith("audio")));
	}

	/// <summary>Gold is 1, silver 2 and bronze 3; 0 when none is saved.</summary>
	[Theory]
	[InlineData(0, 2, "bronze", 3)]
	[InlineData(3, 9, "silver", 2)]
	[InlineData(2, 17, "gold", 1)]
	[InlineData(1, 10, null, 1)]
	[InlineData(2, 9, null, 2)]
	public void OnlyABetterCupThanTheSavedOneIsAwarded(int saved, int levelsWithThreeStars, string award, int kept)
	{
		Play.Isolated((int savedCup, int levels, string cup, int keptCup) =>
		{
			PlayerPrefs.SetInt("cup", savedCup);
			Drive.Level(18);
			// Only the first levels entries are set to 3. With saved 1 and 10 levels, or saved 2
			// and 9, no award label is expected and the saved cup stays, since a lower number is a
			// better cup.
			for (int i = 0; i < levels; i++) LevelsData.levelStars[i] = 3;
			CustomerGeneratorClass.INSTANCE.endLevel();
			Drive.Frames(1);
			Assert.Equal(cup != null, Drive.Shows("^label \"You got the " + cup + " cup!\""));
			Assert.Equal(keptCup, PlayerPrefs.GetInt("cup"));
		}, saved, levelsWithThreeStars, award, kept);
	}
}
