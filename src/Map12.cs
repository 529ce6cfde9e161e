/*
 * Drives two looping platforms and four barriers from a tumbler. Each time a platform's animation
 * finishes, its next move is picked from its current move and one barrier's state. When the
 * tumbler starts switching off, Update runs a staged sequence: timed waits, a barrier sound,
 * barrier animations held until no platform sits inside a TriggerX zone, then a flip of all four
 * barrier states. Every wait shares one time accumulator and returns from Update until done.
 * TriggerX reads barrierStates by index, and the static tumblerOn reaches the tumbler through a
 * reference set in Start.
 */
using UnityEngine;
using System.Collections.Generic;

public class Map12 : MonoBehaviour {
	
	// BARRIER SWITCHING PERIODS
	public float tumblerSwitchingHold;
	/// <summary>
	/// The three holds are passed in turn to GameUtils.timerDone: tumblerSwitchingHold first, then
	/// barriersSwitchingHold, then stateToggleHold once the barrier animations have started.
	/// </summary>
	public float barriersSwitchingHold;
	public float stateToggleHold;
	
	public GameObject tumbler;
	
	/// <summary>
	/// Index order is set in Start and shared with barriers and TriggerX: 0 left enter, 1 left
	/// exit, 2 right enter, 3 right exit. Start rebuilds the list, so any inspector values are
	/// replaced.
	/// </summary>
	public List<BARRIER_STATE> barrierStates;
	
	/// <summary>
	/// Static, so one pending barrier sequence is shared by every Map12 instance; it is set once
	/// per tumbler switch-off and cleared after the states flip.
	/// </summary>
	private static bool fired 									= false;
	private static TriggerTumbler tumblerTriggerScript;
	
	/// <summary>
	/// These only seed barrierStates; the list holds copies of the enum values, so later toggles
	/// change the list and not these fields.
	/// </summary>
	private BARRIER_STATE barrier1EnterState;
	private BARRIER_STATE barrier1ExitState;
	private BARRIER_STATE barrier2EnterState;
	private BARRIER_STATE barrier2ExitState;
	
	private PLATFORM_STATE_MAP12 platform1State;
	private PLATFORM_STATE_MAP12 platform2State;
	
	private AudioSource platform1Sound;
	private AudioSource platform2Sound;
	
	// Time keeping for timers
	private float time;  
	
	// Trigger X scripts for barrier checking
	private TriggerX triggerX1;
	private TriggerX triggerX2;
	private TriggerX triggerX3;
	private TriggerX triggerX4;
	private TriggerX triggerX5;
	private TriggerX triggerX6;
	private TriggerX triggerX7;
	private TriggerX triggerX8;
	
	private GameObject[] barriers;
	
	/// <summary>
	/// Stage flags for the barrier sequence in Update; each is set when its stage completes, and
	/// all are cleared together at the end.
	/// </summary>
	private bool tumblerSwitchingFlag 							= false;
	private bool barriersSwitchingFlag 							= false;
	private bool barriersSoundFlag 								= false;
	private bool barrierAnimationsFlag 							= false;
	private bool barrierStatesFlag 								= false;
	
	/// <summary>
	/// Latches the SWITCHING_OFF edge so that one switch-off fires the sequence once; it is cleared
	/// only when the tumbler reaches OFF.
	/// </summary>
	private bool entered 										= false;
	
	void Start () {
		
		// Get trigger x references
		this.getTriggerRefs();
		
		// Initialise barrier states
		barrier1EnterState 	= BARRIER_STATE.UP;
		barrier1ExitState 	= BARRIER_STATE.DOWN;
		barrier2EnterState 	= BARRIER_STATE.UP;
		barrier2ExitState 	= BARRIER_STATE.DOWN;
		
		// Initialise platform states
		platform1State = PLATFORM_STATE_MAP12.MOVE12;
		platform2State = PLATFORM_STATE_MAP12.MOVE12;
		
		// Add barrier states to list
		barrierStates = new List<BARRIER_STATE> {barrier1EnterState, barrier1ExitState, barrier2EnterState, barrier2ExitState};
		
		// Initialise barriers array
		barriers = new GameObject[] {
			Map.get(ENTITY.BARRIER_LEFT_ENTER), 
			Map.get(ENTITY.BARRIER_LEFT_EXIT), 
			Map.get(ENTITY.BARRIER_RIGHT_ENTER), 
			Map.get(ENTITY.BARRIER_RIGHT_EXIT)
		};
		
		tumblerTriggerScript = this.tumbler.GetComponent<TriggerTumbler>();
		
		// Start platform sounds
		platform1Sound = Map.get(ENTITY.PLATFORM_1).transform.Find("platform_moving").GetComponent<AudioSource>();
		platform2Sound = Map.get(ENTITY.PLATFORM_2).transform.Find("platform_moving").GetComponent<AudioSource>();
		
		platform1Sound.loop 				= true;
		platform1Sound.Play();
		
		platform2Sound.loop 				= true;
		platform2Sound.PlayDelayed(2.0f); // offset sound for effect
		
		// Start platforms
		GameUtils.animate(ENTITY.PLATFORM_1, "move12");
		// Both platforms start with move12, matching the MOVE12 states above, so the first
		// finished animation advances from MOVE12.
		GameUtils.animate(ENTITY.PLATFORM_2, "move12");
	}
	
	void Update () {
		if(Game.timeState == Game.TIME.STILL)
			return;
		// Update platform animations after animation has ended
		if(!Map.get(ENTITY.PLATFORM_1).GetComponent<Animation>().isPlaying) {
			
			// Platform 1 follows barrier 0 and platform 2 follows barrier 3; a new move is chosen
			// only after the previous animation has stopped.
			platform1State = this.updatePlatformState(platform1State, barrierStates[0]);
			this.playPlatformAnimation(ENTITY.PLATFORM_1, platform1State);
		}
		
		if(!Map.get(ENTITY.PLATFORM_2).GetComponent<Animation>().isPlaying) {
			
			platform2State = this.updatePlatformState(platform2State, barrierStates[3]);
			this.playPlatformAnimation(ENTITY.PLATFORM_2, platform2State);
		}
		
		// check if the tumbler has been switched off
		switch(tumblerTriggerScript.tumblerState) {
			
			case TUMBLER_STATE.SWITCHING_OFF:
				if(!entered) {
					fired 	= true;
					entered = true;
				}
				break;
				
			case TUMBLER_STATE.OFF:
				entered	= false;
				break;
		}
		
		if(fired) {
			// wait to be triggered
			if(!tumblerSwitchingFlag) {
				// Each wait returns from Update until its timer reports done, so no later stage
				// runs in a frame where an earlier wait is unfinished.
				tumblerSwitchingFlag = GameUtils.timerDone(tumblerSwitchingHold, ref time);
				return;
			}
			
			// wait again for miliseconds 
			if(!barriersSwitchingFlag) {
				barriersSwitchingFlag = GameUtils.timerDone(barriersSwitchingHold, ref time);
				return;
			}
			
			// sound
			if(!barriersSoundFlag) {
				// The flag is set at once so the sound does not replay while the animation stage
				// is retried over several frames.
				GameUtils.play(SOUND.MAP12_BARRIER);
				barriersSoundFlag = true;
			}
			
			// animations
			if(!barrierAnimationsFlag) {
				if(!this.playBarrierAnimations()) {
					// if function returns false, quit and play animations in subsequent frames
					return;
				}
				barrierAnimationsFlag = true;
			}
			
			// wait again for miliseconds 
			if(!barrierStatesFlag) {
				barrierStatesFlag = GameUtils.timerDone(stateToggleHold, ref time);
				return;
			}

			// toggle barrier states
			this.updateBarrierStates();
			
			// Reset flags
			tumblerSwitchingFlag							= false;
			barriersSoundFlag 								= false;
			barriersSwitchingFlag 							= false;
			barrierAnimationsFlag 							= false;
			barrierStatesFlag 								= false;

			// Reset fired
			fired 	= false;
		}
	}
	
	// return true if all animations have played
	private bool playBarrierAnimations() {

		// Barriers are held back while any platform is inside an activated TriggerX zone; Update
		// retries each frame until none is.
		if(this.isPlatformInsideTrigger()) {
			return false;
		}
		
		for(int i = 0; i < barrierStates.Count; i++) {

			// The clip is chosen from the state before toggling: an UP barrier plays moving_down
			// and a DOWN one plays moving_up. The states themselves flip only after
			// stateToggleHold.
			barriers[i].GetComponent<Animation>().Play(barrierStates[i] == BARRIER_STATE.UP ? "moving_down" : "moving_up");
		}
		return true;
	}
	
	// Returns true if platform is inside any of the trigger x triggers
	private bool isPlatformInsideTrigger() {
		
		TriggerX[] allTriggerXs = new TriggerX[] {triggerX1, triggerX2, triggerX3, triggerX4, triggerX5, triggerX6, triggerX7, triggerX8};
		
		foreach(TriggerX script in allTriggerXs) {
			if(script.activated) {
				return true;
			}
		}
		
		return false;
	}
	
	// Toggle all the barrier states
	private void updateBarrierStates() {
		
		for(int i = 0; i < barrierStates.Count; i++) {
			// Swaps UP and DOWN.
			barrierStates[i] = barrierStates[i] == BARRIER_STATE.UP ? BARRIER_STATE.DOWN : BARRIER_STATE.UP;
		}
	}
	
	// Plays the correct animation for the current state
	private void playPlatformAnimation(ENTITY platform, PLATFORM_STATE_MAP12 platformState) {

		// The clip name is the enum name in lower case; for example, MOVE34 plays move34.
		var animationName = platformState.ToString().ToLower();

		GameUtils.animate(platform, animationName);
	}
	
	// Switch to correct animation based on the barrier state and current state
	private PLATFORM_STATE_MAP12 updatePlatformState(PLATFORM_STATE_MAP12 platformState, BARRIER_STATE barrierState) {

		// With the barrier UP, MOVE12 gives MOVE21 and MOVE21 gives MOVE12, so the platform
		// shuttles between 1 and 2. With it DOWN, MOVE12, MOVE23, MOVE34, MOVE43, MOVE32 and
		// MOVE21 cycle over 1 to 4. Only MOVE12, MOVE34, MOVE43 and MOVE65 map differently by
		// barrier state.
		switch(barrierState) {
			
		case BARRIER_STATE.UP:
			switch(platformState) {
				
				case PLATFORM_STATE_MAP12.MOVE12:
					return PLATFORM_STATE_MAP12.MOVE21;
				
				case PLATFORM_STATE_MAP12.MOVE23:
					return PLATFORM_STATE_MAP12.MOVE34;
				
				case PLATFORM_STATE_MAP12.MOVE34:
					return PLATFORM_STATE_MAP12.MOVE45;
				
				case PLATFORM_STATE_MAP12.MOVE45:
					return PLATFORM_STATE_MAP12.MOVE56;
				
				case PLATFORM_STATE_MAP12.MOVE56:
					return PLATFORM_STATE_MAP12.MOVE65;
				
				case PLATFORM_STATE_MAP12.MOVE21:
					return PLATFORM_STATE_MAP12.MOVE12;
				
				case PLATFORM_STATE_MAP12.MOVE32:
					return PLATFORM_STATE_MAP12.MOVE21;
				
				case PLATFORM_STATE_MAP12.MOVE43:
					return PLATFORM_STATE_MAP12.MOVE34;
				
				case PLATFORM_STATE_MAP12.MOVE54:
					return PLATFORM_STATE_MAP12.MOVE43;
				
				case PLATFORM_STATE_MAP12.MOVE65:
					return PLATFORM_STATE_MAP12.MOVE54;
			}
		break;
		
		case BARRIER_STATE.DOWN:
			switch(platformState) {
				
				case PLATFORM_STATE_MAP12.MOVE12:
					return PLATFORM_STATE_MAP12.MOVE23;
				
				case PLATFORM_STATE_MAP12.MOVE23:
					return PLATFORM_STATE_MAP12.MOVE34;
				
				case PLATFORM_STATE_MAP12.MOVE34:
					return PLATFORM_STATE_MAP12.MOVE43;
				
				case PLATFORM_STATE_MAP12.MOVE45:
					return PLATFORM_STATE_MAP12.MOVE56;
				
				case PLATFORM_STATE_MAP12.MOVE56:
					return PLATFORM_STATE_MAP12.MOVE65;
				
				case PLATFORM_STATE_MAP12.MOVE21:
					return PLATFORM_STATE_MAP12.MOVE12;
				
				case PLATFORM_STATE_MAP12.MOVE32:
					return PLATFORM_STATE_MAP12.MOVE21;
				
				case PLATFORM_STATE_MAP12.MOVE43:
					return PLATFORM_STATE_MAP12.MOVE32;
				
				case PLATFORM_STATE_MAP12.MOVE54:
					return PLATFORM_STATE_MAP12.MOVE43;
				
				case PLATFORM_STATE_MAP12.MOVE65:
					return PLATFORM_STATE_MAP12.MOVE56;
			}
		break;
		}
		
		// Reached only for a state not listed above; the platform restarts at MOVE12.
		return PLATFORM_STATE_MAP12.MOVE12;
		
	}
	
	/// <summary>
	/// Depends on tumblerTriggerScript having been set by a Map12 Start.
	/// </summary>
	public static void tumblerOn() {
		tumblerTriggerScript.tumblerState = TUMBLER_STATE.SWITCHING_ON;
	}
	
	// Get X triggers for checking if platform inside
	private void getTriggerRefs() {
		
		// right triggers
		triggerX1 = (GameObject.Find("ct_right_trigger12_x1_dup_1")).GetComponent<TriggerX>();
		// Each named object must exist in the scene with a TriggerX component, because the result
		// of Find is used directly.
		triggerX2 = (GameObject.Find("ct_right_trigger12_x2_dup_1")).GetComponent<TriggerX>();
		triggerX3 = (GameObject.Find("ct_right_trigger12_x3_dup_1")).GetComponent<TriggerX>();
		triggerX4 = (GameObject.Find("ct_right_trigger12_x4_dup_1")).GetComponent<TriggerX>();
		
		// left triggers
		triggerX5 = (GameObject.Find("ct_left_trigger12_x1")).GetComponent<TriggerX>();
		triggerX6 = (GameObject.Find("ct_left_trigger12_x2")).GetComponent<TriggerX>();
		triggerX7 = (GameObject.Find("ct_left_trigger12_x3")).GetComponent<TriggerX>();
		triggerX8 = (GameObject.Find("ct_left_trigger12_x4")).GetComponent<TriggerX>();
	}
	
}
