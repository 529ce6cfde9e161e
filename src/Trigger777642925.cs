/*
 * Any collider entering sets Game.mapFinished to true, and nothing here resets it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.Characters.FirstPerson;

public class Trigger777642925 : MonoBehaviour {

	void OnTriggerEnter(Collider other){
	
		Game.mapFinished = true;

	}

}
