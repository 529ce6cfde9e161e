/*
 * Opens the sliding doors on first trigger entry and then fades out the intro ambience.
 */
using UnityEngine;

public class PlayAmbientSoundIntro : MonoBehaviour {

	bool fired = false;
	bool fadeOut = false;
	AudioSource music = null;

	void OnTriggerEnter(Collider other) {
		if (!fired) {
			GameUtils.slidingDoorsOpenning (ENTITY.SLIDING_DOOR_0_R, ENTITY.SLIDING_DOOR_0_L);
			fired = true;
		}
	}

	void Update(){
		if (music == null)
			music = Map.get (SOUND.MAP1_AMB_INTRO).GetComponent<AudioSource> ();
		// Fading stops once fadeOut, passed by ref, becomes true.
		if (fired && !fadeOut)
			GameUtils.fadeOutSound (music, GameUtils.soundDelta, ref fadeOut);

	}
}
