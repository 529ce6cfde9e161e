/*
 * Turns the player along with a rotating platform. Entries and exits by the player tag set the
 * controller's playerOnPlatform flag. While the player is inside, not being dropped, and the top
 * platform is ROTATING, the player is rotated about parentTo each frame.
 */
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;

public class TriggerParentAndRotateMap10 : MonoBehaviour {

	public bool direction;
    public GameObject parentTo;
    public float animationTime;

	private bool entered = false;
	private float targetSpeedValue;

	private GameObject player;

	// Use this for initialization
	void Start () {
		player = GameObject.FindGameObjectWithTag ("Player");
		targetSpeedValue = this.gameObject.transform.parent.GetComponent<PlatformScriptMap10> ().targetSpeedValue;
		// Converts the clip length to a revolution time at the platform's speed; for example, 20
		// at speed 2 gives 10 s.
		animationTime /= targetSpeedValue;

	}
	
	void OnTriggerEnter(Collider other){

		if (other.tag.GetHashCode() == Game.playerHash) {
			player.GetComponent<FirstPersonController> ().playerOnPlatform = true;
			entered = true;
		}

	}

	void OnTriggerExit(Collider other){

		if (other.tag.GetHashCode() == Game.playerHash) {
			player.GetComponent<FirstPersonController> ().playerOnPlatform = false;
			entered = false;
		}

	}

	// Update is called once per frame
	void Update () {

		if (Game.timeState == Game.TIME.STILL) {
			return;
		}

		if (entered && !Map10.dropPlayer && Map.get(Map10.platforms[0]).GetComponent<PlatformScriptMap10> ().clockState == PlatformScriptMap10.CLOCK_STATE.ROTATING) {

			// With animationTime 10 this is 36 degrees per second, or 0.72 per 0.02 s frame at
			// globalSpeed 1.
			float rotationSpeed = ((360 / animationTime) * Time.deltaTime) * Game.globalSpeed;

			if (!direction){
				rotationSpeed *= -1;
			}

			player.transform.RotateAround (parentTo.transform.position, Vector3.up, rotationSpeed);
			
		}
	}
}
