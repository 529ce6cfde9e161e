/*
 * Ends the tutorial at lift 1. The first entry opens both doors with their opening clip, plays the
 * opening sound and records the tutorial as finished in Preferences. update then fades out the
 * outro ambience in soundDelta steps until fadeOutSound sets fadeOut.
 */
using UnityEngine;

public class Trigger777642920 : BaseTrigger {

	private bool fired = false;
	private bool fadeOut = false;
	private AudioSource music;
	
	public override void onEnter(Collider other){

		if (!fired) {

			Map.get(ENTITY.LIFT_1_DOOR_L).GetComponent<Animation> ().Play ("openning");
			Map.get(ENTITY.LIFT_1_DOOR_R).GetComponent<Animation> ().Play ("openning");

			Map.get(SOUND.LIFT_DOOR_OPENNING).GetComponent<AudioSource> ().Play ();

			Preferences.setTutorialFinished ();

			fired = true;

		}

	}

	public override void update() {

		if (music == null) {
			music = Map.get (SOUND.MAP1_AMB_OUTRO).GetComponent<AudioSource> ();
		}

		if (fired && !fadeOut) {
			GameUtils.fadeOutSound (music, GameUtils.soundDelta, ref fadeOut);
		}


	}

	public override bool queryTransitionState() {
		return true;
	}

}
