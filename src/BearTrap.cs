/*
 * Any entry disables this collider and the camera's SmoothFollow and plays the animation. Only the
 * object named Orange is then cut and loses a life three seconds later.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BearTrap : MonoBehaviour {
	
	public IEnumerator OnTriggerEnter( Collider other ) {
		GetComponent<Collider>().enabled = false;
		Camera.main.GetComponent<SmoothFollow>().enabled = false;
		GetComponent<Animation>().Play();
		if (other.gameObject.name == "Orange") {
			GameFunctions.LockPause();
			yield return new WaitForSeconds(0.1f);
			SoundManager.PlaySound(SoundManager.SoundManagerInstance.BearTrap);
			GameFunctions.CutHorizontal();
			yield return new WaitForSeconds(3);
			StartCoroutine(GameFunctions.LooseLife());
		}
	}
}
