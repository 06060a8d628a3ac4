using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Loader;
using Xunit;

/// <summary>
/// Plays a start of the host as a player would, in a load context of its own, so that each play
/// begins with the game's static state fresh, as a new run of the program does.
/// </summary>
public static class Play
{
	private class Fresh : AssemblyLoadContext
	{
		public Fresh() : base(true) { }

		protected override Assembly Load(AssemblyName name)
		{
			string file = Path.Combine(AppContext.BaseDirectory, name.Name + ".dll");
			return name.Name is "host" or "Game" or "Stubs" or "Tests" ? LoadFromAssemblyPath(file) : null;
		}
	}

	/// <summary>A PlayerPrefs file of its own, for the plays of a test that share what was saved.</summary>
	public static string NewPrefs()
	{
		return Path.Combine(Path.GetTempPath(), "burger-prefs-" + Guid.NewGuid() + ".txt");
	}

	/// <summary>Runs the commands (separated by ';') on a start; returns all that the play printed.</summary>
	public static string Run(string start, string commands, string prefs = null)
	{
		return InFresh(context =>
		{
			Assembly host = context.LoadFromAssemblyPath(Path.Combine(AppContext.BaseDirectory, "host.dll"));
			MethodInfo play = host.GetType("Program").GetMethod("Play");
			return (string)play.Invoke(null, new object[] { start, commands.Replace(';', '\n'), prefs ?? NewPrefs() });
		});
	}

	/// <summary>
	/// Runs a method of the tests (static, or a lambda that captures nothing) with the given
	/// arguments in a fresh context, where it can start a scene and call the game's code as a caller
	/// would; returns all that was printed.
	/// </summary>
	public static string Isolated(Delegate body, params object[] args)
	{
		return InFresh(context =>
		{
			Assembly tests = context.LoadFromAssemblyPath(Path.Combine(AppContext.BaseDirectory, "Tests.dll"));
			Assembly stubs = context.LoadFromAssemblyPath(Path.Combine(AppContext.BaseDirectory, "Stubs.dll"));
			var output = new StringWriter();
			stubs.GetType("UnityEngine.Engine").GetField("Out").SetValue(null, output);
			stubs.GetType("UnityEngine.PlayerPrefs").GetProperty("FilePath").SetValue(null, NewPrefs());
			MethodBase method = tests.ManifestModule.ResolveMethod(body.Method.MetadataToken);
			try
			{
				method.Invoke(method.IsStatic ? null : Activator.CreateInstance(method.DeclaringType, true), args);
			}
			catch (TargetInvocationException e)
			{
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
			return output.ToString();
		});
	}

	private static string InFresh(Func<AssemblyLoadContext, string> run)
	{
		var context = new Fresh();
		try
		{
			string output = run(context);
			Assert.DoesNotContain("exception", output);
			return output;
		}
		finally
		{
			context.Unload();
		}
	}

	/// <summary>The items of each screen listing in an output, in order.</summary>
	public static string[][] Screens(string output)
	{
		return output.Split("screen at frame").Skip(1)
			.Select(part => part.Split('\n').Skip(1).TakeWhile(l => l.StartsWith("  ")).Select(l => l.Trim()).ToArray()).ToArray();
	}

	/// <summary>Whether a screen listing has an item that matches the pattern.</summary>
	public static bool Shows(string[] screen, string pattern)
	{
		return screen.Any(l => System.Text.RegularExpressions.Regex.IsMatch(l, pattern));
	}

	/// <summary>The items of the last screen listing in an output.</summary>
	public static string[] LastScreen(string output) { return Screens(output).Last(); }
}
