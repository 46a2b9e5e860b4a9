/*
 * When the object named Orange enters, locks pause, plays the squeeze and starts the lose-life
 * coroutine four seconds later.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class EnemyIncoming : MonoBehaviour {
	
	public IEnumerator OnTriggerEnter( Collider other ) {
		if (other.gameObject.name == "Orange") {
			GameFunctions.LockPause();
			GameFunctions.Squeeze();
			yield return new WaitForSeconds(4);
			StartCoroutine(GameFunctions.LooseLife());
		}
	}
}
