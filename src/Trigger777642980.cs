/*
 * A MonoBehaviour whose trigger enter and exit handlers have empty bodies.
 */
using UnityEngine;

public class Trigger777642980 : MonoBehaviour {

	void OnTriggerEnter(Collider other){

	}

	void OnTriggerExit(Collider other){

	}

}
