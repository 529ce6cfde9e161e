/*
 * Sets Game.playerFinished when the player enters, but only once Map9.topFallingTrigger is set.
 */
using UnityEngine;

public class Trigger1632942436 : MonoBehaviour {

	void OnTriggerEnter (Collider other) {

		if (Map9.topFallingTrigger && other.tag.GetHashCode() == Game.playerHash) {
			Game.playerFinished = true;
		}
	}
}
