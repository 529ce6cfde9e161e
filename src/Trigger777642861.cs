/*
 * After a collider enters, shows the resume-time toast and starts the playback icon blinking. Once
 * timerDone(2) reports done, it clears Game.blinkingIconFlag and tints the icon white at alpha 180
 * of 255, running the sequence only once.
 */
using UnityEngine;

public class Trigger777642861 : MonoBehaviour
{
    private bool fired;
    private bool blinkFired;
	private bool finished;
    private float time;


    private void OnTriggerEnter(Collider other)
    {
        fired = true;
    }


    private void Update()
	{
		if (!finished && fired) {
			if (!blinkFired) {
				GameUtils.toast(GUI.TOAST_RESUME_TIME, 6, TOUCH_EVENT.NONE, true);
                GameUtils.displayBlinkingIcon(GUI.ICON_PLAYBACK, -1, false);
				blinkFired = true;
			}

			if (blinkFired && GameUtils.timerDone(2f, ref time)) {
				Game.blinkingIconFlag = false;
                Map.get(GUI.ICON_PLAYBACK).GetComponent<UnityEngine.UI.Image>().color = new Color32(255, 255, 255, 180);

				finished = true;
			}
		}
    }
}
