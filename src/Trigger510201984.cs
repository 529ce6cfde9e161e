/*
 * Empty behaviour with no members.
 */
using UnityEngine;

public class Trigger510201984 : MonoBehaviour {
}
