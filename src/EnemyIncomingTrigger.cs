using UnityEngine;
using System;

[System.Serializable]
public class EnemyIncomingTrigger : MonoBehaviour {
	public GameObject IncomingEnemy;
	public GameObject IncomingTrigger;
	public float Speed;
	public float RotationSpeed;
	public bool Fire;
	
	public void FixedUpdate() {
		//Check if pendulum have been activated
		if (Fire) {
			//Rotate it
			IncomingEnemy.transform.Rotate(Vector3.left * Time.deltaTime * RotationSpeed);
			//Move it
			Vector3 enemyPosition = IncomingEnemy.transform.position;
			// Speed is added per physics step and not scaled by time.
			enemyPosition.z -= Speed;
			IncomingEnemy.transform.position = enemyPosition;
		}
		//deactivate me if i'm not visible
		if (!(IncomingEnemy.transform.position.z >= Camera.main.transform.position.z-20)) {
			this.enabled = false;
		}
	}
	
	//Check if player made contact with trigger
	public void OnTriggerEnter(){
		Fire = true;
	}
	
	//Activate enemy at start if is visible
	public void OnBecameVisible() {
        this.enabled = true;
    }
}
