using System.Linq;
using UnityEngine;

/// <summary>Frames and taps for a test that runs inside a fresh context, as the host makes them.</summary>
public static class Drive
{
	public static void Frames(int count)
	{
		for (int i = 0; i < count; i++) Engine.Frame();
	}

	public static void Click(float x, float y)
	{
		Input.SetPointer(x, y, true);
		Engine.Frame();
		Input.SetPointer(x, y, false);
		Engine.Frame();
	}

	/// <summary>A coin of the given worth at the middle counter, tapped once it has popped in.</summary>
	public static void TapCoin(int worth)
	{
		CoinClass.addCoin(2, 1, worth);
		Frames(30);
		Click(386, 250);
	}

	/// <summary>Whether the last frame drew an item that matches the pattern.</summary>
	public static bool Shows(string pattern) { return Play.Shows(Engine.Listing.ToArray(), pattern); }

	/// <summary>The game's scene, started and past its first frames.</summary>
	public static void Game()
	{
		Scenes.Game();
		Frames(2);
	}

	/// <summary>The game with level n running, started as the level menu starts it.</summary>
	public static void Level(int n)
	{
		Game();
		Core.startLevelWithNumber(n);
		Frames(2);
	}
}
