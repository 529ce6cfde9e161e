/*
 * Declares trigger enter and exit handlers whose bodies are empty.
 */
using UnityEngine;

public class Trigger510452336 : BaseTrigger {

	void OnTriggerEnter (Collider other) {
	}

	void OnTriggerExit (Collider other) {
	}
}
