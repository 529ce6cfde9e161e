/*
 * Runs a frame-driven turret state machine on top of the base animation speed handling. Each loop
 * first refreshes the tracer speed for the current time phase and raycasts to update the
 * playerVisible and playerDetected flags on the Config component. It then chooses among SEARCHING,
 * FIRING and FIRING_TO_SEARCHING. On a change of state, the previous state's handler runs once
 * with its exit flag set, and then the new state's handler runs in the same frame. Each handler
 * uses enter, running and exit flags: the enter branch does setup once and the running branch does
 * per-frame work.
 */
using UnityEngine;

public class BaseTurretScript : BaseAnimation {
	
	protected enum STATE {
		SEARCHING,
		FIRING,
		FIRING_TO_SEARCHING
	};

	// trigger collider that the ray must ignore
	int triggerToSkipHash = "ct_trigger3_1".GetHashCode();

	/// <summary>
	/// Yaw bounds in degrees applied in firing; a yaw outside them reverts to the last in-range
	/// yaw.
	/// </summary>
	public float lowerRotationLimit;
	public float upperRotationLimit;
	/// <summary>
	/// Tracer start-speed change per second while time is STOPPING; RESUMING uses a tenth of it.
	/// </summary>
	public float tracerDelta = 1.0f; 

	/// <summary>
	/// prevState trails state by one transition, so loop can spot a change and run the old
	/// handler's exit branch.
	/// </summary>
	protected STATE state = STATE.SEARCHING;
	protected STATE prevState = STATE.SEARCHING;

	protected string firstAnimation;
	protected string secondAnimation;

	protected Vector3 originalRotation;

	protected AudioSource sndMoving;
	protected AudioSource sndFiring;
	protected LineRenderer lineRenderer;
	protected ParticleSystem tracer;
	protected Transform start;
	protected Transform end;

	protected Transform player;

	/// <summary>
	/// The two entry flags alternate, so each STOPPING and RESUMING entry branch runs once per
	/// cycle; timeResumed makes RUNNING restore the tracer speed only once.
	/// </summary>
	bool timeStoppingEnter = true;
	bool timeResumingEnter = false;
	bool timeResumed = false;

	/// <summary>
	/// These start true so the first call of each handler runs its setup branch.
	/// </summary>
	protected bool searchingEnter = true;
	protected bool firingEnter = true;
	protected bool firingToSearchingEnter = true;

	/// <summary>
	/// Chooses which sweep clip plays next; searching flips it after each play.
	/// </summary>
	protected bool animationFlag;
	protected bool searchingRunning;
	protected bool searchingExit;
	/// <summary>
	/// Set when firing starts; while it is set, the detection branch in loop leaves FIRING instead
	/// of re-entering it.
	/// </summary>
	protected bool readyToExitFiring;
	/// <summary>
	/// Accumulator passed by reference to GameUtils.timerDone for the 2 second idle between sweeps.
	/// </summary>
	protected float idleTime;
	protected string currentAnimation;

	protected bool firingRunning;
	protected bool firingExit;
	/// <summary>
	/// Accumulator for GameUtils.timerDone that holds the turret in FIRING for its 3 second burst.
	/// </summary>
	protected float firingTime;
	/// <summary>
	/// Last yaw that fell inside the rotation limits.
	/// </summary>
	protected float prevRotation;

	protected bool firingToSearchingRunning;
	protected bool firingToSearchingExit;
	
	void Start () {
		init();
	}
	
	void Update () {
		loop();
	}
	
	// !OVERRIDABLE! use base.init() if you need to call it in child
	public override void init () {
		// Fetches the Animation component that the sweep clips play on.
		base.init();
		
		firstAnimation = "moving_right_to_left";
		secondAnimation = "moving_left_to_right";
		originalRotation = transform.eulerAngles;
		// Each named child must exist: transform.Find returns null otherwise, and the chained
		// access throws.
		sndMoving = transform.Find("turret_moving").gameObject.GetComponent<AudioSource>();
		sndFiring = transform.Find("turret_firing").gameObject.GetComponent<AudioSource>();
		start = transform.Find("line_start").transform;
		end = transform.Find("line_end").transform;
		tracer = transform.Find("tracer_prefab").GetComponent<ParticleSystem>();
		// The tracer sits at line_start and aims at line_end, with emission off until firing
		// begins.
		tracer.transform.position = start.position;
		tracer.transform.LookAt(end);
		tracer.enableEmission = false;
		lineRenderer = transform.Find("line_renderer_prefab").GetComponent<LineRenderer> ();
		lineRenderer.enabled = true;
		// Sets up a two-point beam; updateRay moves both points every frame.
		lineRenderer.SetVertexCount (2);
		lineRenderer.SetWidth (0.05f, 0.05f);
		lineRenderer.SetPosition (0, start.position);
		lineRenderer.SetPosition (1, end.position);
		
		// Needs a GameObject tagged "Player" when init runs.
		player = GameObject.FindGameObjectWithTag("Player").transform;
	}

	public override void loop () {

		// A disabled turret skips everything, including the base animation speed handling.
		if (GetComponent<Config>().turretDisabledFlag) { // turret is disabled
			return;
		}

		base.loop();

		// These run even while time is STILL, so the tracer and beam stay current while the state
		// machine is frozen.
		timeFreezingTweaks();
		updateRay();

		if (Game.timeState == Game.TIME.STILL) {
			return;
		}

		// While resuming without detection, FIRING becomes FIRING_TO_SEARCHING and SEARCHING stays
		// SEARCHING; a turret already returning is left alone.
		if (Game.timeState == Game.TIME.RESUMING && !GetComponent<Config>().playerDetected && state != STATE.FIRING_TO_SEARCHING) {
			state = state == STATE.FIRING ? STATE.FIRING_TO_SEARCHING : STATE.SEARCHING;
		} 
        
		// Until the 3 second timer reports done, firing runs directly and the detection and
		// transition code below is skipped.
		if (state == STATE.FIRING && !GameUtils.timerDone(3, ref firingTime)) {
			firing();
			return;
		}

		// checking if player is near enough 
		if (!readyToExitFiring && GetComponent<Config>().playerDetected && GetComponent<Config>().playerVisible) {
			// Stops the sweep clip and its sound before firing.
			GetComponent<Animation>().Stop();
			sndMoving.Stop();
			state = STATE.FIRING;
			readyToExitFiring = true;
		} else if (readyToExitFiring && state != STATE.FIRING_TO_SEARCHING) {
			// This branch does not recheck detection, so once the burst timer lets control reach
			// it, FIRING turns into FIRING_TO_SEARCHING. On the next frame it can enter FIRING
			// again if the player is still detected and visible.
			state = state == STATE.FIRING ? STATE.FIRING_TO_SEARCHING : STATE.SEARCHING;
			readyToExitFiring = false;
		}

		// check for state transition
		if (state != prevState) {
			// Runs the old handler with its exit flag set, so it resets its flags; for FIRING this
			// also stops the firing sound.
			switch (prevState) {
				case STATE.SEARCHING:
					searchingExit = true;
					searching();  // update current state with updated flags
					break;
				case STATE.FIRING:
					firingExit = true;
					firing(); // update current state with updated flags
					break;
				case STATE.FIRING_TO_SEARCHING:
					firingToSearchingExit = true;
					firingToSearching(); // update current state with updated flags
					break;
			}
			// Updated after the exit call so the transition is handled only once.
			prevState = state;
		}

		// The new state's handler runs in the same frame, doing its enter setup.
		switch (state) {
			case STATE.SEARCHING:
				searching();
				break;
			case STATE.FIRING:
				firing();
				break;
			case STATE.FIRING_TO_SEARCHING:
				firingToSearching();
				break;
		}
	}

	// hacky part of a code, that adjusts firing from/to timestop/resume/start/stop
	protected void timeFreezingTweaks () {
		// Eases the tracer speed with time: e.g. tracerDelta 1 over 0.5 s of RESUMING raises 0.1
		// to 0.15, and the first RUNNING frame after a resume snaps it to 100.
		switch (Game.timeState) {
			case Game.TIME.RUNNING:
				if (timeResumed) {
					tracer.startSpeed = 100f;
					timeResumed = false;
				}
				break;
			case Game.TIME.STOPPING:
				if (tracer.startSpeed > 0.1f) {
					tracer.startSpeed -= tracerDelta * Time.deltaTime;
				}
				if (timeStoppingEnter) {
					timeStoppingEnter = false;
					timeResumingEnter = true;
				}
				break;
			case Game.TIME.STILL:
				tracer.startSpeed = 0.1f;
				break;
			case Game.TIME.RESUMING:
				if (tracer.startSpeed < 100f) {
					tracer.startSpeed += tracerDelta * Time.deltaTime / 10;
				}
				if (timeResumingEnter) {
					timeStoppingEnter = true;
					timeResumingEnter = false;
					timeResumed = true;
				}
				break;
		}
	}

	protected void updateRay () {

		// Resets the beam to full length; the second raycast may shorten it.
		lineRenderer.SetPosition (0, start.position);
		lineRenderer.SetPosition (1, end.position);

		RaycastHit info;

		// playerVisible is true only when the first hit toward the player is the player's object;
		// if nothing is hit, the flag keeps its old value.
		if (Physics.Raycast(start.position, (player.position - start.position).normalized, out info)) { 
			GetComponent<Config>().playerVisible = info.collider.gameObject == player.gameObject;
		}

		// If the first hit along the barrel is a trigger or the skipped collider, nothing past it
		// is tested this frame. The beam then stays full length and playerDetected keeps its old
		// value.
		if (Physics.Raycast(start.position, (end.position - start.position).normalized, out info) && info.collider.isTrigger == false && info.collider.name.GetHashCode() != triggerToSkipHash) {
			lineRenderer.SetPosition(1, info.point);
			GetComponent<Config>().playerDetected = info.collider.gameObject == player.gameObject;
		}
	}

	// !OVERRIDABLE! use base.init() if you need to call it in child
	protected virtual void searching () {

		// On entry, the sweep starts with firstAnimation, the tracer is hidden and the beam is
		// shown.
		if (searchingEnter) {
			currentAnimation = firstAnimation;
			tracer.enableEmission = false;
			lineRenderer.enabled = true;

			searchingEnter = false;
			searchingRunning = true;
		}

		if (searchingExit) {
			// reset flags
			searchingEnter = true;
			searchingRunning = false;
			searchingExit = false;
			// reset animation
			animationFlag = false;
			return;
		}

		// Plays the next sweep once the clip has stopped and 2 s of idle have passed, then
		// alternates the clips: first, then second, then first again.
		if (searchingRunning && !GetComponent<Animation>().isPlaying && GameUtils.timerDone(2f, ref idleTime)) { // turret must be in idle state 2 seconds
			GetComponent<Animation>().Play(currentAnimation);
			sndMoving.Play();
			animationFlag = !animationFlag;
			currentAnimation = (animationFlag) ? secondAnimation : firstAnimation;
			idleTime = 0;
		}
	}
	
	// !OVERRIDABLE! use base.init() if you need to call it in child
	protected virtual void firing () {

		// Saves the current yaw as the fallback for the limit check, loops the firing sound and
		// swaps the beam for the tracer.
		if (firingEnter) {
			prevRotation = transform.eulerAngles.y;
			sndFiring.loop = true;
			sndFiring.Play();
			tracer.enableEmission = true;
			lineRenderer.enabled = false;

			firingEnter = false;
			firingRunning = true;
		}

		if (firingExit) {
			sndFiring.Stop();
			firingEnter = true;
			firingRunning = false;
			firingExit = false;
			return;
		}

		if (firingRunning) {
			// The target is at the turret's own height, so LookAt changes only the yaw.
			Vector3 target = new Vector3(player.position.x, transform.position.y, player.position.z);
			
			// Determine which direction to rotate towards
			transform.LookAt(target);

			// With limits 90..270, a LookAt yaw of 300 is replaced by prevRotation; a yaw of 200
			// is kept and saved as the new prevRotation. Values of 360 or more are compared modulo
			// 360.
			float angle = transform.eulerAngles.y;

			// bad onion calculations begin

			if (angle < 360f) {
				
				if((angle < lowerRotationLimit) || (angle > upperRotationLimit)){
					angle = prevRotation;
				} else {
					prevRotation = angle;
				}
			} else {
				
				if((angle % 360 < lowerRotationLimit) || (angle % 360 > upperRotationLimit)){
					angle = prevRotation;
				} else {
					prevRotation = angle;
				}
			}

			// bad onion calculations end

			transform.eulerAngles = new Vector3(transform.eulerAngles.x, angle, transform.eulerAngles.z);

			// update tracer position to turret
			tracer.transform.position = start.position;			
		}
	}

	// !OVERRIDABLE! use base.init() if you need to call it in child
	protected virtual void firingToSearching () {

		// Pauses the return while time is changing.
		if (Game.changingTime) {
			return;
		}

		// Both the tracer and the beam stay hidden for the whole return.
		if (firingToSearchingEnter) { // turret just finished firing
			tracer.enableEmission = false;
			lineRenderer.enabled = false;

			firingToSearchingEnter = false;
			firingToSearchingRunning = true;
		}

		if (firingToSearchingExit) {
			// reset flags
			firingToSearchingEnter = true;
			firingToSearchingRunning = false;
			firingToSearchingExit = false;
			return;
		}

		if (firingToSearchingRunning) { 
			// Counts as reached when yaw is within 1 degree of the original, from either side.
			if (Mathf.Abs(transform.eulerAngles.y - originalRotation.y) < 1) { // if idle position is reached
				// Next frame's transition check sees SEARCHING and calls this handler again, which
				// takes the exit branch.
				state = STATE.SEARCHING;
				firingToSearchingExit = true; // update current state with new values
			} else { // else perform idle
				// Each frame interpolates the Euler vector toward originalRotation by
				// Time.deltaTime * 3, about 0.05 at 60 fps.
				transform.eulerAngles = Vector3.Slerp(transform.eulerAngles, originalRotation, Time.deltaTime * 3.0f);
			}
		}
	}
	
}
