/*
 * Declares trigger enter and exit handlers whose bodies are empty.
 */
using UnityEngine;

public class Trigger1263393158 : BaseTrigger {

	void OnTriggerEnter (Collider other) {
	}

	void OnTriggerExit (Collider other) {
	}
}
