/*
 * Unity UI callbacks that turn button and touchpad presses into shared static state in Game. Most
 * handlers first check Game.touchEventsToFreeze and, if the event is not frozen, store it in
 * Game.currentTouchEvent. Some also act at once: the slider pushes its value into the look
 * controller and move pad, settings shows or hides the slider, alert triggers a crouch or a
 * tumbler, back and reload open dialogs, and playback sets Game.changingTime.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using UnityStandardAssets.Characters.FirstPerson;

public class EventHandlers : MonoBehaviour
{
	public void onSliderValueChanged()
	{
		// Game.touchSensitivity is the single shared value; onSettingsDown saves it when the
		// slider is hidden.
		Game.touchSensitivity = Map.get (GUI.SLIDER).GetComponent<Slider> ().value;
		
		// Horizontal look gets twice the slider value and vertical gets it unchanged, so a value
		// of 0.5 gives X 1.0 and Y 0.5.
		Game.player.GetComponent<FirstPersonController> ().setSensitivityX (2f * Game.touchSensitivity);
		Game.player.GetComponent<FirstPersonController> ().setSensitivityY (1f * Game.touchSensitivity);
		
		// The move pad takes the raw value on both axes, with no scaling.
		Map.get (GUI.TOUCHPAD_MOVE).GetComponent<TouchPadMove> ().Xsensitivity = Game.touchSensitivity;
		Map.get (GUI.TOUCHPAD_MOVE).GetComponent<TouchPadMove> ().Ysensitivity = Game.touchSensitivity;
	}
	public void onSettingsDown()
	{
		// If the event is frozen, nothing here runs, neither the recording nor the slider toggle.
		if (!Game.touchEventsToFreeze.Contains (TOUCH_EVENT.ICON_SETTINGS_DOWN)) {
			Game.currentTouchEvent = TOUCH_EVENT.ICON_SETTINGS_DOWN;
			
			// Each down press flips the flag, and all four slider parts follow that one flag, so
			// they show or hide together.
			Game.sliderVisible = !Game.sliderVisible;
			GameUtils.icon (GUI.SLIDER_BACKGROUND, Game.sliderVisible);
			GameUtils.icon (GUI.SLIDER_FILL, Game.sliderVisible);
			GameUtils.icon (GUI.SLIDER_HANDLE, Game.sliderVisible);
			GameUtils.icon (GUI.SLIDER_TEXT, Game.sliderVisible);
			
			// Saving happens only when the slider is hidden, so the stored value is the one in
			// place when adjusting ends.
			if (!Game.sliderVisible)
				Preferences.setTouchpadSensitivity (Game.touchSensitivity);
		}
	}
	public void onSettingsUp()
	{
		if (!Game.touchEventsToFreeze.Contains (TOUCH_EVENT.ICON_SETTINGS_UP)) {
			Game.currentTouchEvent = TOUCH_EVENT.ICON_SETTINGS_UP;
		}
	}
	public void onTouchpadMovePointerDown()
	{
		// Game.stickDisabled blocks both down and up on the move pad; the rotate pad below has no
		// such check.
		if (!Game.stickDisabled && !Game.touchEventsToFreeze.Contains (TOUCH_EVENT.TOUCHPAD_MOVE_DOWN)) {
			Game.currentTouchEvent = TOUCH_EVENT.TOUCHPAD_MOVE_DOWN;
		}
	}
	public void onTouchpadMovePointerUp()
	{
		if (!Game.stickDisabled && !Game.touchEventsToFreeze.Contains (TOUCH_EVENT.TOUCHPAD_MOVE_UP)) {
			Game.currentTouchEvent = TOUCH_EVENT.TOUCHPAD_MOVE_UP;
		}
	}
	public void onTouchpadRotatePointerDown()
	{
		if (!Game.touchEventsToFreeze.Contains (TOUCH_EVENT.TOUCHPAD_ROTATE_DOWN)) {
			Game.currentTouchEvent = TOUCH_EVENT.TOUCHPAD_ROTATE_DOWN;
		}
	}
	public void onTouchpadRotatePointerUp()
	{
		if (!Game.touchEventsToFreeze.Contains (TOUCH_EVENT.TOUCHPAD_ROTATE_UP)) {
			Game.currentTouchEvent = TOUCH_EVENT.TOUCHPAD_ROTATE_UP;
		}
	}
	public void onAlertDown()
	{
		// Only Game.alertIconDisabled blocks the action. The freeze check just below decides only
		// whether the event is recorded, so the crouch or tumbler still runs when the event is
		// frozen.
		if (!Game.alertIconDisabled) {
			if (!Game.touchEventsToFreeze.Contains (TOUCH_EVENT.ICON_ALERT_DOWN)) {
				Game.currentTouchEvent = TOUCH_EVENT.ICON_ALERT_DOWN;
			}
			if (Game.alertType == ALERT.CROUCH) {
				Map.get (GUI.ICON_CROUCH).GetComponent<Image> ().enabled = false;
				Player.crouch (true);
			} else {
				// icon use
				Map.get (GUI.ICON_USE).GetComponent<Image> ().enabled = false;
				// Alert types not listed here only hide the use icon.
				switch (Game.alertType) {
				case ALERT.MAP2_TUMBLER:
					{
						Map2.tumblerOn ();
						break;
					}
				case ALERT.MAP3_TUMBLER:
					{
						Map3.tumblerOn ();
						break;
					}
				case ALERT.MAP4_TUMBLER:
					{
						Map4.tumblerOn ();
						break;
					}
				case ALERT.MAP5_TUMBLER1:
					{
						// The two map-5 tumblers pair up: turning one on marks the other ready to
						// switch off. Only Config state is set here, with no call.
						Config.tumblerLeftState = TUMBLER_STATE.SWITCHING_ON;
						Config.tumblerRightState = TUMBLER_STATE.READY_TO_SWITCH_OFF;
						break;
					}
				case ALERT.MAP5_TUMBLER2:
					{
						Config.tumblerRightState = TUMBLER_STATE.SWITCHING_ON;
						Config.tumblerLeftState = TUMBLER_STATE.READY_TO_SWITCH_OFF;
						break;
					}
				case ALERT.MAP7_TUMBLER:
					{
						Map7.tumblerOn ();
						break;
					}
				case ALERT.MAP8_TUMBLER_1:
					{
						// Map8 and Map10 share one tumblerOn that takes the alert value to pick
						// the tumbler.
						Map8.tumblerOn (ALERT.MAP8_TUMBLER_1);
						break;
					}
				case ALERT.MAP8_TUMBLER_2:
					{
						Map8.tumblerOn (ALERT.MAP8_TUMBLER_2);
						break;
					}
				case ALERT.MAP8_TUMBLER_3:
					{
						Map8.tumblerOn (ALERT.MAP8_TUMBLER_3);
						break;
					}
				case ALERT.MAP10_TUMBLER_1:
					{
						Map10.tumblerOn (ALERT.MAP10_TUMBLER_1);
						break;
					}
				case ALERT.MAP10_TUMBLER_2:
					{
						Map10.tumblerOn (ALERT.MAP10_TUMBLER_2);
						break;
					}
				case ALERT.MAP10_TUMBLER_3:
					{
						Map10.tumblerOn (ALERT.MAP10_TUMBLER_3);
						break;
					}
				case ALERT.MAP12_TUMBLER:
					{
						Map12.tumblerOn ();
						break;
					}
				}
			}
		}
	}
	public void onAlertUp()
	{
		if (!Game.alertIconDisabled) {
			if (!Game.touchEventsToFreeze.Contains (TOUCH_EVENT.ICON_ALERT_UP)) {
				Game.currentTouchEvent = TOUCH_EVENT.ICON_ALERT_UP;
			}
		}
	}
	public void onBackDown()
	{
		if (!Game.touchEventsToFreeze.Contains (TOUCH_EVENT.ICON_BACK_DOWN)) {
			Game.currentTouchEvent = TOUCH_EVENT.ICON_BACK_DOWN;
			// The object named "game" is looked up on every press to show the dialog.
			GameObject.Find ("game").GetComponent<Game> ().showDialog (GUI.DIALOG_BACK);
		}
	}
	public void onBackUp()
	{
		if (!Game.touchEventsToFreeze.Contains (TOUCH_EVENT.ICON_BACK_UP)) {
			Game.currentTouchEvent = TOUCH_EVENT.ICON_BACK_UP;
		}
	}
	public void onReloadDown()
	{
		if (!Game.touchEventsToFreeze.Contains (TOUCH_EVENT.ICON_RELOAD_DOWN)) {
			Game.currentTouchEvent = TOUCH_EVENT.ICON_RELOAD_DOWN;
			GameObject.Find ("game").GetComponent<Game> ().showDialog (GUI.DIALOG_RELOAD);
		}
	}
	public void onReloadUp()
	{
		if (!Game.touchEventsToFreeze.Contains (TOUCH_EVENT.ICON_QUIT_UP)) {
			Game.currentTouchEvent = TOUCH_EVENT.ICON_QUIT_UP;
		}
	}
	public void onPlaybackDown()
	{
		if (!Game.playbackDisabled) {
			if (!Game.touchEventsToFreeze.Contains (TOUCH_EVENT.ICON_PLAYBACK_DOWN)) {
				Game.currentTouchEvent = TOUCH_EVENT.ICON_PLAYBACK_DOWN;
			}
			// This is the only place in this file that touches changingTime, and it only sets it
			// to true.
			if (!Game.changingTime) {
				Game.changingTime = true;
			}
		}
	}
	public void onPlaybackUp()
	{
		if (!Game.playbackDisabled && !Game.touchEventsToFreeze.Contains (TOUCH_EVENT.ICON_PLAYBACK_UP)) {
			Game.currentTouchEvent = TOUCH_EVENT.ICON_PLAYBACK_UP;
		}
	}
}
