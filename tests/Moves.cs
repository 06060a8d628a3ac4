using System.IO;

/// <summary>Taps a player makes, as host commands separated by ';'.</summary>
public static class Moves
{
	/// <summary>Career, then level 1 on the level menu; the level is running at the end.</summary>
	public const string Level1 = "click 140 60;wait 60;click 148 147;wait 200";

	/// <summary>Bottom bun, a patty grilled until cooked and moved onto it, top bun: recipe 1.</summary>
	public const string RightBurger = "click 480 435;click 70 397;wait 370;click 204 360;click 480 349";

	/// <summary>The two buns with nothing between: no recipe's burger.</summary>
	public const string WrongBurger = "click 480 435;click 480 349";

	/// <summary>Drags the burger to a customer's slot at x.</summary>
	public static string Serve(int x) { return "press 344 412;move " + x + " 200;release " + x + " 150"; }

	/// <summary>A PlayerPrefs file holding the given keys and values, as a saved game leaves it.</summary>
	public static string Saved(params (string key, int value)[] values)
	{
		string prefs = Play.NewPrefs();
		using (var file = new StreamWriter(prefs))
			foreach (var (key, value) in values) file.WriteLine(key + "\t" + value);
		return prefs;
	}
}
