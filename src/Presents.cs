/*
 * Caps the frame rate, fixes landscape orientation on Android, then after a pause loads the scene
 * at build index 1.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class Presents : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		Application.targetFrameRate = 50;
		if (Application.platform == RuntimePlatform.Android)
			Screen.orientation = ScreenOrientation.LandscapeRight;
		StartCoroutine(LoadCoroutine());		
	}
		
	public IEnumerator LoadCoroutine()
	{
		// WaitForSeconds counts scaled time, so this delay stretches or shrinks with
		// Time.timeScale.
		yield return new WaitForSeconds(3);
		
		Application.LoadLevel(1);
	}

}
