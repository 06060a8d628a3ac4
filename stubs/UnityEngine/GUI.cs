// Stand-in for Unity's immediate-mode GUI (GUI, GUIUtility, GUILayout, GUIStyle, GUISkin,
// GUIContent, Graphics.DrawTexture). Nothing is rendered: a repaint lists what is drawn, in screen
// pixels with the origin at the top left, and input events go to controls as Unity sends them.
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }

	public class GUIStyleState
	{
		public Texture2D background;
		public Color textColor;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
		public GUIStyleState onNormal = new GUIStyleState();
		public GUIStyleState active = new GUIStyleState();
		public GUIStyleState hover = new GUIStyleState();
		public GUIStyleState focused = new GUIStyleState();
		public float fixedWidth;
		public float fixedHeight;
		public TextAnchor alignment;
		public Font font;
		public int fontSize;
		public FontStyle fontStyle;

		public static GUIStyle none { get { return new GUIStyle(); } }
	}

	public class GUISkin : Object
	{
		public Font font;
		public GUIStyle label = new GUIStyle();
		public GUIStyle button = new GUIStyle();
		public GUIStyle horizontalSlider = new GUIStyle();
		public GUIStyle horizontalSliderThumb = new GUIStyle();
	}

	public class GUIContent
	{
		private readonly string text = string.Empty;
		private readonly Texture image;
		public GUIContent(string text) { this.text = text; }
		public GUIContent(Texture image) { this.image = image; }
		internal string Describe() { return image != null ? image.name : text; }
	}

	public sealed class GUILayoutOption
	{
	}

	public static class GUI
	{
		internal enum EventType { MouseDown, MouseDrag, MouseUp, Repaint }

		private static EventType current;
		private static bool used;
		private static MonoBehaviour caller;
		private static readonly GUISkin defaultSkin = new GUISkin();
		internal static readonly List<string> drawn = new List<string>();
		internal static float layoutY;

		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static Color color = Color.white;
		public static GUISkin skin { get { return defaultSkin; } }

		/// <summary>The calling behaviour's depth: lower depth is drawn on top and sees input first.</summary>
		public static int depth
		{
			get { return caller == null ? 0 : caller.guiDepth; }
			set { if (caller != null) caller.guiDepth = value; }
		}

		internal static void BeginEvent(EventType type)
		{
			current = type;
			used = false;
		}

		internal static void BeginCall(MonoBehaviour b)
		{
			caller = b;
			matrix = Matrix4x4.identity;
			color = Color.white;
			layoutY = 0;
		}

		internal static void EndCall(MonoBehaviour b) { caller = null; }

		/// <summary>A rect as the screen has it, through GUI.matrix.</summary>
		internal static Rect ToScreen(Rect r)
		{
			Vector3 a = matrix.MultiplyPoint3x4(new Vector3(r.x, r.y, 0));
			Vector3 b = matrix.MultiplyPoint3x4(new Vector3(r.x + r.width, r.y, 0));
			Vector3 c = matrix.MultiplyPoint3x4(new Vector3(r.x, r.y + r.height, 0));
			Vector3 d = matrix.MultiplyPoint3x4(new Vector3(r.x + r.width, r.y + r.height, 0));
			float minX = System.Math.Min(System.Math.Min(a.x, b.x), System.Math.Min(c.x, d.x));
			float maxX = System.Math.Max(System.Math.Max(a.x, b.x), System.Math.Max(c.x, d.x));
			float minY = System.Math.Min(System.Math.Min(a.y, b.y), System.Math.Min(c.y, d.y));
			float maxY = System.Math.Max(System.Math.Max(a.y, b.y), System.Math.Max(c.y, d.y));
			return new Rect(minX, minY, maxX - minX, maxY - minY);
		}

		internal static string Place(Rect r)
		{
			return string.Format(CultureInfo.InvariantCulture, "{0},{1} {2}x{3}",
				System.Math.Round(r.x), System.Math.Round(r.y), System.Math.Round(r.width), System.Math.Round(r.height));
		}

		internal static void Draw(string kind, string what, Rect r)
		{
			if (current != EventType.Repaint) return;
			string line = kind + " \"" + what + "\" " + Place(ToScreen(r));
			if (color.a < 1) line += string.Format(CultureInfo.InvariantCulture, " alpha {0:0.00}", color.a);
			drawn.Add(line);
		}

		/// <summary>
		/// A control that takes the event uses it. A press inside a control is taken; a release is
		/// a click of the control that holds both the press and the release.
		/// </summary>
		private static bool Click(Rect screen)
		{
			if (used) return false;
			if (current == EventType.MouseDown && screen.Contains(Input.guiPoint)) used = true;
			else if (current == EventType.MouseUp && screen.Contains(Input.guiPoint) && screen.Contains(Input.pressPoint))
			{
				used = true;
				return true;
			}
			return false;
		}

		public static bool Button(Rect position, string text) { return Button(position, new GUIContent(text)); }
		public static bool Button(Rect position, Texture image) { return Button(position, new GUIContent(image)); }
		public static bool Button(Rect position, string text, GUIStyle style) { return Button(position, new GUIContent(text)); }

		private static bool Button(Rect position, GUIContent content)
		{
			Draw("button", content.Describe(), position);
			return Click(ToScreen(position));
		}

		public static bool Toggle(Rect position, bool value, string text, GUIStyle style)
		{
			Draw("toggle", value ? "on" : "off", position);
			return Click(ToScreen(position)) ? !value : value;
		}

		/// <summary>Takes the value under the pointer while a press that began inside it is held.</summary>
		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
		{
			Draw("slider", value.ToString("0.00", CultureInfo.InvariantCulture), position);
			Rect screen = ToScreen(position);
			if (used || current == EventType.Repaint || !screen.Contains(Input.pressPoint)) return value;
			used = true;
			if (current == EventType.MouseUp) return value;
			float t = Mathf.Clamp01((Input.guiPoint.x - screen.x) / screen.width);
			return leftValue + (rightValue - leftValue) * t;
		}

		public static void Label(Rect position, string text) { Draw("label", text, position); }
		public static void Label(Rect position, GUIContent content, GUIStyle style) { Draw("label", content.Describe(), position); }

		public static void DrawTexture(Rect position, Texture image)
		{
			if (image != null) Draw("texture", image.name, position);
		}
	}

	public static class GUIUtility
	{
		/// <summary>Scales what follows around a point of the screen.</summary>
		public static void ScaleAroundPivot(Vector2 scale, Vector2 pivotPoint)
		{
			Vector3 pivot = pivotPoint;
			GUI.matrix = Matrix4x4.TRS(pivot, Quaternion.identity, new Vector3(scale.x, scale.y, 1)) * Matrix4x4.TRS(-pivot, Quaternion.identity, Vector3.one) * GUI.matrix;
		}

		/// <summary>Turns what follows by angle degrees around a point of the screen.</summary>
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
		{
			Vector3 pivot = pivotPoint;
			GUI.matrix = Matrix4x4.TRS(pivot, Quaternion.Euler(0, 0, angle), Vector3.one) * Matrix4x4.TRS(-pivot, Quaternion.identity, Vector3.one) * GUI.matrix;
		}
	}

	/// <summary>Lays labels out one under the other from the top of the screen, a line each.</summary>
	public static class GUILayout
	{
		public static void Label(GUIContent content, GUIStyle style, params GUILayoutOption[] options)
		{
			float height = style.fontSize > 0 ? style.fontSize + 4 : 20;
			GUI.Label(new Rect(0, GUI.layoutY, Screen.width, height), content, style);
			GUI.layoutY += height;
		}
	}

	public static class Graphics
	{
		public static void DrawTexture(Rect screenRect, Texture texture) { GUI.DrawTexture(screenRect, texture); }

		/// <summary>The borders are drawn unstretched in Unity; the listing shows the whole rect.</summary>
		public static void DrawTexture(Rect screenRect, Texture texture, int leftBorder, int rightBorder, int topBorder, int bottomBorder)
		{
			GUI.DrawTexture(screenRect, texture);
		}
	}
}
