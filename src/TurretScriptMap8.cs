/*
 * Extends the turret with two positions, original and turned, switched by turnTurret. After a 2 s
 * timer, it waits for the expected sweep clip to finish, then plays the rotate animation and keeps
 * the ray and tracer updated while turning. When the rotation ends it loads the other position's
 * sweeps, rotate animation and yaw limits, takes the new yaw as originalRotation and goes back to
 * SEARCHING. toggle records which position is active.
 */
using UnityEngine;

public class TurretScriptMap8 : BaseTurretScript {

	// TURRET SPECIFIC ANIMATION
	private const string movingRightToLeftOriginalStr = "moving_right_to_left_original";
	private const string movingRightToLeftTurnedStr = "moving_right_to_left_turned";
	private const string movingLeftToRightOriginalStr = "moving_left_to_right_original";
	private const string movingLeftToRightTurnedStr = "moving_left_to_right_turned";
	private const string gotoTurnedStr = "goto_turned";
	private const string gotoOriginalStr = "goto_original";

	public bool debug;
	public float awakeTime;
	public float lowerRotationLimitOriginal;
	public float upperRotationLimitOriginal;
	public float lowerRotationLimitTurned;
	public float upperRotationLimitTurned;

	// TURRET SPECIFIC VARIABLES
	bool tumblerTurned;
	bool turretTurning;

	// TURRET SPECIFIC
	int movingRightToLeftOriginalHash;
	int movingRightToLeftTurnedHash;
	int movingLeftToRightOriginalHash;
	int movingLeftToRightTurnedHash;
	int gotoTunedHash;
	int gotoOriginalHash;


	bool awoken;
	bool timerElapsed;
	bool turretStartedToTurn;
	bool toggle;

	int animationToWaitFor;
	float timer;
	string rotateAnimation;


	// TURRET SPECIFIC
	public void turnTurret () {
		// Only raises a flag; the turn itself starts later in loop.
		tumblerTurned = true;
	}

	public override void init() {
		base.init();

		movingRightToLeftOriginalHash = movingRightToLeftOriginalStr.GetHashCode();
		movingRightToLeftTurnedHash = movingRightToLeftTurnedStr.GetHashCode();
		movingLeftToRightOriginalHash = movingLeftToRightOriginalStr.GetHashCode();
		movingLeftToRightTurnedHash = movingLeftToRightTurnedStr.GetHashCode();
		gotoTunedHash = gotoTurnedStr.GetHashCode();
		gotoOriginalHash = gotoOriginalStr.GetHashCode();

		setTurretValues(movingRightToLeftOriginalStr, movingLeftToRightOriginalStr, gotoTurnedStr, lowerRotationLimitOriginal, upperRotationLimitOriginal);
	}

	public override void loop() {

		// TURRET SPECIFIC
		if (!awoken) {
			// Until awakeTime elapses, base.loop is skipped, so the turret neither tracks nor
			// fires.
			awoken = GameUtils.timerDone(awakeTime, ref timer);
			return;
		}

		// TURRET SPECIFIC
		if (tumblerTurned && GameUtils.timerDone(2f, ref timer)) { // returning to original rotation part
			// Shares the timer with the awake delay. In the original position it waits for the
			// right-to-left sweep; in the turned position it waits for the left-to-right one.
			animationToWaitFor = toggle ? movingLeftToRightTurnedHash : movingRightToLeftOriginalHash; 
			tumblerTurned = false; 
			timerElapsed = true;
		}
		
		// TURRET SPECIFIC
		if (timerElapsed && !GetComponent<Animation>().isPlaying && currentAnimation.GetHashCode() == animationToWaitFor) { // waiting for... part
			timerElapsed = false;
			turretStartedToTurn = true;
		}
		
		// TURRET SPECIFIC
		if (turretStartedToTurn) { // updating parameters part
			GameUtils.animate(gameObject, rotateAnimation);
			sndMoving.Play();
			turretStartedToTurn = false;
			turretTurning = true;
		} 
		
		// TURRET SPECIFIC
		if (turretTurning) { // turning process part
			// freeze
			timeFreezingTweaks();

			// necessary for tracking animation
			updateRay();
			
			// end animation
			if (!GetComponent<Animation>().isPlaying) {
				// toggle still holds the position before this turn. false means the turret has
				// just reached the turned position, so the turned values with gotoOriginal are
				// loaded.
				if (toggle) {
					setTurretValues(movingRightToLeftOriginalStr, movingLeftToRightOriginalStr, gotoTurnedStr, lowerRotationLimitOriginal, upperRotationLimitOriginal);
				} else {
					setTurretValues(movingLeftToRightTurnedStr, movingRightToLeftTurnedStr, gotoOriginalStr, lowerRotationLimitTurned, upperRotationLimitTurned);
				}
				state = STATE.SEARCHING;
				turretTurning = false;
				toggle = !toggle;
			}	
		}
		
		// The base state machine still runs every frame after the turning steps.
		base.loop();
	}


	// TURRET SPECIFIC
	private void setTurretValues(string firstAnimation_, string secondAnimation_, string rotateAnimation_, float lowerRotationLimit_, float upperRotationLimit_) {
		firstAnimation = firstAnimation_;
		secondAnimation = secondAnimation_;
		rotateAnimation = rotateAnimation_;
		lowerRotationLimit = lowerRotationLimit_;
		upperRotationLimit = upperRotationLimit_;
		// Resetting these makes the next sweep start with the new first clip.
		currentAnimation = firstAnimation;
		animationFlag = false;
		// firingToSearching returns the turret to this yaw in the new position.
		originalRotation = transform.eulerAngles;
	} 
	
	
}
