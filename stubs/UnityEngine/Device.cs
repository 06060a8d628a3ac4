// Stand-in for what Unity's player does on the phone: Application, Handheld, PlayerPrefs (kept in a
// file), Debug, AndroidJavaClass and WWW.EscapeURL. What a device would do is printed, a line each.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;

namespace UnityEngine
{
	public enum RuntimePlatform { Android }

	public static class Application
	{
		public static bool isEditor { get { return false; } }
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static int targetFrameRate { get; set; }
		public static void OpenURL(string url) { Engine.Print("open " + url); }
	}

	public static class Handheld
	{
		public static void Vibrate() { Engine.Print("vibrate"); }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Print(message == null ? "Null" : message.ToString()); }
	}

	public class AndroidJavaClass
	{
		private readonly string className;
		public AndroidJavaClass(string className) { this.className = className; }
		public void CallStatic(string methodName, params object[] args)
		{
			Engine.Print("android " + className + "." + methodName + "(" + string.Join(", ", args) + ")");
		}
	}

	public static class WWW
	{
		public static string EscapeURL(string s) { return WebUtility.UrlEncode(s); }
	}

	/// <summary>Values kept in a file, a line a key, written on each change so a restart keeps them.</summary>
	public static class PlayerPrefs
	{
		private static Dictionary<string, string> values;
		private static string file = Path.Combine(System.AppContext.BaseDirectory, "PlayerPrefs.txt");

		/// <summary>The file that keeps the values; beside the program unless set.</summary>
		public static string FilePath
		{
			get { return file; }
			set { file = value; values = null; }
		}

		private static Dictionary<string, string> Values()
		{
			if (values != null) return values;
			values = new Dictionary<string, string>();
			if (File.Exists(file))
				foreach (string line in File.ReadAllLines(file))
				{
					int tab = line.IndexOf('\t');
					if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1);
				}
			return values;
		}

		private static void Set(string key, string value)
		{
			Values()[key] = value;
			var lines = new List<string>();
			foreach (var pair in values) lines.Add(pair.Key + "\t" + pair.Value);
			File.WriteAllLines(file, lines);
		}

		private static string Get(string key)
		{
			string value;
			return Values().TryGetValue(key, out value) ? value : null;
		}

		public static int GetInt(string key)
		{
			int value;
			return int.TryParse(Get(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : 0;
		}

		public static void SetInt(string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }

		public static float GetFloat(string key)
		{
			float value;
			return float.TryParse(Get(key), NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : 0;
		}

		public static void SetFloat(string key, float value) { Set(key, value.ToString("R", CultureInfo.InvariantCulture)); }
	}
}
