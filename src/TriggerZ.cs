using UnityEngine;

/// <summary>
/// Tracks, by tag hash, whether a platform-tagged collider is inside; TriggerX requires this flag
/// set before activating.
/// </summary>
public class TriggerZ : MonoBehaviour {
	
	public bool activated;
	private int platformHash = "platform".GetHashCode();
	
	void OnTriggerEnter(Collider other) {
		
		if(other.tag.GetHashCode() == platformHash) {
			this.activated = true;
		}
	}
	void OnTriggerExit(Collider other) {
		
		if(other.tag.GetHashCode() == platformHash) {
			this.activated = false;
		}
	}
}
