using UnityEngine;
using InControl;

public class Loader : MonoBehaviour {
	
	//the object that will load the new level
	AsyncOperation async;
	
	//the camera used to render the loading icon
	GameObject cameraObj;
	
	bool fired = false;

	void Start() {
		cameraObj = GameObject.Find("Camera_loader");
		// The map ID as text is the scene name, and it is added to the loader scene rather than
		// replacing it.
		async = Application.LoadLevelAdditiveAsync(Config.currentMapID.ToString());
	}

	void OnGUI() {
		if(!fired) {
			if(!async.isDone) {
				GameUtils.displayLoadingIcon();    
			} else {
			// The loading camera is switched off once, when loading has finished.
			cameraObj.SetActive(false);
				fired = true;
			}
		}
	}
}
