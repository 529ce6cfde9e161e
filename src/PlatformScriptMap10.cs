/*
 * Runs one platform's clock animation as a cycle of states and scales its clip speed while time
 * stops or resumes. ROTATING plays the rotation clip once on entry. changeDirection picks clip
 * names for the new direction and switches to STOPPING, which plays the stop clip and sound. When
 * that clip ends, STARTING plays the start clip and sounds, and when that ends the platform is
 * ROTATING again. The enter flags make each clip start only once per state entry.
 */
using UnityEngine;

public class PlatformScriptMap10 : BaseAnimation {

	public enum CLOCK_STATE { ROTATING, STOPPING, STARTING };

	public CLOCK_STATE clockState;

	private const string rotatingForward = "rotating_forward";
	private const string rotatingBackward = "rotating_backward";
	private const string stoppingBackward = "stopping_backward";
	private const string startingForward = "starting_forward";
	private const string stoppingForward = "stopping_forward";
	private const string startingBackward = "starting_backward";

	public bool direction;
	public float currentSpeed;
	public float targetSpeedValue;

	public GameObject placeholder;

	/// <summary>
	/// Set while a time change is animating, so that clip speeds are restored once, on the first
	/// RUNNING frame afterwards.
	/// </summary>
	bool timeChangeStartedValue;

	private string currentRotatingAnimation;
	private string currentStartingAnimation;
	private string currentStoppingAnimation;

    private bool rotateEnter = false;
    private bool startEnter = false;
    private bool stopEnter = false;

    public override void init()
	{
		base.init ();

		currentSpeed = targetSpeedValue;
	
		transform.parent = placeholder.transform;

		currentRotatingAnimation = rotatingForward;
	}

	public override void loop()
	{
        
        // dont play if time shift
        if (Game.timeState == Game.TIME.STILL)
            return;


		if (Game.timeState == Game.TIME.STOPPING) {
			// Ramps speed to zero over about swapTimeLimit seconds: with targetSpeedValue 1 and
			// swapTimeLimit 2, each 0.02 s frame removes 0.01. The else branch snaps it to 0 once
			// it reaches or passes zero.
			if (currentSpeed > 0) {
				currentSpeed -= (Time.deltaTime / Game.swapTimeLimit) * targetSpeedValue;

			} else {
				currentSpeed = 0;
			}

		} else if (Game.timeState == Game.TIME.RESUMING) {
			if (currentSpeed < targetSpeedValue) {
				currentSpeed += (Time.deltaTime / Game.swapTimeLimit) * targetSpeedValue;

			} else {
				currentSpeed = targetSpeedValue;
			}
		}

		if (Game.changingTime && anim.isPlaying) {

			if (!timeChangeStartedValue)
				timeChangeStartedValue = true;

			foreach (AnimationState state in anim) {

				if (state.enabled) {
					state.speed = currentSpeed;
				}

			}

		} else if (timeChangeStartedValue && Game.timeState == Game.TIME.RUNNING) {
				
			timeChangeStartedValue = false;

			foreach (AnimationState state in anim) {
				state.speed = targetSpeedValue;
			}
		}

        switch (clockState) {

		case CLOCK_STATE.ROTATING:
			rotatePlatform ();
			break;

		case CLOCK_STATE.STOPPING:
			stopPlatform ();
			break;

		case CLOCK_STATE.STARTING:
			startPlatform ();
			break;

		}
	}

	public void changeDirection(){
		placeholder.transform.eulerAngles = new Vector3 (0, transform.eulerAngles.y, 0);

		// direction already names the new direction: true gives backward rotation, so the forward
		// rotation is stopped and the backward start clip follows.
		currentRotatingAnimation = direction ? rotatingBackward : rotatingForward;
		currentStoppingAnimation = direction ? stoppingForward : stoppingBackward;
		currentStartingAnimation = direction ? startingBackward : startingForward;

		clockState = CLOCK_STATE.STOPPING;

        // Clearing the enter flags lets the stop clip play on the next loop and lets the rotation
        // clip replay when ROTATING returns.
        rotateEnter = false;
        startEnter = stopEnter = false;

    }

	private void rotatePlatform(){

        if (!rotateEnter)
        {
            anim[currentRotatingAnimation].speed = targetSpeedValue;
            anim.Play(currentRotatingAnimation);
            rotateEnter = true;
        }

    }

	private void startPlatform(){

        if (!startEnter)
        {
            GameUtils.play(SOUND.CLOCK_START);
            GameUtils.snd(SOUND.CLOCK_LOOP).loop = true;
            // The loop sound is delayed by the start sound's length so it begins as that sound
            // ends.
            GameUtils.playDelayed(SOUND.CLOCK_LOOP, GameUtils.snd(SOUND.CLOCK_START).clip.length);

            anim[currentStartingAnimation].speed = targetSpeedValue;
            anim.Play(currentStartingAnimation);
            startEnter = true;
        }


		if (!anim.isPlaying) {
			clockState = CLOCK_STATE.ROTATING;
            startEnter = false;
		}

	}

	private void stopPlatform(){

        if (!stopEnter)
        {
            GameUtils.stop(SOUND.CLOCK_LOOP);
            GameUtils.play(SOUND.CLOCK_STOP);

            anim[currentStoppingAnimation].speed = targetSpeedValue;
            anim.Play(currentStoppingAnimation);
            stopEnter = true;
        }

		if (!anim.isPlaying) {
			clockState = CLOCK_STATE.STARTING;
            stopEnter = false;
        }

	}

}
