using Xunit;

public class MenuTests
{
	[Fact]
	public void StartShowsTheMenuAndCareerOpensTheLevelMenu()
	{
		string output = Play.Run("game", "wait 30;screen");
		string[] menu = Play.LastScreen(output);
		Assert.Contains("audio play Audio/MusicFor Kids Loop 1", output);
		foreach (string title in new[] { "Career", "Free play", "Help", "Options" })
			Assert.Contains("label \"" + title + "\" 20,", string.Join("\n", menu));

		string[] levels = Play.LastScreen(Play.Run("game", "wait 30;click 140 60;wait 60;screen"));
		Assert.Contains("label \"Select Level\" 65,30 690x60", levels);
		Assert.Contains("button \"Screen/Level/Background0Stars\" 95,94 106x106", levels);
		Assert.Equal(17, System.Array.FindAll(levels, l => l.StartsWith("button \"Screen/Level/BackgroundBlock\"")).Length);
	}
}
