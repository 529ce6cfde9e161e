/*
 * Sets Map9.bottomFallingTrigger when any collider enters, whatever its tag.
 */
using UnityEngine;

public class Trigger1717919327 : MonoBehaviour {

	void OnTriggerEnter (Collider other) {
		Map9.bottomFallingTrigger = true;
	}
}
