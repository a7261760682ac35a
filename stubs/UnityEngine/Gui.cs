// Stand-in for the Unity engine: immediate-mode GUI and the screen. Nothing is drawn; the texts of
// each frame are kept for the host to print.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class GUI
	{
		// What OnGUI drew on the last frame's repaint: each label's and box's text, and "NAME WIDTH" for a named texture.
		public static List<string> drawn = new List<string>();
		public static int depth;

		public static void Label(Rect position, string text) { Draw(text); }
		public static void Label(Rect position, string text, GUIStyle style) { Draw(text); }
		public static void Label(Rect position, Texture image, GUIStyle style) { }
		public static void Box(Rect position, string text, GUIStyle style) { Draw(text); }
		public static void DrawTexture(Rect position, Texture image) { DrawTexture(position, image, ScaleMode.StretchToFill); }

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode)
		{
			if (image != null && image.name != string.Empty)
				drawn.Add(image.name + " " + position.width);
		}

		static void Draw(string text)
		{
			if (!string.IsNullOrEmpty(text))
				drawn.Add(text);
		}
	}

	public enum EventType { Layout, Repaint }

	// The GUI event that OnGUI is handling.
	public class Event
	{
		public static Event current = new Event();
		public EventType type;
	}

	public class GUIStyleState
	{
		public Texture2D background;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
	}

	public enum ScaleMode { StretchToFill }

	public static class Screen
	{
		public const int width = 800, height = 600;
		public static bool fullScreen;
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { }
		public void SetPixel(int x, int y, Color color) { }
		public void Apply() { }
	}
}
