// Stand-in for the engine's immediate-mode GUI (UnityEngine namespace). Nothing is drawn: each
// control is recorded with its kind, text or tooltip and its rect in screen pixels (after
// GUI.matrix and groups, origin top left). A click is the mouse button "Mouse0" going down on a
// frame; the first button, toggle or slider under the mouse answers it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class GUIContent
	{
		public string text = "", tooltip = "";
		public Texture image;
		public GUIContent(string text) { this.text = text; }
		public GUIContent(string text, string tooltip) { this.text = text; this.tooltip = tooltip; }
		public GUIContent(Texture image) { this.image = image; }
		public GUIContent(Texture image, string tooltip) { this.image = image; this.tooltip = tooltip; }
	}

	public class GUIStyle
	{
		public string name = "";
		public int fontSize;
		public static implicit operator GUIStyle(string name) => new GUIStyle { name = name };
	}

	public class GUISkin : Object { }

	public static class GUI
	{
		public sealed class Control
		{
			public string kind, text, tooltip;
			public Rect rect;
			public override string ToString() => kind + " \"" + text + "\"" + (tooltip != "" ? " [" + tooltip + "]" : "") +
				$" ({rect.x:F0}, {rect.y:F0}, {rect.width:F0}, {rect.height:F0})";
		}

		static List<Control> drawing = new List<Control>();
		static readonly Stack<Vector2> groups = new Stack<Vector2>();
		static bool clicked;

		// What the last finished frame drew, in drawing order.
		public static List<Control> lastFrame { get; private set; } = new List<Control>();

		public static GUISkin skin;
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static string tooltip = "";

		internal static void BeginFrame()
		{
			drawing = new List<Control>();
			clicked = Input.GetButtonDown("Mouse0");
		}

		// The engine starts each script's OnGUI from the identity matrix, no group and no tooltip.
		internal static void BeginCall()
		{
			matrix = Matrix4x4.identity;
			groups.Clear();
			tooltip = "";
		}

		internal static void EndFrame()
		{
			foreach (GameObject g in Engine.Live())
				if (g.guiText is GUIText t && t.enabled)
				{
					Vector3 p = g.transform.position;
					drawing.Add(new Control { kind = "Label", text = t.text, tooltip = "", rect = new Rect(p.x * Screen.width, (1 - p.y) * Screen.height, 0, 0) });
				}
			lastFrame = drawing;
		}
		internal static void Reset() { lastFrame = new List<Control>(); drawing = new List<Control>(); }

		static Vector2 Mouse => new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);

		static Control Draw(string kind, Rect r, string text, string tip)
		{
			Vector2 o = groups.Count > 0 ? groups.Peek() : new Vector2(0, 0);
			Vector3 a = matrix.MultiplyPoint(new Vector3(r.x + o.x, r.y + o.y, 0));
			Vector3 b = matrix.MultiplyPoint(new Vector3(r.x + o.x + r.width, r.y + o.y + r.height, 0));
			var c = new Control { kind = kind, text = text ?? "", tooltip = tip ?? "", rect = new Rect(a.x, a.y, b.x - a.x, b.y - a.y) };
			drawing.Add(c);
			if (c.tooltip != "" && c.rect.Contains(Mouse)) tooltip = c.tooltip;
			return c;
		}

		/// <summary>
		/// A button, toggle or slider answers on the frame the mouse button goes down, unlike
		/// Unity, where GUI.Button returns true only when the mouse is released over it.
		/// </summary>
		static bool Click(Control c)
		{
			if (!clicked || !c.rect.Contains(Mouse)) return false;
			clicked = false;
			return true;
		}

		static string Text(GUIContent content) => content.text != "" ? content.text : content.image?.name ?? "";

		public static void Label(Rect position, string text) => Draw("Label", position, text, "");
		public static void Label(Rect position, string text, GUIStyle style) => Draw("Label", position, text, "");
		public static void Label(Rect position, Texture image) => Draw("Label", position, image?.name, "");
		public static void Label(Rect position, GUIContent content) => Draw("Label", position, Text(content), content.tooltip);
		public static void Label(Rect position, GUIContent content, GUIStyle style) => Label(position, content);

		public static void Box(Rect position, string text, GUIStyle style) => Draw("Box", position, text, "");
		public static void Box(Rect position, GUIContent content) => Draw("Box", position, Text(content), content.tooltip);

		public static void DrawTexture(Rect position, Texture image) => Draw("Texture", position, image?.name, "");

		public static bool Button(Rect position, GUIContent content) => Click(Draw("Button", position, Text(content), content.tooltip));
		public static bool Button(Rect position, string text) => Button(position, new GUIContent(text));
		public static bool Button(Rect position, GUIContent content, GUIStyle style) => Button(position, content);

		public static bool Toggle(Rect position, bool value, string text) =>
			Click(Draw("Toggle", position, text, "")) ? !value : value;

		// A click sets the value by where along the slider it falls.
		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
		{
			Control c = Draw("Slider", position, value.ToString("F2"), "");
			if (!Click(c)) return value;
			return leftValue + (Mouse.x - c.rect.x) / c.rect.width * (rightValue - leftValue);
		}

		// Takes the characters typed on this frame.
		public static string TextField(Rect position, string text, int maxLength)
		{
			// Every TextField here takes all the characters typed this frame, unlike Unity, where
			// only the field with keyboard focus receives them.
			text = (text ?? "") + Input.typed;
			if (text.Length > maxLength) text = text.Substring(0, maxLength);
			Draw("TextField", position, text, "");
			return text;
		}

		/// <summary>
		/// The name is ignored in this stub, unlike Unity, which gives it to the next control for
		/// GUI.FocusControl and GUI.GetNameOfFocusedControl.
		/// </summary>
		public static void SetNextControlName(string name) { }

		public static void BeginGroup(Rect position)
		{
			Vector2 o = groups.Count > 0 ? groups.Peek() : new Vector2(0, 0);
			groups.Push(new Vector2(o.x + position.x, o.y + position.y));
		}

		public static void EndGroup() { if (groups.Count > 0) groups.Pop(); }
	}
}
