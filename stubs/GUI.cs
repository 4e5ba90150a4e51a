// A plain stand-in of the Unity 4 engine (namespace UnityEngine) for running the game's scripts here:
// immediate-mode GUI that draws nothing. Each text drawn is kept, with its screen rectangle, for the host
// to read; a button is clicked by the host naming its text.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class GUI
	{
		public static GUISkin skin = new GUISkin();
		internal static readonly Stack<Rect> offsets = new Stack<Rect>();

		public static void Box(Rect position, string text)
		{
			Engine.Draw(text, OnScreen(position));
		}

		public static void Label(Rect position, string text)
		{
			Engine.Draw(text, OnScreen(position));
		}

		/// <summary>True on the frame that the host clicks the button with this text.</summary>
		public static bool Button(Rect position, string text)
		{
			Engine.Draw(text, OnScreen(position));
			return Engine.button == text;
		}

		/// <summary>What is drawn until EndGroup is placed relative to the group's corner.</summary>
		public static void BeginGroup(Rect position, GUIStyle style)
		{
			offsets.Push(OnScreen(position));
		}

		public static void EndGroup()
		{
			offsets.Pop();
		}

		private static Rect OnScreen(Rect position)
		{
			if (offsets.Count > 0)
			{
				position.x += offsets.Peek().x;
				position.y += offsets.Peek().y;
			}
			return position;
		}
	}

	public class GUISkin
	{
		public Font font;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
	}

	public class GUIStyleState
	{
		public Texture2D background;
	}

	public class Font : Object
	{
	}

	public class Texture2D : Object
	{
		private readonly int width;
		private readonly int height;
		private readonly Color[] pixels;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
		}

		/// <summary>Coordinates outside the texture wrap around, as the default repeat mode does.</summary>
		public void SetPixel(int x, int y, Color color)
		{
			pixels[((y % height + height) % height) * width + (x % width + width) % width] = color;
		}

		public void Apply()
		{
		}
	}
}
