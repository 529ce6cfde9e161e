/*
 * BaseTrigger subclass whose own trigger enter and exit handlers are empty.
 */
using UnityEngine;

public class Trigger2037289932 : BaseTrigger {
	
	void OnTriggerEnter(Collider other) {
	}
	
	void OnTriggerExit(Collider other) {
	}
}
