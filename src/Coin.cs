using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Coin worth 10 points; each 100 coins converts into an extra life.
/// </summary>
[System.Serializable]
public class Coin : MonoBehaviour {
	
	public void OnTriggerEnter() {
		//Play sound
		SoundManager.PlaySound(SoundManager.SoundManagerInstance.Coin);
		//Hide the coin
		GetComponent<Renderer>().enabled = false;
		GetComponent<Collider>().enabled = false;
		//Restart the next pick effect from pool at the coin position
		var pickEffect = ObjectPool.CoinPick[ObjectPool.CoinCounter];
		// Toggling the pooled effect off and on restarts it before it moves.
		pickEffect.gameObject.SetActive(false);
		pickEffect.gameObject.SetActive(true);
		pickEffect.transform.position = transform.position;
		pickEffect.transform.GetComponent<ParticleSystem>().Play();
		ObjectPool.CoinCounter++;
		// CoinCounter cycles 0..5 through six pooled pick effects.
		if (ObjectPool.CoinCounter == 6) {
			ObjectPool.CoinCounter = 0;
		}
		Storage.coins++;
		Storage.Points += 10;
		//Every hundred coins give the player an extra orange
		if (Storage.coins >= 100) {
			GameFunctions.GetLife();
			GameFunctions.ShowMsg("EXTRA ORANGE");
			StartCoroutine(GameFunctions.TextEffect());
			// Subtracting 100 rather than zeroing keeps any surplus coins.
			Storage.coins -= 100;
			GPServices.GPServicesInstance.UnlockAchievement("YOUR_COINS_ACHIEVEMENT_ID");
		}
		GameFunctions.CoinsNum.GetComponent<Text>().text = Storage.coins.ToString();
		GameFunctions.PointsNum.GetComponent<Text>().text = Storage.Points.ToString();
	}
}
