// Stand-in for the Unity engine, written for this project: UI components as plain data
// (UnityEngine.UI, GUIText, TextMesh, SpriteRenderer) and an immediate-mode GUI that records
// what is drawn each frame.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Sprite : Object { }

	public sealed class Canvas : Behaviour { }

	public sealed class GUIText : Behaviour
	{
		public string text = "";
		public Color color = Color.white;
		public Material material = new Material();
	}

	public sealed class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
	}

	public sealed class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public class GUIStyleState { public Color textColor = Color.black; }

	public class GUIStyle
	{
		public TextAnchor alignment;
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
	}

	public sealed class GUILayoutOption { }

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1280 by 720 here; Unity reports the size of the actual screen or window.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	public static class GUI
	{
		internal static readonly List<string> pendingClicks = new List<string>();
		static readonly List<string> clicks = new List<string>();
		static List<string> drawing = new List<string>();
		internal static List<string> lastFrame = new List<string>();

		internal static void Clear() { pendingClicks.Clear(); clicks.Clear(); drawing.Clear(); lastFrame = new List<string>(); }
		internal static void BeginFrame() { clicks.AddRange(pendingClicks); pendingClicks.Clear(); drawing = new List<string>(); }
		internal static void EndFrame() { clicks.Clear(); lastFrame = drawing; }

		internal static void Draw(string text) { drawing.Add(text); }
		internal static bool Press(string caption)
		{
			Draw(caption);
			return clicks.Remove(caption);
		}

		/// <summary>
		/// Position and style are ignored and only the text is recorded; Unity draws the text in
		/// the given rectangle with that style.
		/// </summary>
		public static void Label(Rect position, string text) { Draw(text); }
		public static void Label(Rect position, string text, GUIStyle style) { Draw(text); }
		public static bool Button(Rect position, string text) { return Press(text); }
	}

	public static class GUILayout
	{
		public static void Label(string text, params GUILayoutOption[] options) { GUI.Draw(text); }
		public static bool Button(string text, params GUILayoutOption[] options) { return GUI.Press(text); }
		public static void BeginHorizontal(params GUILayoutOption[] options) { }
		public static void EndHorizontal() { }
	}
}

namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		public Color color = Color.white;
	}

	public class Text : Graphic
	{
		public string text = "";
		public int fontSize = 14;
	}

	public class Image : Graphic
	{
		float fill = 1f;
		public Sprite sprite;
		public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }
	}

	public class Selectable : MonoBehaviour
	{
		public bool interactable = true;
	}

	public class Button : Selectable { }

	public class Slider : Selectable
	{
		float val, min, max = 1f;
		public float minValue { get { return min; } set { min = value; this.value = val; } }
		public float maxValue { get { return max; } set { max = value; this.value = val; } }
		public float value { get { return val; } set { val = Mathf.Clamp(value, min, max); } }
	}

	public class InputField : Selectable
	{
		public string text = "";
	}
}
