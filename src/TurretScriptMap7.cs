/*
 * Drives a turret through three states each frame. SEARCHING sweeps between two animations with a
 * pause between sweeps. FIRING aims at the player within yaw limits while emitting tracer
 * particles. FIRING_TO_SEARCHING turns the turret back to its starting rotation. loop redraws the
 * laser from line_start toward line_end, raycasts along it to set Config.playerDetected, then
 * picks the state; the tracer speed follows the global time-stop phases.
 */
using UnityEngine;

public class TurretScriptMap7 : BaseAnimation {
	protected enum STATE {
		SEARCHING,
		FIRING,
		FIRING_TO_SEARCHING
	}

	public bool debug;

	public float tracerDelta = 1.0f;
	public float pauseTime;
	public float lowerRotationLimit;
	public float upperRotationLimit;

	protected STATE state;
	protected STATE prevState;

	protected Vector3 originalRotation;

	protected AudioSource sndMoving;
	protected AudioSource sndFiring;
	protected LineRenderer lineRenderer;
	protected ParticleSystem tracer;

	protected Transform start;
	protected Transform end;
	protected Transform player;

	protected float firingTime;

	private bool timeStoppingEnter = true; //Set it true to the game starts running as normal
	/// <summary>
	/// The enter flags alternate, so each stopping and resuming phase does its one-time work once
	/// per cycle; timeResumed hands over to RUNNING, which resets the tracer speed once.
	/// </summary>
	private bool timeResumingEnter;
	private bool timeResumed;

	protected bool animationFlag;
	protected bool searchingRunning;
	protected bool searchingEnter = true;
	protected bool searchingExit;
	protected float idleTime;
	protected string currentAnimation;

	protected bool firingRunning;
	protected bool firingEnter = true;
	protected bool firingExit;
	protected float prevRotation;

	protected bool firingToSearchingRunning;
	protected bool firingToSearchingEnter = true;
	protected bool firingToSearchingExit;

	// Use this for initialization
	void Start () {
		init ();
	}
	
	// Update is called once per frame
	void Update () {
		loop ();
	}

	/// <summary>
	/// Needs children named turret_moving, turret_firing, line_start, line_end, tracer_prefab and
	/// line_renderer_prefab, plus an object tagged Player. If any is missing, the lookup returns
	/// null and the next use throws.
	/// </summary>
	override public void init() {
		base.init ();

		originalRotation = transform.eulerAngles;

		sndMoving = transform.Find("turret_moving").gameObject.GetComponent<AudioSource>();
		sndFiring = transform.Find("turret_firing").gameObject.GetComponent<AudioSource>();
		
		start = transform.Find ("line_start").transform;
		end = transform.Find ("line_end").transform;

		tracer = transform.Find ("tracer_prefab").GetComponent<ParticleSystem> ();
		tracer.transform.position = start.position;
		tracer.transform.LookAt (end);
		tracer.enableEmission = false;

		lineRenderer = transform.Find ("line_renderer_prefab").GetComponent<LineRenderer> ();
		lineRenderer.enabled = true;
		lineRenderer.SetVertexCount (2);
		lineRenderer.SetWidth (0.05f, 0.05f);
		lineRenderer.SetPosition (0, start.position);
		lineRenderer.SetPosition (1, end.position);

		player = GameObject.FindGameObjectWithTag ("Player").transform;
	}

	override public void loop() {
		base.loop ();

		timeFreezingTweaks ();

		lineRenderer.SetPosition (0, start.position);
		lineRenderer.SetPosition (1, end.position);

		RaycastHit hit;
		// The laser ends at whatever the ray hits. If nothing is hit, the line keeps end.position
		// and playerDetected keeps its last value.
		if (Physics.Raycast (start.position, (end.position - start.position).normalized, out hit)) {
			lineRenderer.SetPosition (1, hit.point);
			if (hit.collider.gameObject.Equals (player.gameObject)) {
				GetComponent<Config>().playerDetected = true;
			} else {
				GetComponent<Config>().playerDetected = false;
			}
		}

		// With time still, a firing turret is marked to return, but no handler runs, so the firing
		// exit happens after time resumes.
		if (Game.timeState == Game.TIME.STILL) {
			if (state == STATE.FIRING) {
				state = STATE.FIRING_TO_SEARCHING;
			}
			return;
		}

		// Once firing, detection is skipped and the turret keeps firing until
		// GameUtils.timerDone(5, ref firingTime) reports true.
		if (state == STATE.FIRING && !GameUtils.timerDone(5, ref firingTime)) {
			firing();
			return;
		}

		if (GetComponent<Config>().playerDetected) {
			GetComponent<Animation> ().Stop ();
			sndMoving.Stop();
			state = STATE.FIRING;
		} else if (state != STATE.FIRING_TO_SEARCHING) {
			state =  state == STATE.FIRING ? STATE.FIRING_TO_SEARCHING : STATE.SEARCHING;
		}

		// The old state's handler runs with its exit flag, which resets its entry flag, and then
		// the new state's handler runs its entry block in the same frame. If the old handler never
		// ran, its entry and exit both happen in this one call.
		if (state != prevState) {
			switch(prevState) {
				case STATE.SEARCHING:
					searchingExit = true;
					searching();
					break;
				case STATE.FIRING:
					firingExit = true;
					firing();
					break;
				case STATE.FIRING_TO_SEARCHING:
					firingToSearchingExit = true;
					firingToSearching();
					break;
			}

			prevState = state;
		}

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

	private void timeFreezingTweaks() {
		switch (Game.timeState) {
			case Game.TIME.RUNNING:
				if (timeResumed) {
					tracer.startSpeed = 100f;
					timeResumed = false;
				}
				break;
			case Game.TIME.STOPPING:
				// Speed falls by tracerDelta per second while stopping and rises at a tenth of
				// that rate while resuming: with tracerDelta 1 it drops 1 per second, then gains
				// 0.1 per second.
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
					tracer.startSpeed += tracerDelta * Time.deltaTime / 10f;
				} 
				
				if (timeResumingEnter) {
					timeStoppingEnter = true;
					timeResumingEnter = false;
					timeResumed = true;
				}
				break;
		}
	}

	protected virtual void searching() {
		if (searchingEnter) {
			currentAnimation = "moving_right_to_left";
			tracer.enableEmission = false;
			lineRenderer.enabled = true;
			searchingEnter = false;
			searchingRunning = true;
		}

		if (searchingExit) {
			searchingEnter = true;
			searchingRunning = false;
			searchingExit = false;
			return;
		}

		if (searchingRunning) {
			// A sweep starts only when no clip is playing and pauseTime has elapsed. The flag then
			// alternates the clip: right_to_left, then left_to_right, then right_to_left.
			if (!GetComponent<Animation>().isPlaying && GameUtils.timerDone(pauseTime, ref idleTime)) {
				GetComponent<Animation>().Play(currentAnimation);
				sndMoving.Play();
				animationFlag = !animationFlag;
				currentAnimation = animationFlag ? "moving_left_to_right" : "moving_right_to_left";
				idleTime = 0f;
			} 
		}
	}

	protected virtual void firing() {
		if (Game.timeState == Game.TIME.STILL) {
			return;
		}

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
			// Aiming at a point level with the turret changes only yaw. A yaw outside
			// lowerRotationLimit and upperRotationLimit is replaced by the last allowed one, so
			// with limits of 90 to 270 and the player at 300, the turret holds its previous yaw.
			transform.LookAt(new Vector3(player.position.x, transform.position.y, player.position.z));

			float newRotation = transform.eulerAngles.y;

			if (newRotation < 360) {
				if (newRotation < lowerRotationLimit || newRotation > upperRotationLimit) {
					newRotation = prevRotation;
				} else {
					prevRotation = newRotation;
				}
			} else {
				if (newRotation % 360 < lowerRotationLimit || newRotation % 360 > upperRotationLimit) {
					newRotation = prevRotation;
				} else {
					prevRotation = newRotation;
				}
			}
			
			transform.eulerAngles = new Vector3(transform.eulerAngles.x, newRotation, transform.eulerAngles.z);

			tracer.transform.position = start.position;
		}
	}

	protected virtual void firingToSearching() {
		if (firingToSearchingEnter) {
			tracer.enableEmission = false;
			lineRenderer.enabled = false;
			firingToSearchingEnter = false;
			firingToSearchingRunning = true;
		}

		if (firingToSearchingExit) {
			firingToSearchingEnter = true;
			firingToSearchingRunning = false;
			firingToSearchingExit = false;
			return;
		}

		if (firingToSearchingRunning) {
			// The return ends once yaw is within 1 degree of the start.
			if (Mathf.Abs(transform.eulerAngles.y - originalRotation.y) < 1.0f) {
				state = STATE.SEARCHING;
				firingToSearchingExit = true;
			} else {
				// Slerp with t = Time.deltaTime * 3, about 0.05 at 60 frames per second, moves a
				// fraction of the remaining way each frame, so the turn slows as it nears the
				// start.
				transform.eulerAngles = Vector3.Slerp(transform.eulerAngles, originalRotation, Time.deltaTime * 3.0f);
			}
		}
	}
}
