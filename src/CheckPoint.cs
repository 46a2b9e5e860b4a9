/*
 * On any trigger entry, plays the checkpoint sound and records the checkpoint through
 * GameFunctions. It also shows the message, moves the pooled particle effect here and plays it,
 * then hides this renderer.
 */
using UnityEngine;
using System;

[System.Serializable]
public class CheckPoint : MonoBehaviour {
	
	public void OnTriggerEnter( ) {
		//Play sound
		SoundManager.PlaySound(SoundManager.SoundManagerInstance.CheckPoint);
		GameFunctions.SetCheckPoint();
		GameFunctions.ShowMsg("CHECKPOINT");
		StartCoroutine(GameFunctions.TextEffect());
		//Move effect from pool
		ObjectPool.CheckPointEffect.transform.position = gameObject.transform.position;
		//Play Effect
		ObjectPool.CheckPointEffect.transform.GetComponent<ParticleSystem>().Play();
		//Hide the CheckPoint
		gameObject.GetComponent<Renderer>().enabled = false;
	}
}
