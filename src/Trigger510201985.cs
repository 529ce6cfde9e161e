using UnityEngine;

public class Trigger510201985 : BaseTrigger {
	
	/// <summary>
	/// The room loop is delayed by the length of the start clip, so it begins as the intro ends.
	/// Entering again restarts both sounds.
	/// </summary>
	public override void onEnter(Collider collider) {
		
		base.onEnter(collider);
		
		@_.play(SOUND.MAP12_AMBIENT_ROOM_START);
		
		// Start loop
		@_.snd(SOUND.MAP12_AMBIENT_ROOM_LOOP).loop	= true;
		@_.playDelayed(SOUND.MAP12_AMBIENT_ROOM_LOOP, @_.snd(SOUND.MAP12_AMBIENT_ROOM_START).clip.length);
	}
}
