/*
 * A trigger volume on a child of the platform that tells PlatformScriptMap7 whether the player is
 * aboard and whether it is touching an obstacle tagged m7. When the player enters, a kinematic
 * Rigidbody is added to the platform, and exit destroys it. An obstacle stop registers only while
 * that body exists. While aboard, the player is parented to the platform so it rides along.
 */
using UnityEngine;

public class PlatformTriggerMap7 : MonoBehaviour {
	private const string colliderTag = "m7";

	public bool playerOnPlatform;
	public bool stopped;

	private GameObject platform;

	// Use this for initialization
	void Start () {
		platform = transform.parent.gameObject;
	}

	void OnTriggerEnter(Collider collider) {
		if (collider.tag == "Player" && platform.GetComponent<Rigidbody>() == null) {
			Rigidbody rb = platform.AddComponent<Rigidbody>();
			rb.useGravity = false;
			rb.isKinematic = true;
			rb.mass = 0f;
			rb.drag = 0f;
			rb.angularDrag = 0f;
		}
	}

	void OnTriggerStay(Collider collider) {
		if (collider.gameObject.tag == colliderTag && platform.GetComponent<Rigidbody>() != null) {
			stopped = true;
			Map7.currentCollider = collider.gameObject;
		}
		if (collider.gameObject.tag == "Player") {
			playerOnPlatform = true;
			collider.transform.parent = platform.transform;
		}
	}

	void OnTriggerExit(Collider collider) {
		// stopped clears only while the platform animation plays.
		if (platform.GetComponent<Animation>().isPlaying && collider.gameObject.tag == colliderTag) {
			stopped = false;
		}
		if (collider.gameObject.tag == "Player") {
			playerOnPlatform = false;
			collider.transform.parent = null;
			Destroy(platform.GetComponent<Rigidbody>());
		}
	}
}
