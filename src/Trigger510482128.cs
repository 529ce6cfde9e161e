/*
 * When a collider whose tag hashes like "Player" enters, plays the electric shock sound and sets
 * Game.playerFinished.
 */
using UnityEngine;

public class Trigger510482128 : BaseTrigger {

	int playerHash;
	
	void Start () {
		playerHash = "Player".GetHashCode();
	}
	
	void OnTriggerEnter (Collider other) {
		if (other.tag.GetHashCode() != playerHash) return;
		GameUtils.play(SOUND.ELECTRIC_SHOCK);
		Game.playerFinished = true;
	}
}
