/*
 * Links three tumbler triggers to three turrets on one level. Start copies the inspector
 * references into static fields, so the static tumblerOn can reach them without an instance. Given
 * one of the three tumbler alerts, tumblerOn sets the matching tumbler's state to SWITCHING_ON and
 * calls turnTurret on the matching turret. Start must have run before tumblerOn is called. Any
 * other alert value is ignored.
 */
using UnityEngine;

public class Map8 : MonoBehaviour {
	public GameObject tumblerTrigger1;
	public GameObject tumblerTrigger2;
	public GameObject tumblerTrigger3;
	public GameObject turret1;
	public GameObject turret2;
	public GameObject turret3;

	/// <summary>
	/// These statics are shared by every instance, so the last Map8 whose Start runs supplies the
	/// objects that tumblerOn uses.
	/// </summary>
	private static GameObject _turret1;
	private static GameObject _turret2;
	private static GameObject _turret3;

	private static TriggerTumbler tumblerTriggerScript1;
	private static TriggerTumbler tumblerTriggerScript2;
	private static TriggerTumbler tumblerTriggerScript3;

	// Use this for initialization
	void Start () {
		tumblerTriggerScript1 = tumblerTrigger1.GetComponent<TriggerTumbler>();
		tumblerTriggerScript2 = tumblerTrigger2.GetComponent<TriggerTumbler>();
		tumblerTriggerScript3 = tumblerTrigger3.GetComponent<TriggerTumbler>();

		_turret1 = turret1;
		_turret2 = turret2;
		_turret3 = turret3;

	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public static void tumblerOn(ALERT eventType) {
		switch (eventType) {
			case ALERT.MAP8_TUMBLER_1:
				tumblerTriggerScript1.tumblerState = TUMBLER_STATE.SWITCHING_ON;
				_turret1.GetComponent<TurretScriptMap8>().turnTurret();
				break;
			case ALERT.MAP8_TUMBLER_2:
				tumblerTriggerScript2.tumblerState = TUMBLER_STATE.SWITCHING_ON;
				_turret2.GetComponent<TurretScriptMap8>().turnTurret();
				break;
			case ALERT.MAP8_TUMBLER_3:
				tumblerTriggerScript3.tumblerState = TUMBLER_STATE.SWITCHING_ON;
				_turret3.GetComponent<TurretScriptMap8>().turnTurret();
				break;
		}
	}

}
