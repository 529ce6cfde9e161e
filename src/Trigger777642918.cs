/*
 * On the first entry, plays the lift stopping sound and stops the moving sound; on the first exit,
 * unparents the collider. Each happens once, and neither happens while Map1 is reloading.
 */
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;

public class Trigger777642918 : MonoBehaviour {

	private bool fired = false;
	private bool unparented = false;

	void OnTriggerEnter(Collider other){

		if (!fired && !Map1.reload1 && !Map1.reload2) {
			Map.get(SOUND.LIFT_STOPPING).GetComponent<AudioSource> ().Play ();
			Map.get(SOUND.LIFT_MOVING).GetComponent<AudioSource> ().Stop ();
			fired = true;
		}

	}

	void OnTriggerExit(Collider other){

		if (!unparented && !Map1.reload1 && !Map1.reload2) {
			other.transform.parent = null;
			unparented = true;
		}

	}

}
