// Replacements for the outside assets that the scripts call: the expansion-file downloader, the menu's swipe carousel, the first-person controller and its two touch pads.
using UnityEngine;
using UnityEngine.UI;

/// <summary>Fetches the missing expansion file into the data folder, where the phone finds it.</summary>
public static class GooglePlayDownloader
{
	public const float DownloadTime = 1f;

	public static void FetchOBB()
	{
		Engine.Report("download: expansion file");
		Engine.After(DownloadTime, () =>
		{
			System.IO.Directory.CreateDirectory(Application.persistentDataPath);
			System.IO.File.WriteAllBytes(AndroidPhone.ObbPath, new byte[0]);
		});
	}
}

/// <summary>
/// A swipe that starts inside the mouse rect (in GUI space, through matrix) moves the value by one per
/// partWidth dragged, between 0 and maxValue; smoothValue then eases to the whole value.
/// </summary>
public class SwipeControl : MonoBehaviour
{
	public float partWidth;
	public float maxValue;
	public float startValue;
	public bool controlEnabled = true;
	public Matrix4x4 matrix = Matrix4x4.identity;
	public float smoothValue;
	private float targetValue;
	private Rect mouseRect;

	public void SetMouseRect(Rect rect) { mouseRect = rect; }

	public void CalculateEdgeRectsFromMouseRect(Rect rect) { }

	public void Setup() { smoothValue = targetValue = startValue; }

	void Start() { Setup(); }

	void Update()
	{
		var swipe = Engine.swipe;
		if (swipe != null && controlEnabled && partWidth > 0)
		{
			var inverse = matrix.inverse;
			Vector3 from = inverse.MultiplyPoint(swipe[0]), to = inverse.MultiplyPoint(swipe[1]);
			if (mouseRect.Contains(from))
				targetValue = Mathf.Clamp(Mathf.Round(targetValue - (to.x - from.x) / partWidth), 0, maxValue);
		}
		smoothValue = Mathf.Abs(targetValue - smoothValue) < 0.01f ? targetValue : Mathf.Lerp(smoothValue, targetValue, 10 * Time.unscaledDeltaTime);
	}
}

namespace UnityStandardAssets.Characters.FirstPerson
{
	/// <summary>Walks and turns the player it is on, in answer to the touch pads.</summary>
	public class FirstPersonController : MonoBehaviour
	{
		public const float MetresPerPixel = 0.01f;
		public const float DegreesPerPixel = 0.2f;
		public bool playerOnPlatform;
		public float sensitivityX = 1, sensitivityY = 1;

		public void setSensitivityX(float value) { sensitivityX = value; }
		public void setSensitivityY(float value) { sensitivityY = value; }

		public void walk(float right, float forward)
		{
			Vector3 yaw = Quaternion.Euler(0, transform.eulerAngles.y, 0) * new Vector3(right, 0, forward);
			transform.position = transform.position + yaw * MetresPerPixel;
		}

		public void turn(float dx, float dy)
		{
			Vector3 e = transform.eulerAngles;
			transform.eulerAngles = new Vector3(e.x + dy * DegreesPerPixel * sensitivityY, e.y + dx * DegreesPerPixel * sensitivityX, e.z);
		}
	}
}

namespace UnityStandardAssets.CrossPlatformInput
{
	using UnityStandardAssets.Characters.FirstPerson;

	/// <summary>The left half of the screen: a swipe on it walks the player, while its image is shown.</summary>
	public class TouchPadMove : MonoBehaviour
	{
		public float Xsensitivity = 1, Ysensitivity = 1;

		void Update()
		{
			var swipe = Engine.swipe;
			var image = GetComponent<Image>();
			if (swipe == null || swipe[0].x >= Screen.width / 2f || (image != null && !image.enabled)) return;
			var player = GameObject.FindGameObjectWithTag("Player");
			if (player == null) return;
			player.GetComponent<FirstPersonController>().walk((swipe[1].x - swipe[0].x) * Xsensitivity, (swipe[0].y - swipe[1].y) * Ysensitivity);
		}
	}

	/// <summary>The right half of the screen: a swipe on it turns the player, unless laxDisabled.</summary>
	public class TouchPadRotate : MonoBehaviour
	{
		public bool laxDisabled;

		void Update()
		{
			var swipe = Engine.swipe;
			if (swipe == null || swipe[0].x < Screen.width / 2f || laxDisabled) return;
			var player = GameObject.FindGameObjectWithTag("Player");
			if (player == null) return;
			player.GetComponent<FirstPersonController>().turn(swipe[1].x - swipe[0].x, swipe[1].y - swipe[0].y);
		}
	}
}
