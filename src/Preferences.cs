using UnityEngine;

/// <summary>
/// Saved settings kept through PlayerPrefs: map statuses under "map0".."map11", the touchpad
/// sensitivity and the tutorial flag.
/// </summary>
public static class Preferences
{
	private const string touchpadSensitivityKey = "touchpadSensitivity";
	private const string tutorialFinishedKey = "tutorialFinished";

	// The middle of the slider's 0..1 range: look X 1.0, look Y 0.5.
	private const float defaultTouchpadSensitivity = 0.5f;

	/// <summary>
	/// A map with no saved status reads as LOCKED.
	/// </summary>
	public static MAP_STATUS get(int mapIndex)
	{
		return (MAP_STATUS) PlayerPrefs.GetInt("map" + mapIndex, (int) MAP_STATUS.LOCKED);
	}

	public static void set(int mapIndex, MAP_STATUS status)
	{
		PlayerPrefs.SetInt("map" + mapIndex, (int) status);
	}

	public static bool hasKey(string key)
	{
		return PlayerPrefs.HasKey(key);
	}

	public static void save()
	{
		PlayerPrefs.Save();
	}

	public static float getTouchpadSensitivity()
	{
		return PlayerPrefs.GetFloat(touchpadSensitivityKey, defaultTouchpadSensitivity);
	}

	public static void setTouchpadSensitivity(float sensitivity)
	{
		PlayerPrefs.SetFloat(touchpadSensitivityKey, sensitivity);
		save();
	}

	public static bool isTutorialFinished()
	{
		return PlayerPrefs.GetInt(tutorialFinishedKey, 0) == 1;
	}

	public static void setTutorialFinished()
	{
		PlayerPrefs.SetInt(tutorialFinishedKey, 1);
		save();
	}
}
