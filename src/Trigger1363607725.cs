/*
 * Re-parents a collider whose tag hash equals Game.playerHash under this object's parent on entry,
 * so it moves with that parent, and detaches it on exit.
 */
using UnityEngine;

public class Trigger1363607725 : MonoBehaviour {
	
	void OnTriggerEnter(Collider other) {
		
		if(other.tag.GetHashCode() == Game.playerHash) {
			other.transform.parent = gameObject.transform.parent;
		}
	}
	void OnTriggerExit(Collider other) {
		
		if(other.tag.GetHashCode() == Game.playerHash) {
			other.transform.parent = null;
		}
	}
}
