// Stands in for the Unity engine: the immediate-mode GUI, the screen and the input, fed by the host (Engine).
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUIStyle
	{
		public string name;
		public int fontSize;
		public Font font;
	}

	public class GUIContent
	{
		public string text, tooltip;

		public GUIContent(string text, string tooltip)
		{
			this.text = text;
			this.tooltip = tooltip;
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		internal bool Contains(float px, float py) => px >= x && px < x + width && py >= y && py < y + height;
	}

	public static class Screen
	{
		public static int width = 1920, height = 1080;
	}

	public enum KeyCode
	{
		Escape
	}

	public static class Input
	{
		internal static readonly HashSet<string> held = new HashSet<string>();
		internal static float mouseX, mouseY;
		internal static bool click;

		public static bool GetKey(string name) => held.Contains(name);
		public static bool GetKey(KeyCode key) => GetKey(key.ToString().ToLowerInvariant());
		public static bool GetButton(string buttonName) => held.Contains(buttonName);
		/// <summary>Input is held for one frame, so it is down in that frame.</summary>
		public static bool GetButtonDown(string buttonName) => held.Contains(buttonName);
	}

	public static class GUI
	{
		/// <summary>The tooltip of the control under the mouse, cleared before each OnGUI.</summary>
		public static string tooltip = "";

		public static bool Button(Rect position, string text, GUIStyle style) => Button(position, new GUIContent(text, ""), style);

		public static bool Button(Rect position, GUIContent content, GUIStyle style)
		{
			bool over = position.Contains(Input.mouseX, Input.mouseY);
			if (over)
				tooltip = content.tooltip;
			Engine.Draw("Button", content.text != "" ? content.text : content.tooltip, position, style);
			return over && Input.click;
		}

		public static void Box(Rect position, string text, GUIStyle style) => Engine.Draw("Box", text, position, style);

		public static void Label(Rect position, string text, GUIStyle style) => Engine.Draw("Label", text, position, style);
	}
}
