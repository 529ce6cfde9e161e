/*
 * Plays a one-time scripted ending once a collider enters. Controls are hidden, an alert plays,
 * the doors close, the ambient sound fades, the press machinery animates with starting and looping
 * sounds, the screen fades to black, a toast appears, and finally the map is marked finished and
 * the menu loads. Update walks a chain of boolean flags, each stage guarded by the previous flag
 * and its own, so the stages run in order and each runs once. Because the checks run in sequence,
 * several stages can advance in one frame. Every timed wait passes the same timer field to
 * timerDone.
 */
using UnityEngine;
using System.Collections.Generic;
using static GameUtils;

public class Trigger510202942 : BaseTrigger
{
	private bool entered = false;
	private bool initialTimerFinished = false;
	private bool alertFinished = false;
	private bool doorsClosing = false;
	private bool ambientFaded = false;
	private bool afterDoorsClosed = false;
	private bool startSoundPlaying = false;
	private bool movingSoundPlaying = false;
	private bool pressAnimationEventFired = false;
	private bool fadedCompletely = false;
	private bool pressStopped = false;
	private bool toastDisplayed = false;

	public float initialHoldTime;
	public float suspenseTime;
	public float fadeAmbientTime;
	public float pressTime;
	public float fadeTime;
	public float beforeToastTime;
	public float toastDisplayedTime;
	public float afterToastTime;

	private float timer = 0;

	/// <summary>
	/// Both presses, four beams and four circles all start their "animation" clip in the same
	/// frame.
	/// </summary>
	private ENTITY[] entitiesToAnimate = new ENTITY[]{ENTITY.PRESS_L, ENTITY.PRESS_R, ENTITY.ROTATING_BEAM_1, ENTITY.ROTATING_BEAM_2, ENTITY.ROTATING_BEAM_3, ENTITY.ROTATING_BEAM_4, ENTITY.ROTATING_CIRCLE_1, ENTITY.ROTATING_CIRCLE_2, ENTITY.ROTATING_CIRCLE_3, ENTITY.ROTATING_CIRCLE_4};

	/// <summary>
	/// Any collider starts the sequence; a repeated entry only sets the same flag again.
	/// </summary>
	private void OnTriggerEnter(Collider other)
	{
		disableControls();
		entered = true;
	}

	void Update()
	{
		if (entered && !initialTimerFinished && timerDone(initialHoldTime, ref timer))
		{
			play(SOUND.ALERT);
			initialTimerFinished = true;
		}

		if (initialTimerFinished && !alertFinished)
		{
			// The doors wait until the alert has stopped playing, not for a fixed time.
			if (!Map.get(SOUND.ALERT).GetComponent<AudioSource>().isPlaying)
			{
				alertFinished = true;
			}
		}

		if (alertFinished && !doorsClosing)
		{
			animate(ENTITY.DOOR_L_0, "closing");
			animate(ENTITY.DOOR_R_0, "closing");
			play(SOUND.SLIDING_DOOR_CLOSING);
			doorsClosing = true;
		}

		if (doorsClosing && !afterDoorsClosed)
		{
			if (!ambientFaded)
			{
				// Called each frame until it returns true; the suspense timer below counts down in
				// parallel rather than after the fade.
				ambientFaded = fadeOutAndStopSound(snd(SOUND.MAP13_AMBIENT), fadeAmbientTime);
			}

			if (timerDone(suspenseTime, ref timer))
			{
				afterDoorsClosed = true;
			}
		}

		if (afterDoorsClosed && !startSoundPlaying)
		{
			foreach (ENTITY entity in entitiesToAnimate)
			{
				animate(entity, "animation");
			}
			play(SOUND.PRESS_STARTING);
			startSoundPlaying = true;
		}

		if (startSoundPlaying && !movingSoundPlaying)
		{
			if (!snd(SOUND.PRESS_STARTING).isPlaying)
			{
				// Looping is set before playing so the moving sound repeats until it is stopped
				// once the fade completes.
				snd(SOUND.PRESS_MOVING).loop = true;
				play(SOUND.PRESS_MOVING);
				movingSoundPlaying = true;
			}
		}

		if (movingSoundPlaying && !pressAnimationEventFired)
		{
			// normalizedTime is the fraction of the clip played, so a pressTime of 0.8 triggers
			// the fade 80% through the left press clip.
			if (Map.get(ENTITY.PRESS_L).GetComponent<Animation>()["animation"].normalizedTime > pressTime)
			{
				pressAnimationEventFired = true;
			}
		}

		if (pressAnimationEventFired && !fadedCompletely)
		{
			// Runs every frame until screenFader reports the black screen fully opaque.
			fadeToBlack();
		}

		if (fadedCompletely && !pressStopped)
		{
			play(SOUND.PRESS_STOPPING);
			stop(SOUND.PRESS_MOVING);
			pressStopped = true;
		}

		if (pressStopped && !toastDisplayed && timerDone(beforeToastTime, ref timer))
		{
			toast(GUI.TOAST_TO_BE_CONTINUED, toastDisplayedTime, TOUCH_EVENT.NONE, true);
			toastDisplayed = true;
		}

		// This block has no flag of its own and runs on every frame where the timer check passes.
		if (toastDisplayed && timerDone(beforeToastTime + afterToastTime, ref timer))
		{
			List<KeyValuePair<int, MAP_STATUS>> mapStatusArray = new List<KeyValuePair<int, MAP_STATUS>>();
			// The entry for index currentMapID minus one is marked FINISHED.
			mapStatusArray.Add(new KeyValuePair<int, MAP_STATUS>(Config.currentMapID-1, MAP_STATUS.FINISHED));
			updateMapStatusArray(mapStatusArray);
			Application.LoadLevel("menu");
		}
	}

	private void disableControls()
	{
		Map.get(GUI.ICON_BACK).SetActive(false);
		Map.get(GUI.ICON_QUIT).SetActive(false);
	}

	private void fadeToBlack()
	{
		if (screenFader(GUI.BLACK_SCREEN, fadeTime, 0.0f, 1.0f))
		{
			fadedCompletely = true;
		}
	}
}
