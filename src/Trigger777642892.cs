/*
 * Opens lift 0 on arrival and then walks the player through the movement tutorial. The first
 * collider entry opens both doors, plays the door and stopping sounds, stops the moving sound and
 * schedules the looped intro ambience two seconds later.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;

public class Trigger777642892 : MonoBehaviour {

	private bool entered = false;
	private bool toastFired = false;
	private bool blinkFired = false;
	private bool finished = false;
	private float time = 0f;

	void OnTriggerEnter(Collider other){

		if (!entered) {
			Map.get(ENTITY.LIFT_0_DOOR_L).GetComponent<Animation> ().Play ("openning");
			Map.get(ENTITY.LIFT_0_DOOR_R).GetComponent<Animation> ().Play ("openning");

			Map.get(SOUND.LIFT_DOOR_OPENNING).GetComponent<AudioSource> ().Play ();
			Map.get(SOUND.LIFT_STOPPING).GetComponent<AudioSource> ().Play ();
			Map.get(SOUND.LIFT_MOVING).GetComponent<AudioSource> ().Stop ();

			Map.get(SOUND.MAP1_AMB_INTRO).GetComponent<AudioSource> ().loop = true;
			Map.get(SOUND.MAP1_AMB_INTRO).GetComponent<AudioSource> ().PlayDelayed (2f);

			entered = true;

		}

	}

	void Update(){

		if (!finished && entered) {

			// The steps run in order, each gated by the previous step's flag and sharing the time
			// field: a toast after 4 s, the blinking stick icon after 2 s, and the touchpad
			// re-enabled after 3 s.
			if (!toastFired && GameUtils.timerDone (4f, ref time)) {
                GameUtils.toast(GUI.TOAST_USE_ON_SCREEN_CONTROLS, 5f);
				toastFired = true;
			}

			if (toastFired && !blinkFired && GameUtils.timerDone (2f, ref time)) {
				GameUtils.displayBlinkingIcon (GUI.STICK_CONTROL, 3f);
				blinkFired = true;	
			}

			if (blinkFired && GameUtils.timerDone (3f, ref time)) {
				GameUtils.disableTouchpad(GUI.TOUCHPAD_MOVE, false);
				Game.blinkingIconFlag = false;
				finished = true;
			}

		}

	}

}
