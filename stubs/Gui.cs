// Stand-in for the Unity engine's immediate GUI and its art types: GUI, GUIUtility, GUISkin, GUIStyle, GUIContent, Texture, Texture2D, Sprite, ScaleMode.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

	public class Texture : Object
	{
		public virtual int width { get { return 0; } }
		public virtual int height { get { return 0; } }
	}

	public class Texture2D : Texture
	{
		private readonly int w, h;
		private Color[] pixels;

		internal Texture2D() : this(1, 1) { }

		public Texture2D(int width, int height)
		{
			w = width;
			h = height;
			pixels = new Color[width * height];
		}

		public override int width { get { return w; } }
		public override int height { get { return h; } }
		public Color[] GetPixels() { return (Color[])pixels.Clone(); }
		public void SetPixels(Color[] colors) { pixels = (Color[])colors.Clone(); }
		/// <summary>
		/// Does nothing here, unlike Unity, where Apply uploads the changed pixels to the graphics
		/// card; in this stub GetPixels already returns what SetPixels stored.
		/// </summary>
		public void Apply() { }
	}

	public class Sprite : Object { }

	public class GUIStyle
	{
		public string name;
	}

	public class GUISkin : Object
	{
		private readonly Dictionary<string, GUIStyle> styles = new Dictionary<string, GUIStyle>();

		public GUIStyle GetStyle(string styleName)
		{
			GUIStyle style;
			if (!styles.TryGetValue(styleName, out style)) styles[styleName] = style = new GUIStyle { name = styleName };
			return style;
		}
	}

	public class GUIContent
	{
		public static GUIContent none = new GUIContent();
	}

	/// <summary>
	/// One OnGUI pass a frame for each script. A button is pressed in the pass where the frame's tap falls
	/// inside its rect under the current matrix while the GUI is enabled; what is drawn with some opacity
	/// is recorded as on screen for that frame.
	/// </summary>
	public static class GUI
	{
		public static Color color = Color.white;
		public static Color backgroundColor = Color.white;
		public static Color contentColor = Color.white;
		public static bool enabled = true;
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static GUISkin skin;
		private static int toggleIndex;

		internal static void Reset()
		{
			BeginPass();
			skin = null;
		}

		internal static void BeginPass()
		{
			color = Color.white;
			backgroundColor = Color.white;
			contentColor = Color.white;
			enabled = true;
			matrix = Matrix4x4.identity;
			toggleIndex = 0;
		}

		private static bool Tapped(Rect rect)
		{
			if (!enabled || Engine.tap == null) return false;
			Vector3 p = matrix.inverse.MultiplyPoint(Engine.tap.Value);
			return rect.Contains(p);
		}

		public static bool Button(Rect position, string text)
		{
			if (!string.IsNullOrEmpty(text) && color.a > 0) Engine.drawnThisFrame.Add("button \"" + text + "\"");
			return Tapped(position);
		}

		public static bool Toggle(Rect position, bool value, GUIContent content, GUIStyle style)
		{
			toggleIndex++;
			if (value && color.a > 0) Engine.drawnThisFrame.Add((style != null ? style.name : "toggle") + " " + toggleIndex);
			return Tapped(position) ? !value : value;
		}

		public static void DrawTexture(Rect position, Texture image) { DrawTexture(position, image, ScaleMode.StretchToFill); }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) { DrawTexture(position, image, scaleMode, true, 0); }

		/// <summary>
		/// Draws nothing, unlike Unity: it only records the texture's name as on screen when the
		/// colour is not nearly transparent, and it ignores scaleMode, alphaBlend and imageAspect.
		/// </summary>
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect)
		{
			if (image != null && !string.IsNullOrEmpty(image.name) && color.a > 0.01f) Engine.drawnThisFrame.Add(image.name);
		}
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
		{
			Vector3 pivot = pivotPoint;
			GUI.matrix = Matrix4x4.TRS(pivot, Quaternion.identity, Vector3.one)
				* Matrix4x4.TRS(Vector3.zero, Quaternion.Euler(0, 0, angle), Vector3.one)
				* Matrix4x4.TRS(-pivot, Quaternion.identity, Vector3.one) * GUI.matrix;
		}
	}
}
