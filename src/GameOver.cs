/*
 * After half a second, starts the game-over music unless music is disabled, clears and saves the
 * points, sets the current level to 3, and loads scene 1 five seconds later.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

[System.Serializable]
public class GameOver : MonoBehaviour {
	public GameObject GameOverText;
	
	public IEnumerator Start () {
		yield return new WaitForSeconds (0.5f);
		GetComponent<AudioSource>().enabled = true;
		Storage.Points = 0;
		PlayerPrefs.SetInt("DevicePoints", Storage.Points);
		if(Storage.MusicEnabled == false){
			GetComponent<AudioSource>().enabled = false;
		}
		Storage.CurrentLevel = 3;
		yield return new WaitForSeconds (5.0f);
		SceneManager.LoadScene(1);
	}
}
