/*
 * Derives from BaseTrigger and defines Unity trigger enter and exit handlers with empty bodies.
 */
using UnityEngine;

public class Trigger782888273 : BaseTrigger {

	void OnTriggerEnter(Collider other){
		
	}

	void OnTriggerExit(Collider other){

	}

}
