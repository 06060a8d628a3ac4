using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Loader;

/// <summary>
/// Plays a start of the host as a player would, in a load context of its own, so each play begins
/// with the game's static state fresh, as a new run of the program does.
/// </summary>
public static class Play
{
	private class Fresh : AssemblyLoadContext
	{
		public Fresh() : base(true) { }

		protected override Assembly Load(AssemblyName name)
		{
			string file = Path.Combine(AppContext.BaseDirectory, name.Name + ".dll");
			return name.Name is "host" or "Game" or "Stubs" ? LoadFromAssemblyPath(file) : null;
		}
	}

	/// <summary>A PlayerPrefs file of its own, for a test whose plays share what was saved.</summary>
	public static string NewPrefs()
	{
		return Path.Combine(Path.GetTempPath(), "burger-prefs-" + Guid.NewGuid() + ".txt");
	}

	/// <summary>Runs the commands, a line each, and returns all that the play printed.</summary>
	public static string Run(string start, string commands, string prefs = null)
	{
		var context = new Fresh();
		try
		{
			Assembly host = context.LoadFromAssemblyPath(Path.Combine(AppContext.BaseDirectory, "host.dll"));
			MethodInfo play = host.GetType("Program").GetMethod("Play");
			string output = (string)play.Invoke(null, new object[] { start, commands.Replace(';', '\n'), prefs ?? NewPrefs() });
			Xunit.Assert.DoesNotContain("exception", output);
			return output;
		}
		finally
		{
			context.Unload();
		}
	}

	/// <summary>The items of the last screen listing in an output.</summary>
	public static string[] LastScreen(string output)
	{
		int at = output.LastIndexOf("screen at frame", StringComparison.Ordinal);
		return output.Substring(at).Split('\n').Skip(1).TakeWhile(l => l.StartsWith("  ")).Select(l => l.Trim()).ToArray();
	}
}
