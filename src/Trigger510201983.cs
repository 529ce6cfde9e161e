/*
 * On entry, plays the room start sound and schedules the looping room sound to begin after the
 * start clip's length, so the loop follows the start sound.
 */
using UnityEngine;

public class Trigger510201983 : BaseTrigger {
	
	public override void onEnter(Collider collider) {
		
		base.onEnter(collider);
		
		GameUtils.play(SOUND.MAP12_AMBIENT_ROOM_START);
		
		// Start loop
		GameUtils.snd(SOUND.MAP12_AMBIENT_ROOM_LOOP).loop	= true;
		GameUtils.playDelayed(SOUND.MAP12_AMBIENT_ROOM_LOOP, GameUtils.snd(SOUND.MAP12_AMBIENT_ROOM_START).clip.length);
	}
}
