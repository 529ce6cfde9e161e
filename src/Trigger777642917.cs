/*
 * Shuttles the platform back and forth while Config.platformMoves is set. Entering parents the
 * collider to the platform and exiting unparents it. The first trip needs the player inside; after
 * that the direction flips every time the platform animation stops, whether or not anyone is
 * aboard.
 */
using UnityEngine;

public class Trigger777642917 : BaseTrigger {

	private enum MOVING { NONE, FWD, BWD };
	private  MOVING state = MOVING.NONE;
	private bool playerEntered = false;
	private bool playAnimation = false;
	private bool stateChanged = false;
	private float timeHold = 0;

	public override void onEnter(Collider other){
		playerEntered = true;

		other.transform.parent = Map.get(ENTITY.PLATFORM).transform;
	}

	public override void onExit(Collider other){
		playerEntered = false;
		other.transform.parent = null;
	}

	public override void update(){

		if (Config.platformMoves) {
			if (!stateChanged && !Map.get(ENTITY.PLATFORM).GetComponent<Animation>().isPlaying) {

				// Example: NONE with the player inside becomes FWD; when that clip ends it becomes
				// BWD, then FWD again, with each start delayed by two seconds.
				if (state == MOVING.NONE) {
					if (playerEntered == true) {
						state = MOVING.FWD;
						playAnimation = true;
						stateChanged = true;		
					}
				} else {
					state = (state == MOVING.FWD) ? MOVING.BWD : MOVING.FWD;
					playAnimation = true;
					stateChanged = true;
				}

			}

			if (playAnimation) {
				if (timeHold < 2f) {
					timeHold += Time.deltaTime;
				} else {
					movePlatform ("moving_fwd", state);
					playAnimation = false;
					stateChanged = false;
					timeHold = 0f;
				}
			}
		}
	}

	private void movePlatform(string animationName, MOVING state){

		// Reverse trips replay the same forward clip at speed -1.
		float animationSpeedModifier = state == MOVING.FWD ? 1f : -1f;
		GameUtils.applyAnimationSpeed (animationSpeedModifier, ENTITY.PLATFORM);
		Map.get(SOUND.PLATFORM_1_STARTING).GetComponent<AudioSource> ().Play ();
		Map.get(SOUND.PLATFORM_1_MOVING).GetComponent<AudioSource>().loop = true;
		Map.get(SOUND.PLATFORM_1_MOVING).GetComponent<AudioSource>().PlayDelayed(0.3f);
		Map.get(ENTITY.PLATFORM).GetComponent<Animation>().Play(animationName);
			
	}

	public override bool queryTransitionState()
	{
		return true;
	}
}
