/*
 * Keeps one turret, found by name, disabled until a one-second timer ends. The static tumblerOn
 * switches the tumbler on and raises a flag, and Update moves both barriers once a two-second
 * timer ends. Both timers share timeValue.
 */
using UnityEngine;

public class Map7 : MonoBehaviour
{
	public static GameObject currentCollider;

	public GameObject tumblerTrigger;

	private static TriggerTumbler tumblerTriggerScript;

	private GameObject turretToActivateLater;

	private static bool toggleBarriers;

	private static bool toggleAnimation;

	private bool turretEnabled;

	private float timeValue;

	private void Start()
	{
		tumblerTriggerScript = tumblerTrigger.GetComponent<TriggerTumbler>();
		turretToActivateLater = GameObject.Find("ma_turret_m71");
		turretToActivateLater.GetComponent<Config>().turretDisabledFlag = true;
		toggleBarriers = false;
		toggleAnimation = false;
	}

	private void Update()
	{
		if (!turretEnabled && GameUtils.timerDone(1f, ref timeValue))
		{
			turretToActivateLater.GetComponent<Config>().turretDisabledFlag = false;
			turretEnabled = true;
		}

		if (toggleBarriers)
		{
			if (Game.timeState == Game.TIME.STILL)
			{
				return;
			}

			if (GameUtils.timerDone(2.0f, ref timeValue))
			{
				// With toggleAnimation false the left barrier moves up and the right moves down;
				// flipping the flag makes the next move reverse both.
				GameUtils.animate(ENTITY.BARRIER_LEFT, toggleAnimation ? "moving_down" : "moving_up");
				GameUtils.animate(ENTITY.BARRIER_RIGHT, toggleAnimation ? "moving_up" : "moving_down");
				GameUtils.play(SOUND.BARRIER_MOVING);
				toggleAnimation = !toggleAnimation;
				toggleBarriers = false;
			}
		}
	}

	public static void tumblerOn()
	{
		tumblerTriggerScript.tumblerState = TUMBLER_STATE.SWITCHING_ON;
		toggleBarriers = true;
	}
}
