/*
 * Two static falling flags, shared by triggers and cleared on Start.
 */
using UnityEngine;

public class Map9 : MonoBehaviour {

	public static bool topFallingTrigger;
	public static bool bottomFallingTrigger;

	void Start () {
		topFallingTrigger = false;
		bottomFallingTrigger = false;
	}

}
