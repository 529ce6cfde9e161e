/*
 * On any collider entering, sets Player.damage to Player.maxDamage and plays the shock sound.
 */
using UnityEngine;

public class Trigger510201024 : MonoBehaviour {
	
	void OnTriggerEnter(Collider other) {
		Player.damage = Player.maxDamage;
		GameUtils.play(SOUND.ELECTRIC_SHOCK);
	}
}
