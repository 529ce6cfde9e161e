/*
 * Derives from BaseTrigger and defines Unity trigger enter and exit handlers with empty bodies.
 */
using UnityEngine;

public class Trigger1363667307 : BaseTrigger {

	void OnTriggerEnter(Collider other){
		
    }

	void OnTriggerExit(Collider other){
		
	}

}
