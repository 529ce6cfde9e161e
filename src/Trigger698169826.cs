/*
 * Sets Map9.topFallingTrigger when a collider with the player tag hash enters.
 */
using UnityEngine;

public class Trigger698169826 : MonoBehaviour {

	void OnTriggerEnter (Collider other) {
		if (other.tag.GetHashCode() == Game.playerHash) {
			Map9.topFallingTrigger = true;
		}
	}
}
