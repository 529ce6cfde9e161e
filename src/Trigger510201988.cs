/*
 * BaseTrigger subclass whose own trigger enter and exit handlers are empty.
 */
using UnityEngine;

public class Trigger510201988 : BaseTrigger {
	
	void OnTriggerEnter(Collider other) {
	}
	
	void OnTriggerExit(Collider other) {
	}
}
