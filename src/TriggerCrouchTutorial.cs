/*
 * Teaches crouching. The first entry only starts the tutorial: it disables the move touchpad,
 * shows a crouch toast and, after two seconds, blinks the alert icon with no time limit. Tapping
 * that icon clears the alert and re-enables movement.
 */
using UnityEngine;
using UnityEngine.UI;

public class TriggerCrouchTutorial : MonoBehaviour {

	private bool toastFired = false;
	private bool blinkFired = false;
	private bool finished = false;
	private float time = 0f;

	void OnTriggerEnter(Collider other){
		// Crouching is forced on entry only after the tutorial has fired once, and every exit ends
		// the crouch.
		if (Map1.crouchTutorialFired) {
			GameUtils.crouchEnter ();
		}
		Map1.crouchTutorialFired = true;

	}

	void OnTriggerExit(Collider other){
		
		GameUtils.crouchExit ();
	}

	void Update(){

		if (!finished && Map1.crouchTutorialFired) {

			if (!toastFired) {
				GameUtils.disableTouchpad(GUI.TOUCHPAD_MOVE, true);
				GameUtils.toast (GUI.TOAST_CROUCH, 3f);
				toastFired = true;
			}

			if (toastFired && !blinkFired && GameUtils.timerDone (2f, ref time)) {
				Game.alertType = ALERT.CROUCH;
				Map.get (GUI.ICON_ALERT).GetComponent<Image> ().enabled = true;
				GameUtils.displayBlinkingIcon (GUI.ICON_ALERT, -1f);
				blinkFired = true;
			}

			if (blinkFired && Game.currentTouchEvent == TOUCH_EVENT.ICON_ALERT_DOWN) {
				Game.blinkingIconFlag = false;
				Map.get (GUI.ICON_ALERT).GetComponent<Image> ().enabled = false;
				Game.alertType = ALERT.NONE;
				GameUtils.disableTouchpad (GUI.TOUCHPAD_MOVE, false);
				finished = true;
			}
		}

	}


}
