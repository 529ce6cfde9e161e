/*
 * Turns tumbler alerts into direction reversals for the three clock platforms, and times out the
 * player-drop flag. tumblerOn, called statically, marks the matching tumbler trigger as switching
 * on and raises toggleTumbler. The next Update in which time is not STILL and the top platform is
 * ROTATING flips every platform's direction, calls its changeDirection and flips its child rotate
 * trigger's direction, then clears the request. Start must run before tumblerOn, because it fills
 * the static trigger references and the platforms array that TriggerParentAndRotateMap10 also
 * reads.
 */
using UnityEngine;

public class Map10 : MonoBehaviour {

	public GameObject tumbler1Trigger;
	public GameObject tumbler2Trigger;
	public GameObject tumbler3Trigger;

	public static bool dropPlayer = false;
	public static ENTITY[] platforms;

	private static TriggerTumblerMap10 tumbler1TriggerScript;
	private static TriggerTumblerMap10 tumbler2TriggerScript;
	private static TriggerTumblerMap10 tumbler3TriggerScript;
	private static bool toggleTumbler = false;

	private float dropTime = 0f;

	// Use this for initialization
	void Start () {

		tumbler1TriggerScript = tumbler1Trigger.GetComponent<TriggerTumblerMap10> ();
		tumbler2TriggerScript = tumbler2Trigger.GetComponent<TriggerTumblerMap10> ();
		tumbler3TriggerScript = tumbler3Trigger.GetComponent<TriggerTumblerMap10> ();

		platforms = new ENTITY[] { ENTITY.PLATFORM_TOP, ENTITY.PLATFORM_MIDDLE, ENTITY.PLATFORM_BOTTOM };

	}
	
	// Update is called once per frame
	void Update () {

		if (dropPlayer) {
			if (GameUtils.timerDone (5f, ref dropTime)) {
				dropPlayer = false;
			}
		}


		if (Game.timeState == Game.TIME.STILL) {
			return;
		}

		// A request that arrives mid-transition waits here until the top platform is rotating
		// again.
		if (toggleTumbler && Map.get(platforms[0]).GetComponent<PlatformScriptMap10> ().clockState == PlatformScriptMap10.CLOCK_STATE.ROTATING) {
			for (int i = 0; i < platforms.Length; i++) {
				// direction is toggled before changeDirection reads it to pick the clips.
				GameUtils.toggle (ref Map.get(platforms[i]).GetComponent<PlatformScriptMap10> ().direction);
				Map.get(platforms[i]).GetComponent<PlatformScriptMap10> ().changeDirection ();
				GameUtils.toggle (ref Map.get(platforms[i]).GetComponentInChildren<TriggerParentAndRotateMap10> ().direction);
			}
				
			toggleTumbler = false;
		}


	}

	public static void tumblerOn(ALERT alert){

		toggleTumbler = true;

		switch (alert) {

		case ALERT.MAP10_TUMBLER_1:
			tumbler1TriggerScript.tumblerState = TUMBLER_STATE.SWITCHING_ON;
			break;

		case ALERT.MAP10_TUMBLER_2:
			tumbler2TriggerScript.tumblerState = TUMBLER_STATE.SWITCHING_ON;
			break;

		case ALERT.MAP10_TUMBLER_3:
			tumbler3TriggerScript.tumblerState = TUMBLER_STATE.SWITCHING_ON;
			break;

		}

	}

}
