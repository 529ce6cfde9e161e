/*
 * After a collider enters, shows the stop-time toast, clears Game.playbackDisabled, tints the
 * playback icon white at alpha 180 and starts it blinking. Once timerDone(2) reports done, it
 * clears Game.blinkingIconFlag and reapplies the tint, running the sequence only once.
 */
using UnityEngine;

public class Trigger777642862 : MonoBehaviour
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
				GameUtils.toast(GUI.TOAST_STOP_TIME, 6, TOUCH_EVENT.NONE, true);

                Game.playbackDisabled = false;

				Map.get(GUI.ICON_PLAYBACK).GetComponent<UnityEngine.UI.Image>().color = new Color32(255, 255, 255, 180);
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
