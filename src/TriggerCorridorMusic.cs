/*
 * Crossfades between the room loop and the corridor ambience. Entering starts the corridor sound
 * at zero volume, and Update fades it in while fading the room loop out. Exiting reverses both
 * fades, then stops the corridor sound once each fade reports done.
 */
using UnityEngine;

public class TriggerCorridorMusic : MonoBehaviour {

	public float fadingTime;	// seconds
	bool 		 entered;
	bool		 exited;
	
	void OnTriggerEnter(Collider other) {
		
		// Clearing exited cancels an exit crossfade still in progress; Update also checks entered
		// first.
		this.entered					= true;
		this.exited						= false;
		
		GameUtils.snd(SOUND.MAP12_AMBIENT_CORRIDORS).loop 	= true;
		GameUtils.snd(SOUND.MAP12_AMBIENT_CORRIDORS).volume= 0.0f;
		GameUtils.snd(SOUND.MAP12_AMBIENT_CORRIDORS).Play();
	}
	void OnTriggerExit(Collider other) {
		
		this.entered	= false;
		this.exited		= true;
	}
	
	void Update () {
	
		if(Game.timeState == Game.TIME.STILL)
			return;
		
		if(entered) {
			
			bool fadedOut = GameUtils.fadeSoundEx(GameUtils.snd(SOUND.MAP12_AMBIENT_ROOM_LOOP), FADING.OUT, fadingTime);
			bool fadedIn = GameUtils.fadeSoundEx(GameUtils.snd(SOUND.MAP12_AMBIENT_CORRIDORS), FADING.IN,  fadingTime);
				
			// Both fades must report done in the same frame before the crossfade stops running.
			if(fadedOut && fadedIn) {
				// Fade out has finished
				entered	= false;
			}
			
		} else if(exited) {
			
			bool fadedOut = GameUtils.fadeSoundEx(GameUtils.snd(SOUND.MAP12_AMBIENT_CORRIDORS), FADING.OUT, fadingTime);
			bool fadedIn = GameUtils.fadeSoundEx(GameUtils.snd(SOUND.MAP12_AMBIENT_ROOM_LOOP), FADING.IN,  fadingTime);
				
			if(fadedOut && fadedIn) {
				// Fade out has finished
				GameUtils.snd(SOUND.MAP12_AMBIENT_CORRIDORS).Stop();
				exited	= false;
			}
		}
	}
}
