/*
 * Records the device screen size and requests the target resolution, then loads the menu scene: at
 * once on Windows, and on Android once getObbPath returns a path, with a download button until
 * then.
 */
using UnityEngine;

public class Launcher : MonoBehaviour {
    bool downloadStarted;

    void Awake() {
        Game.deviceWidth = Screen.width;
        Game.deviceHeight = Screen.height;

        Screen.SetResolution(GameUtils.targetWidth, GameUtils.targetHeight, true);
    }

	void OnGUI() {
        if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor) {
            Application.LoadLevel("menu");
        } else if (Application.platform == RuntimePlatform.Android) {
			string obbPath = Game.getObbPath();
			if (obbPath==null && UnityEngine.GUI.Button (new Rect (20, 100, 200, 100), "Download missing files") && !downloadStarted) {
				GooglePlayDownloader.FetchOBB();
				// Blocks repeat fetches from later clicks.
				downloadStarted = true;
			}
			if (obbPath!=null) {
				Application.LoadLevel("menu");
			}
		}
	}
}
