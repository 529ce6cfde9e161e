/*
 * Spawns two LightningFX copies at this object's position on every frame, forever, from a Start
 * coroutine that never exits.
 */
using UnityEngine;
using System.Collections;

public class GreatZeuslightingmaker : MonoBehaviour {
	
	public LightningFX Lightningpref;
	
	// Use this for initialization
	IEnumerator Start () {
		while(true)
		{
			Instantiate(Lightningpref,transform.position,Quaternion.identity);
			Instantiate(Lightningpref,transform.position,Quaternion.identity);
			yield return null;
		}
	}
}
