/*
 * Any collider entering sets Map10.dropPlayer, which Map10 clears after its five-second timer.
 */
using UnityEngine;

public class Trigger2006548828 : MonoBehaviour {

	void OnTriggerEnter(Collider other){

		Map10.dropPlayer = true;

	}

}
