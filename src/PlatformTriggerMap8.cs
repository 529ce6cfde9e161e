using UnityEngine;

public class PlatformTriggerMap8 : MonoBehaviour {

	private Transform platformTransform;

	//at the start of the game, set the platformTransform to the parent transform
	void Start (){
		platformTransform = transform.parent;
	}
	
	//when character is on the platform, set character's parent to the platform
	void OnTriggerStay (Collider collider){
		// Applies to any collider, every physics step it stays inside.
		collider.transform.parent = platformTransform;
	}
	
	//when character leaves the platform, set character's parent to null
	void OnTriggerExit (Collider collider){
		// Goes to the scene root, not to any earlier parent.
		collider.transform.parent = null;
	}
}
