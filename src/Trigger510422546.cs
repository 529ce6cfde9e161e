/*
 * Subclass of BaseTrigger whose trigger enter and exit handlers do nothing.
 */
using UnityEngine;

public class Trigger510422546 : BaseTrigger {

	void OnTriggerEnter(Collider other) {

	}
	
	void OnTriggerExit(Collider other) {

	}
}
