/*
 * Carries whatever stays in this trigger along with lift 0 and starts the lift's opening sequence.
 * Every stay frame reparents the collider to LIFT_0. The first Update afterwards starts the looped
 * moving sound at zero volume, hides the playback icon, and disables playback and the move
 * touchpad.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;

public class Trigger777642893 : MonoBehaviour {

	private bool triggerFired = false;
	private bool fired = false;
	private bool toastFired = false;
	private bool fadedIn = false;
	private float time = 0f;

	void OnTriggerStay(Collider other){
		triggerFired = true;
		other.transform.parent = Map.get(ENTITY.LIFT_0).transform;
	}

	void Update(){

		if (triggerFired) {

			if (!toastFired && GameUtils.timerDone (2f, ref time)) {
                GameUtils.toast(GUI.TOAST_TUTORIAL_WELCOME, 4f);
				toastFired = true;
			}

			if (!fired) {
				
				GameUtils.snd (SOUND.LIFT_MOVING).loop = true;
				GameUtils.snd (SOUND.LIFT_MOVING).volume = 0f;
				GameUtils.play (SOUND.LIFT_MOVING);
				Map.get (GUI.ICON_PLAYBACK).GetComponent<Image>().color = new Color32(255,255,255,0);
				Game.playbackDisabled = true;
				GameUtils.disableTouchpad(GUI.TOUCHPAD_MOVE, true);
				fired = true;
			}

			if (!fadedIn) {
				// Keeps fading the moving sound in until fadeSoundEx reports done.
				fadedIn = GameUtils.fadeSoundEx (GameUtils.snd(SOUND.LIFT_MOVING), FADING.IN, 10f);
			}
		}

	}
}
