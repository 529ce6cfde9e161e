/*
 * Empty behaviour with no members.
 */
using UnityEngine;

public class Map13 : MonoBehaviour {
	
}
