/*
 * Closes the lift doors once, playing both door animations and the closing sound.
 */
using UnityEngine;

public class PlayAmbientSoundLift : MonoBehaviour {

	/// <summary>
	/// Stays true after the first entry, so later entries do nothing.
	/// </summary>
	bool fired = false;

	void OnTriggerEnter(Collider other) {
		if (!fired) {
			Map.get (ENTITY.LIFT_0_DOOR_L).GetComponent<Animation> ().Play ("closing");
			Map.get (ENTITY.LIFT_0_DOOR_R).GetComponent<Animation> ().Play ("closing");
			Map.get (SOUND.LIFT_DOOR_CLOSING).GetComponent<AudioSource> ().Play ();
			fired = true;
		}
	}
}
