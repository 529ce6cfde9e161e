/*
 * Empty behaviour whose Start and Update hooks do nothing.
 */
using UnityEngine;

public class Map11 : MonoBehaviour {
	void Start () {
	
	}
	
	void Update () {
	
	}
}
