/*
 * When the object named Orange enters, hides and disables the bomb, locks pause, explodes it and
 * starts the lose-life coroutine two seconds later.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Bomb : MonoBehaviour {
	
	public void Start(){
		
	}
	
	public IEnumerator OnTriggerEnter( Collider other ) {
		if (other.gameObject.name == "Orange") {
			GameFunctions.LockPause();
			GetComponent<Renderer>().enabled = false;
			gameObject.GetComponent<Collider>().enabled = false;
			GameFunctions.Explode();
			yield return new WaitForSeconds(2);
			StartCoroutine(GameFunctions.LooseLife());
		}
	}
}
