using UnityEngine;

public class Trigger510362965 : MonoBehaviour {
	bool fired;
	bool finished;
	
	// ------------------------------------------------------------------------------
	/// <summary>
	/// Raises the trigger enter event.
	/// </summary>	
	void OnTriggerEnter () {
		if (fired == false) {
			fired = true;
		}
	}

	// ------------------------------------------------------------------------------
	/// <summary>
	/// Update this instance.
	/// </summary>	
	void Update () {
		// Entry is only recorded on enter; turrets 4 and 5 are enabled once from Update, and never
		// while time is STILL.
		if ( (finished == false) && (fired == true) && (Game.timeState != Game.TIME.STILL) ) {
			Map.get(ENTITY.TURRET_4).GetComponent<Config>().turretDisabledFlag = false;
			Map.get(ENTITY.TURRET_5).GetComponent<Config>().turretDisabledFlag = false;
			finished = true;
		}
	}
}
