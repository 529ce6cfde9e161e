using UnityEngine;

/// <summary>
/// Becomes activated when a platform-tagged collider enters while its TriggerZ is activated and its
/// chosen barrier is DOWN in the Map12 on the object named game. Any platform leaving clears it,
/// and Map12 polls the flag to hold back barrier animations.
/// </summary>
public class TriggerX : MonoBehaviour {
	
	public bool activated;
	public BARRIER barrier;
	public TriggerZ triggerZ;
	private Map12 mapScript;
	
	private static int platformHash = "platform".GetHashCode();
	
	void Start () {
		mapScript = (GameObject.Find("game")).GetComponent<Map12>();
	}
	
	void OnTriggerEnter(Collider other) {

		if (this.triggerZ.activated && this.isBarrierDown() && other.tag.GetHashCode() == platformHash) {
			this.activated = true;
		}
	}
	
	void OnTriggerExit(Collider other) {
		
		if(other.tag.GetHashCode() == platformHash) {
			this.activated = false;
		}
	}
	
	// Check if the correct barrier is down
	private bool isBarrierDown() {
		
		// Indices 0 to 3 follow Map12's barrierStates order: left enter, left exit, right enter,
		// right exit.
		switch(barrier) {
			case BARRIER.LEFT_ENTER:
				if(mapScript.barrierStates[0] == BARRIER_STATE.DOWN) {
					return true;
				}
			break;
			
			case BARRIER.LEFT_EXIT:
				if(mapScript.barrierStates[1] == BARRIER_STATE.DOWN) {
					return true;
				}
			break;
			
			case BARRIER.RIGHT_ENTER:
				if(mapScript.barrierStates[2] == BARRIER_STATE.DOWN) {
					return true;
				}
			break;
			
			case BARRIER.RIGHT_EXIT:
				if(mapScript.barrierStates[3] == BARRIER_STATE.DOWN) {
					return true;
				}
			break;
		}
		
		return false;
	}
}
