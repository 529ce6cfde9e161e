/*
 * Component that holds a public integer weight, 10 by default.
 */
using UnityEngine;
using UnityEngine.UI;
public class CubeBehavior : MonoBehaviour {

	public int weight = 10;
    
}
