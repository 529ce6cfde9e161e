/*
 * On first trigger entry, closes the sliding door pair and starts the huge-room ambience.
 */
using UnityEngine;

public class PlayAmbientSoundHugeRoom : MonoBehaviour {

	bool fired = false;

	void OnTriggerEnter(Collider other) {
		if (!fired) {
			GameUtils.slidingDoorsClosing (ENTITY.SLIDING_DOOR_0_R, ENTITY.SLIDING_DOOR_0_L);
			float end = Map.get (SOUND.MAP1_AMB_HUGE_ROOM_START).GetComponent<AudioSource> ().clip.length;
			Map.get (SOUND.MAP1_AMB_HUGE_ROOM_START).GetComponent<AudioSource> ().Play ();
			Map.get (SOUND.MAP1_AMB_HUGE_ROOM_LOOP).GetComponent<AudioSource> ().loop = true;
			// Delay equals the start clip's length, so the loop begins when the start clip ends.
			Map.get (SOUND.MAP1_AMB_HUGE_ROOM_LOOP).GetComponent<AudioSource> ().PlayDelayed (end);
			fired = true;
		}
	}
}
