// The stand-in's own frame loop, which Unity's player would run: a frame is 1/60 s of game time.
// In a frame: FixedUpdate for each 0.02 s step come due, Update, coroutines, OnGUI (each input
// event, then one repaint) and then the frame's Destroy calls. Not a Unity type: the host drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Loader;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> gameObjects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Object> pendingDestroy = new List<Object>();
		private static readonly List<Routine> routines = new List<Routine>();
		private static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
		private static readonly Dictionary<Type, Dictionary<string, MethodInfo>> methods = new Dictionary<Type, Dictionary<string, MethodInfo>>();
		private static int orderCounter;
		private static int fixedSteps;

		/// <summary>Where the lines of what a device would do go.</summary>
		public static TextWriter Out = Console.Out;

		/// <summary>The frames run so far.</summary>
		public static int FrameCount { get; private set; }

		/// <summary>What the last repaint drew, a line a thing, in paint order.</summary>
		public static IList<string> Listing { get; private set; } = new List<string>();

		internal static void Print(string line) { Out.WriteLine(line); Out.Flush(); }

		internal static int NextOrder() { return orderCounter++; }

		internal static Type FindType(string name)
		{
			Type t;
			if (types.TryGetValue(name, out t)) return t;
			var context = AssemblyLoadContext.GetLoadContext(typeof(Engine).Assembly);
			foreach (Assembly a in context.Assemblies)
			{
				t = a.GetType(name) ?? a.GetType("UnityEngine." + name);
				if (t != null) break;
			}
			if (t == null) throw new ArgumentException("No component class named " + name);
			types[name] = t;
			return t;
		}

		internal static void Register(MonoBehaviour b)
		{
			behaviours.Add(b);
			Call(b, "Awake");
		}

		private static MethodInfo Method(Type type, string name)
		{
			Dictionary<string, MethodInfo> byName;
			if (!methods.TryGetValue(type, out byName)) methods[type] = byName = new Dictionary<string, MethodInfo>();
			MethodInfo m;
			if (!byName.TryGetValue(name, out m))
			{
				for (Type t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				byName[name] = m;
			}
			return m;
		}

		/// <summary>Calls a message such as Update; an exception is printed and the frame goes on, as in Unity.</summary>
		private static void Call(MonoBehaviour b, string message)
		{
			MethodInfo m = Method(b.GetType(), message);
			if (m == null) return;
			try
			{
				m.Invoke(b, null);
			}
			catch (TargetInvocationException e)
			{
				Print("exception " + e.InnerException);
			}
		}

		private static void Run(MonoBehaviour b, string message)
		{
			if (b.destroyed) return;
			if (!b.started)
			{
				b.started = true;
				Call(b, "Start");
			}
			Call(b, message);
		}

		/// <summary>Runs one frame, with the pointer's state as the host has set it.</summary>
		public static void Frame()
		{
			Time.time = FrameCount / 60f;
			Time.deltaTime = 1 / 60f;
			Input.BeginFrame();
			// Fixed steps fall at k * 0.02 s; the steps due by this frame's time are run now.
			int due = FrameCount * 5 / 6 + 1;
			for (; fixedSteps < due; fixedSteps++)
				foreach (MonoBehaviour b in behaviours.ToArray()) Run(b, "FixedUpdate");
			foreach (MonoBehaviour b in behaviours.ToArray()) Run(b, "Update");
			ResumeRoutines();
			foreach (GUI.EventType e in Input.Events()) Gui(e);
			Gui(GUI.EventType.Repaint);
			foreach (Object o in pendingDestroy.ToArray()) o.DestroyNow();
			pendingDestroy.Clear();
			FrameCount++;
		}

		private static void Gui(GUI.EventType type)
		{
			// Ascending depth for events, ties in creation order; a repaint paints the other way.
			var list = behaviours.Where(b => Method(b.GetType(), "OnGUI") != null && !b.destroyed)
				.OrderBy(b => b.guiDepth).ThenBy(b => b.order).ToList();
			GUI.BeginEvent(type);
			if (type == GUI.EventType.Repaint)
			{
				list.Reverse();
				GUI.drawn.Clear();
				foreach (SpriteManager manager in Object.FindAll<SpriteManager>()) manager.List(GUI.drawn);
				foreach (GUITexture t in Object.FindAll<GUITexture>().OrderBy(t => t.transform.position.z)) t.List(GUI.drawn);
			}
			foreach (MonoBehaviour b in list)
			{
				GUI.BeginCall(b);
				Run(b, "OnGUI");
				GUI.EndCall(b);
			}
			if (type == GUI.EventType.Repaint) Listing = GUI.drawn.ToList();
		}

		private class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public int frame;
			public float until;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Step(new Routine { owner = owner, body = body });
			return new Coroutine();
		}

		private static void Step(Routine r)
		{
			bool more;
			try
			{
				more = r.body.MoveNext();
			}
			catch (Exception e)
			{
				Print("exception " + e);
				more = false;
			}
			routines.Remove(r);
			if (!more) return;
			r.frame = FrameCount;
			r.until = 0;
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			if (wait != null) r.until = Time.time + wait.seconds;
			routines.Add(r);
		}

		private static void ResumeRoutines()
		{
			foreach (Routine r in routines.ToArray())
			{
				if (r.owner.destroyed) { routines.Remove(r); continue; }
				if (r.frame == FrameCount || Time.time < r.until - 1e-4f) continue;
				Step(r);
			}
		}
	}

	public static class Time
	{
		/// <summary>Game time in seconds at the start of this frame.</summary>
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public static class Screen
	{
		public static int width { get; private set; } = 800;
		public static int height { get; private set; } = 480;
		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
		}
	}
}
