/*
 * Ends the tutorial in steps after a collider enters, each step running once. After a 2-second
 * wait it hides the playback icon and shows the completion toast. A second 2-second wait on the
 * same time field follows, after which it sets Game.changingTime if time is STILL. Once time is
 * RUNNING or RESUMING, it opens lift 2's doors with their sound.
 */
using UnityEngine;

public class Trigger777642858 : MonoBehaviour
{
	private bool entered;
	private bool toastFired;
	private bool timeResumed;
	private bool canContinue;
	private bool doorsOpened;

	private float time;

	
	private void OnTriggerEnter(Collider other)
    {
		entered = true;
	}

	private void Update()
	{
		if (!toastFired && entered && GameUtils.timerDone(2f, ref time)) {
            Map.get(GUI.ICON_PLAYBACK).SetActive(false);
			GameUtils.toast(GUI.TOAST_TUTORIAL_COMPLETED, 4f, TOUCH_EVENT.NONE, true);

			toastFired = true;
		}

		if (!canContinue && toastFired && GameUtils.timerDone(2f, ref time)) {
			canContinue = true;
		}

		if (canContinue) {
			if (!timeResumed && Game.timeState == Game.TIME.STILL) {
				Game.changingTime = true;
				timeResumed = true;
			}

			if (!doorsOpened) {
				if (Game.timeState == Game.TIME.RUNNING || Game.timeState == Game.TIME.RESUMING) {
                    Map.get(ENTITY.LIFT_2_DOOR_L).GetComponent<Animation>().Play("openning");
                    Map.get(ENTITY.LIFT_2_DOOR_R).GetComponent<Animation>().Play("openning");
				    Map.get(SOUND.LIFT_DOOR_OPENNING).GetComponent<AudioSource>().Play();

					doorsOpened = true;
				}
			}
		}
	}
}
