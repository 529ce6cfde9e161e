/*
 * Runs a turret as a three-state machine. SEARCHING sweeps by alternating two animations, FIRING
 * turns toward the player with a particle tracer, and FIRING_TO_SEARCHING turns it back to its
 * starting rotation. Unless Config disables it, each frame Update redraws the beam from z_start to
 * z_end and raycasts along it to set Config.playerDetected. It then chooses a state, but only
 * while time is RUNNING. On a change, the old state's method is called once with its exit flag set
 * before the new one runs, and enter flags make each state's setup happen once per entry.
 */
using UnityEngine;

public class Script26849992 : BaseAnimation
{
	private enum STATE { SEARCHING, FIRING, FIRING_TO_SEARCHING };



	private Vector3 originalRotation;
	private ParticleSystem tracer;
	private LineRenderer lineRenderer;
	private Transform start;
	private Transform end;
	private Transform player;
	
	
	/// <summary>
	/// Both fields start as SEARCHING, the enum default, so the first running frame makes no exit
	/// call.
	/// </summary>
	private STATE state;
	private STATE prevState;

	
	/// <summary>
	/// Offset added to the yaw after LookAt; firing accepts the sum only when it lies between 0 and
	/// 70 after mod 360.
	/// </summary>
	public float manualFix = 145;
	
	
	private float firingTime;
	private bool animationFlag;

	// State SEARCHING
	private bool searchingEnter = true;
	private bool searchingRunning;
	private bool searchingExit;
	private float idleTime;
	private string currentAnimation;
	
	
	// State FIRING
	private bool firingEnter = true;
	private bool firingRunning;
	private bool firingExit;
	private float prevRotation;
	
	
	// State FIRING_TO_SEARCHING
	private bool firingToSearchingEnter = true;
	private bool firingToSearchingRunning;
	private bool firingToSearchingExit;
	
	
	/// <summary>
	/// Tracer start-speed change per second while time stops; resuming adds a tenth of this per
	/// second.
	/// </summary>
	public float tracerDelta = 1;
	private bool timeStoppingEnter = true;
	private bool timeResumingEnter;
	private bool timeResumed;

	
	void Start()
	{
		init();


		originalRotation = transform.eulerAngles;


		start = transform.Find("z_start").transform;
		end = transform.Find("z_end").transform;
		
		tracer = transform.Find("tracer").GetComponent<ParticleSystem>();
		tracer.transform.position = start.position;
		tracer.enableEmission = false;

		
		player = GameObject.FindGameObjectWithTag("Player").transform;

		
		lineRenderer = GetComponent<LineRenderer>();
		lineRenderer.enabled = true;
		lineRenderer.SetVertexCount(2);
		lineRenderer.SetWidth(0.05f,0.05f);
		lineRenderer.SetPosition(0, start.position);
		lineRenderer.SetPosition(1, end.position);
	}

	
	void Update()
	{

		// Nothing updates while the Config flag disables the turret, not even the beam.
		if (!GetComponent<Config>().turretDisabledFlag) {
			loop();
			// This runs in every time state, so the tracer slows and recovers even though the
			// state logic below runs only while time is RUNNING.
			timeFreezingTweaks();

			lineRenderer.SetPosition(0, start.position);
			lineRenderer.SetPosition(1, end.position);

			// Raycasting from start to end
			RaycastHit hit;
	        Vector3 direction = end.position - start.position;
			direction.Normalize();
			// The ray has no length limit, so it can hit beyond z_end; when it hits nothing,
			// playerDetected keeps its previous value.
			if (Physics.Raycast(start.position, direction, out hit)) {
				// A trigger collider still counts for detection but does not shorten the drawn
				// beam.
				if (!hit.collider.isTrigger) {
					lineRenderer.SetPosition(1, hit.point);
				}
				GetComponent<Config>().playerDetected = hit.collider.gameObject == player.gameObject;
			}


			// If time is not running, the turret logic ends here
			if (Game.timeState != Game.TIME.RUNNING) {
				return;
			}


			// State transition logic
			if (state == STATE.FIRING && !GameUtils.timerDone(5, ref firingTime)) {
				firing();
				return;
			}

			if (GetComponent<Config>().playerDetected) {
				GetComponent<Animation>().Stop();
				Map.get(SOUND.TURRET_MOVING).GetComponent<AudioSource>().Stop();
				state = STATE.FIRING;
			} else if (state != STATE.FIRING_TO_SEARCHING) {
				if (state == STATE.FIRING) {
					// Losing the player while firing goes through FIRING_TO_SEARCHING; once there,
					// only detection or firingToSearching itself changes the state.
					state = STATE.FIRING_TO_SEARCHING;
				} else {
					state = STATE.SEARCHING;
				}
			}


			// If there is a state transition, call to exit and entrance
			if (state != prevState) {

				// Calling the old state with its exit flag resets its enter flag, so a later entry
				// redoes its setup.
				switch (prevState) {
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

				// prevState changes only here, so each exit call happens once per transition.
				prevState = state;
			}


			// Run the current state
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
	}



	private void searching()
	{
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

		// A new sweep starts only after the last one has stopped and the idle timer reports done.
		if (searchingRunning && !GetComponent<Animation>().isPlaying && GameUtils.timerDone(2, ref idleTime)) {
			GetComponent<Animation>().Play(currentAnimation);
			Map.get(SOUND.TURRET_MOVING).GetComponent<AudioSource>().Play();
			
			animationFlag = !animationFlag;
			
			currentAnimation = animationFlag ? "moving_left_to_right": "moving_right_to_left";
			
			idleTime = 0;
		}
	}

	private void firing()
	{
		if (firingEnter) {
			Map.get(SOUND.TURRET_FIRING).GetComponent<AudioSource>().loop = true;
			Map.get(SOUND.TURRET_FIRING).GetComponent<AudioSource>().Play();
			
			tracer.enableEmission = true;
			// While firing, the beam is hidden and the tracer particles show instead; searching
			// turns the beam back on.
			lineRenderer.enabled = false;
			
			firingEnter = false;
			firingRunning = true;			
		}
		
		if (firingExit) {
			Map.get(SOUND.TURRET_FIRING).GetComponent<AudioSource>().Stop();

			firingEnter = true;
			firingRunning = false;
			firingExit = false;
			return;
		}
		
		if (firingRunning) {
			// Aiming at the player at the turret's own height keeps the turn to yaw only.
			transform.LookAt(new Vector3(player.position.x, transform.position.y, player.position.z));
			
			float rotation = transform.eulerAngles.y + manualFix;
			// Example: a LookAt yaw of 240 plus 145 gives 385, which is 25 after mod 360, so it is
			// accepted. A yaw of 300 gives 445, or 85, above 70, so prevRotation is reused; that
			// value stays 0 until some yaw is accepted.
			if (rotation % 360 < 0 || rotation % 360 > 70) {
				rotation = prevRotation;
			} else {
				prevRotation = rotation;
			}
			
			transform.eulerAngles = new Vector3(transform.eulerAngles.x, rotation, transform.eulerAngles.z);
			
			tracer.transform.position = start.position;
		}
	}

	private void firingToSearching()
	{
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
			// Once the yaw is within 0.1 degrees of the start, the return is over and the next call
			// runs the exit branch.
			if (Mathf.Abs(transform.eulerAngles.y - originalRotation.y) < 0.1f) {
				state = STATE.SEARCHING;
				firingToSearchingExit = true;
			} else {
				// Vector3.Slerp with t = 3 × deltaTime moves the Euler angles part of the way
				// toward originalRotation each frame, and the 0.1-degree check above ends the
				// return.
				transform.eulerAngles = Vector3.Slerp(transform.eulerAngles, originalRotation, Time.deltaTime * 3);				
			}
		}
	}



	private void timeFreezingTweaks()
	{
		// STOPPING lowers the tracer start speed by tracerDelta per second while it is above 0.1,
		// STILL pins it at 0.1, and RESUMING raises it ten times more slowly while it is below
		// 100. The first RUNNING frame after a resume sets it to 100. The enter flags allow that
		// reset once per stop-and-resume cycle, and only if STOPPING came first.
		switch (Game.timeState) {
			case Game.TIME.RUNNING:
				if (timeResumed) {
					tracer.startSpeed = 100;
					timeResumed = false;
				}
				break;
			case Game.TIME.STOPPING:
				if (tracer.startSpeed > 0.1) {
					tracer.startSpeed = tracer.startSpeed - tracerDelta * Time.deltaTime;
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
				if (tracer.startSpeed < 100) {
					tracer.startSpeed = tracer.startSpeed + tracerDelta * Time.deltaTime / 10;
				}

				if (timeResumingEnter) {
					timeStoppingEnter = true;
					timeResumingEnter = false;
					timeResumed = true;
				}
				break;
		}
	}
}
