// Stand-in for the Unity engine's uGUI types: Image, Selectable, Button, Slider, ColorBlock; an Image being shown or hidden is reported.
namespace UnityEngine.UI
{
	public struct ColorBlock
	{
		public Color normalColor, highlightedColor, pressedColor, disabledColor;
	}

	public class Image : Behaviour
	{
		public Color color = Color.white;
		public Sprite sprite;

		private bool? shown;

		// At the end of a frame: an image that was shown or hidden since the last frame is reported, once
		// its scene has started.
		internal void ReportChange()
		{
			bool now = enabled && gameObject.activeInHierarchy;
			if (shown != null && shown != now && Time.frameCount > createdFrame + 1) Engine.Report((now ? "icon on: " : "icon off: ") + name);
			shown = now;
		}
	}

	public class Selectable : Behaviour
	{
		public bool interactable = true;
		public ColorBlock colors = new ColorBlock { normalColor = Color.white, highlightedColor = Color.white, pressedColor = Color.white, disabledColor = Color.white };
	}

	public class Button : Selectable { }

	public class Slider : Selectable
	{
		public float minValue = 0;
		public float maxValue = 1;
		private float sliderValue;

		public float value
		{
			get { return sliderValue; }
			set { sliderValue = Mathf.Clamp(value, minValue, maxValue); }
		}
	}
}
