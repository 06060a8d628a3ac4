using System;
using System.Globalization;
using System.IO;
using UnityEngine;

/// <summary>
/// Starts one of the scenes and runs frames on commands, one a line: click X Y, press X Y, move X Y,
/// release X Y (pixels, origin top left), wait N (frames of 1/60 s), screen, quit.
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		if (args.Length != 1 || !Start(args[0]))
		{
			Console.Error.WriteLine("usage: host game|prototype|fontdemo < commands");
			return 2;
		}
		Run(Console.In);
		return 0;
	}

	/// <summary>Plays a start with the given commands and PlayerPrefs file; returns all that it printed.</summary>
	public static string Play(string start, string commands, string prefsFile)
	{
		var output = new StringWriter();
		Engine.Out = output;
		PlayerPrefs.FilePath = prefsFile;
		Start(start);
		Run(new StringReader(commands));
		return output.ToString();
	}

	private static bool Start(string start)
	{
		switch (start)
		{
			case "game": Scenes.Game(); return true;
			case "prototype": Scenes.Prototype(); return true;
			case "fontdemo": Scenes.FontDemo(); return true;
		}
		return false;
	}

	private static void Run(TextReader input)
	{
		bool held = false;
		float x = 0, y = 0;
		string line;
		while ((line = input.ReadLine()) != null)
		{
			string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			if (words.Length == 3 && words[0] != "wait")
			{
				x = float.Parse(words[1], CultureInfo.InvariantCulture);
				y = float.Parse(words[2], CultureInfo.InvariantCulture);
			}
			switch (words[0])
			{
				case "click": Frame(x, y, true); Frame(x, y, false); held = false; break;
				case "press": Frame(x, y, held = true); break;
				case "move": Frame(x, y, held); break;
				case "release": Frame(x, y, held = false); break;
				case "wait":
					for (int n = int.Parse(words[1], CultureInfo.InvariantCulture); n > 0; n--) Frame(x, y, held);
					break;
				case "screen":
					Engine.Out.WriteLine("screen at frame " + Engine.FrameCount + ":");
					foreach (string item in Engine.Listing) Engine.Out.WriteLine("  " + item);
					Engine.Out.Flush();
					break;
				case "quit": return;
				default: Engine.Out.WriteLine("unknown command: " + line); break;
			}
		}
	}

	private static void Frame(float x, float y, bool down)
	{
		Input.SetPointer(x, y, down);
		Engine.Frame();
	}
}
