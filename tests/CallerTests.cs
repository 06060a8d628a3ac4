/*
 * Calls the game's static entry points directly, each test inside its own Play.Isolated context,
 * and checks either the draw listing of the last frame or the text output that Isolated returns.
 * The entry points covered are the particle effects, the grill cleaner, the phone plugins with the
 * ad callbacks, and AdvancedLabel. Drive supplies the frames and the scene start for each test.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>The game's calls that its screens make on their own or that a caller outside makes.</summary>
public class CallerTests
{
	/// <summary>
	/// The effects are made after 40 frames, so the scene has settled first. Each must still be
	/// listed 30 frames later, and none of them after another 150.
	/// </summary>
	[Fact]
	public void EachEffectIsDrawnAndGoneAfterItsTime()
	{
		Play.Isolated(() =>
		{
			Drive.Game();
			Drive.Frames(40);
			ParticleEffectLayer.createPriceLabel(100, 100, "+5$", "yellow");
			ParticleEffectLayer.createCoinFountain(200, 200, 3);
			ParticleEffectLayer.createCoinExplode(300, 200, 10, 1);
			ParticleEffectLayer.createSmoke(1, 170, 320);
			ParticleEffectLayer.createExplodeRing(400, 300);
			ParticleEffectLayer.createStarExplode(500, 300);
			Drive.Frames(30);
			Assert.True(Drive.Shows("^label \"\\+5\\$\" "));
			// Both coin effects draw the same "coin" texture, so they are checked together: at
			// least ten coin items in one frame.
			Assert.True(Engine.Listing.Count(l => l.StartsWith("texture \"coin\"")) >= 10);
			Assert.True(Drive.Shows("^texture \"smoke_particle\" "));
			Assert.True(Drive.Shows("^texture \"explodeParticle\" "));
			Match star = Regex.Match(string.Join("\n", Engine.Listing), "texture \"Star\" (\\d+),(\\d+) ");
			Assert.True(star.Success);
			// The star effect was made at 500,300, so its drawn corner must stay within x 480 to
			// 560 and y 240 to 320.
			Assert.InRange(int.Parse(star.Groups[1].Value), 480, 560);
			Assert.InRange(int.Parse(star.Groups[2].Value), 240, 320);
			Drive.Frames(150);
			Assert.False(Drive.Shows("\"(coin|smoke_particle|explodeParticle|Star)\"|\\+5\\$"));
		});
	}

	[Fact]
	public void TheGrillCleanerBlinksItsAlertAndCleansTheSlot()
	{
		Play.Isolated(() =>
		{
			Drive.Level(1);
			BurgerClass.INSTANCE.addIngredient(5);
			GrillCleaner.showAlert(1);
			Drive.Frames(30);
			Assert.True(Drive.Shows("^texture \"alert\" 190,340 32x32"));
			Assert.True(Drive.Shows("^texture \"Ingredient9\" 140,300 "));
			// Two frames after the alert was listed it is missing, which catches the blink in its
			// off phase.
			Drive.Frames(2);
			Assert.False(Drive.Shows("^texture \"alert\""));
			GrillCleaner.clearBurger(1);
			Drive.Frames(62);
			Assert.False(Drive.Shows("^texture \"alert\""));
			// After clearBurger and 62 frames, both the alert and the ingredient texture in that
			// slot are gone.
			Assert.False(Drive.Shows("^texture \"Ingredient9\""));
		});
	}

	[Fact]
	public void ThePhonesSideIsCalledThroughItsPlugins()
	{
		string output = Play.Isolated(() =>
		{
			Drive.Game();
			AndroidPlugin.showAlert("Core", "Rated", "Rate", "Do you like it?", "Yes", "No");
			AndroidPlugin.showShare("Burger", "My burger", "/screens", "shot.png");
			AndroidPlugin.showToast("Saved");
			StartScreen.Share("Burgers & fries", "http://example.org", "maker");
			Core.INSTANCE.AdDidReceive("banner");
			Core.INSTANCE.UserClosedTheAd("banner");

			// A unique temporary folder keeps parallel runs from touching each other's screenshot.
			string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "burger-shots-" + System.Guid.NewGuid())).FullName;
			File.WriteAllText(Path.Combine(dir, "shot.png"), "picture");
			// Computed before the move, so the finally block removes the gallery folder only when
			// this test created it.
			bool made = !Directory.Exists("/sdcard/EasterEgg3DMaker/");
			try
			{
				AndroidPlugin.screenToGallery(dir, "shot.png");
				Assert.StartsWith("/sdcard/EasterEgg3DMaker/Egg_Screenshot_", AndroidPlugin.LAST_SCREEN_NAME);
				Assert.Equal("picture", File.ReadAllText(AndroidPlugin.LAST_SCREEN_NAME));
				// The move leaves no file behind at the source.
				Assert.False(File.Exists(Path.Combine(dir, "shot.png")));
			}
			finally
			{
				File.Delete(AndroidPlugin.LAST_SCREEN_NAME);
				if (made) Directory.Delete("/sdcard/EasterEgg3DMaker/");
			}
		});
		Assert.Contains("ad Instantiate YOUR_AD_APP_ID", output);
		Assert.Contains("ad EnableAds", output);
		Assert.Contains("android my.android.game.AdMobUnityActivity.showAlert(Core, Rated, Rate, Do you like it?, Yes, No)", output);
		Assert.Contains("android my.android.game.AdMobUnityActivity.share(Burger, My burger, /screens, shot.png)", output);
		Assert.Contains("android my.android.game.AdMobUnityActivity.showToast(Saved)", output);
		// The shared text reaches the URL form-encoded: each space as + and the & as %26.
		Assert.Contains("open http://twitter.com/intent/tweet?text=Burgers+%26+fries", output);
		Assert.Contains("Ad did receive.", output);
		Assert.Contains("Ad closed.", output);
	}

	public class LabelProbe : MonoBehaviour
	{
		public static string after;

		/// <summary>
		/// Sets the skin's label font size to 12 before drawing. The after string then shows
		/// whether both AdvancedLabel calls put back every style they changed.
		/// </summary>
		void OnGUI()
		{
			GUI.skin.label.fontSize = 12;
			AdvancedLabel.Draw(new Rect(10, 20, 200, 40), "Hello", new NewFontSize(30), new NewAlignement(TextAnchor.LowerRight), new NewColor(new Color(1, 0, 0, 0.5f)));
			AdvancedLabel.DrawLayout("Line", new NewFontSize(40), new NewFontStyle(FontStyle.Bold));
			after = GUI.skin.label.fontSize + " " + GUI.skin.label.alignment + " " + GUI.skin.label.fontStyle + " " + GUI.color.a;
		}
	}

	[Fact]
	public void AnAdvancedLabelIsDrawnWithItsChangesAndPutsThemBack()
	{
		Play.Isolated(() =>
		{
			new GameObject("Probe").AddComponent<LabelProbe>();
			Drive.Frames(1);
			// The alpha of 0.50 comes from the NewColor argument's a of 0.5.
			Assert.Contains("label \"Hello\" 10,20 200x40 alpha 0.50", Engine.Listing);
			Assert.Contains("label \"Line\" 0,0 800x44", Engine.Listing);
			// Font size 12, UpperLeft, Normal and alpha 1 prove that each change was undone once
			// its label was drawn.
			Assert.Equal("12 UpperLeft Normal 1", LabelProbe.after);
		});
	}
}
