/*
 * Draws one label, either at a given rect or laid out, while a list of ILabelParameter objects
 * temporarily overrides the style's font, size, font style or alignment, or GUI.color. Every
 * overload funnels into the two full Draw and DrawLayout methods. Each parameter saves the current
 * value in Update and writes it back in Backup, so the pair must run on the same instance around
 * the single label call.
 */
using UnityEngine;

public static class AdvancedLabel {
	/// <summary>
	/// Overloads without a style use GUI.skin.label itself, so the overrides change that shared
	/// style until they are restored after the call.
	/// </summary>
	public static void Draw(Rect r, string txt, params ILabelParameter[] parameters){ Draw(r, new GUIContent(txt), GUI.skin.label, parameters); }
	public static void Draw(Rect r, Texture2D tex, params ILabelParameter[] parameters){ Draw(r, new GUIContent(tex), GUI.skin.label, parameters); }
	public static void Draw(Rect r, GUIContent content, params ILabelParameter[] parameters){ Draw(r, content, GUI.skin.label, parameters); }
	
	public static void Draw(Rect r, string txt, GUIStyle style, params ILabelParameter[] parameters){ Draw(r, new GUIContent(txt), style, parameters); }
	public static void Draw(Rect r, Texture2D tex, GUIStyle style, params ILabelParameter[] parameters){ Draw(r, new GUIContent(tex), style, parameters); }
	/// <summary>
	/// Overrides are applied in array order and restored in reverse order. If two parameters touch
	/// the same property, the first one restores last and wins, which brings back the true original
	/// value.
	/// </summary>
	public static void Draw(Rect r, GUIContent content, GUIStyle style, params ILabelParameter[] parameters){
		foreach(ILabelParameter pr in parameters){
			pr.Update(style);
		}
		
		// The label is drawn while every override is in effect, so the last parameter to touch a
		// property decides how it looks.
		GUI.Label(r, content, style);
		
		// Example: with NewFontSize(20), NewFontSize(30) and an original size of 12, the first
		// saves 12 and sets 20, the second saves 20 and sets 30, and the label draws at 30.
		// Restoring the second gives 20, then the first gives 12.
		for(int i = parameters.Length - 1; i >= 0; i--){
			parameters[i].Backup(style);
		}
	}
	
	/// <summary>
	/// The layout variants pass null options when none are given, and GUILayout places the label
	/// instead of a rect.
	/// </summary>
	public static void DrawLayout(string txt, params ILabelParameter[] parameters){ DrawLayout(new GUIContent(txt), GUI.skin.label, null, parameters); }
	public static void DrawLayout(Texture2D tex, params ILabelParameter[] parameters){ DrawLayout(new GUIContent(tex), GUI.skin.label, null, parameters); }
	public static void DrawLayout(GUIContent content, params ILabelParameter[] parameters){ DrawLayout(content, GUI.skin.label, null, parameters); }
	
	public static void DrawLayout(string txt, GUIStyle style, params ILabelParameter[] parameters){ DrawLayout(new GUIContent(txt), style, null, parameters); }
	public static void DrawLayout(Texture2D tex, GUIStyle style, params ILabelParameter[] parameters){ DrawLayout(new GUIContent(tex), style, null, parameters); }
	public static void DrawLayout(GUIContent content, GUIStyle style, params ILabelParameter[] parameters){ DrawLayout(content, style, null, parameters); }
	
	public static void DrawLayout(string txt, GUILayoutOption[] options, params ILabelParameter[] parameters){ DrawLayout(new GUIContent(txt), GUI.skin.label, options, parameters); }
	public static void DrawLayout(Texture2D tex, GUILayoutOption[] options, params ILabelParameter[] parameters){ DrawLayout(new GUIContent(tex), GUI.skin.label, options, parameters); }
	public static void DrawLayout(GUIContent content, GUILayoutOption[] options, params ILabelParameter[] parameters){ DrawLayout(content, GUI.skin.label, options, parameters); }
	
	public static void DrawLayout(string txt, GUIStyle style, GUILayoutOption[] options, params ILabelParameter[] parameters){ DrawLayout(new GUIContent(txt), style, options, parameters); }
	public static void DrawLayout(Texture2D tex, GUIStyle style, GUILayoutOption[] options, params ILabelParameter[] parameters){ DrawLayout(new GUIContent(tex), style, options, parameters); }
	public static void DrawLayout(GUIContent content, GUIStyle style, GUILayoutOption[] options, params ILabelParameter[] parameters){
		foreach(ILabelParameter pr in parameters){
			pr.Update(style);
		}
		
		GUILayout.Label(content, style, options);
		
		for(int i = parameters.Length - 1; i >= 0; i--){
			parameters[i].Backup(style);
		}
	}
}

/// <summary>
/// The backup field holds only what the latest Update saw. If Backup runs with no earlier Update,
/// the field's default is written into the style, here a null font.
/// </summary>
public class NewFont : ILabelParameter {
	Font font;
	Font backupFont;
	public NewFont(Font _font){ font = _font; }
	public void Backup(GUIStyle style){ style.font = backupFont; }
	public void Update(GUIStyle style){
		backupFont = style.font;
		style.font = font;
	}
}

/// <summary>
/// A parameter instance keeps one backup, so using the same instance twice in one call overwrites
/// the first saved value with the overridden one.
/// </summary>
public class NewFontSize : ILabelParameter {
	int fontSize;
	int backupFontSize;
	public NewFontSize(int _fontSize){ fontSize = _fontSize; }
	public void Backup(GUIStyle style){ style.fontSize = backupFontSize; }
	public void Update(GUIStyle style){
		backupFontSize = style.fontSize;
		style.fontSize = fontSize;
	}
}

public class NewFontStyle : ILabelParameter {
	FontStyle fontStyle;
	FontStyle backupFontStyle;
	public NewFontStyle(FontStyle _fontStyle){ fontStyle = _fontStyle; }
	public void Backup(GUIStyle style){ style.fontStyle = backupFontStyle; }
	public void Update(GUIStyle style){
		backupFontStyle = style.fontStyle;
		style.fontStyle = fontStyle;
	}
}

/// <summary>
/// Unlike the other parameters, this one ignores the style and sets the global GUI.color, which
/// tints everything drawn until Backup restores it.
/// </summary>
public class NewColor : ILabelParameter {
	Color color;
	Color backupColor;
	public NewColor(Color _color){ color = _color; }
	public void Backup(GUIStyle style){ GUI.color = backupColor; }
	public void Update(GUIStyle style){
		backupColor = GUI.color;
		GUI.color = color;
	}
}

/// <summary>
/// Sets the text anchor of the style, for example TextAnchor.MiddleCenter, and puts the earlier
/// anchor back after the label is drawn.
/// </summary>
public class NewAlignement : ILabelParameter {
	TextAnchor alignment;
	TextAnchor backupAlignment;
	public NewAlignement(TextAnchor _alignment){ alignment = _alignment; }
	public void Backup(GUIStyle style){ style.alignment = backupAlignment; }
	public void Update(GUIStyle style){
		backupAlignment = style.alignment;
		style.alignment = alignment;
	}
}
