/*
 * Plays the chapter-unlocked celebration and waits for a tap to dismiss it. Start polls DetectTap
 * every 0.05 s while sound, particles and header tweens run. A key or touch sends control to
 * ThrowOrange, which stops polling, tweens and confetti and drops the Orange. Two seconds later
 * HideUnlockedScreen swaps back to the levels menu.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class ChapterUnlocked : MonoBehaviour {
	
	[Header("TEXTS")]
	public GameObject HeaderText;
	public GameObject TapToSkipText;
	
	[Header("PARTICLES")]
	public ParticleSystem Effect;
	public ParticleSystem ConfLeft;
	public ParticleSystem ConfRight;
	
	[Header("SOUNDS")]
	public AudioSource Source;
	public AudioClip SoundEffect;
	public AudioClip SoundConf;
	public AudioClip OrangeFall;
	
	[Header("OTHERS")]
	public GameObject Orange;
	public GameObject LevelsMenuCanvas;
	public GameObject ChapterUnlockedCanvas;
	public GameObject SoundManager;
		
	public IEnumerator Start () {
		InvokeRepeating("DetectTap", 0, 0.05f);
		Source.PlayOneShot(SoundEffect);
		Effect.Play();
		LeanTween.scale(HeaderText, new Vector2(1.2f, 1.2f), 1);
		// The one-second delay makes the ping-pong pulse begin after the first scale-up to 1.2
		// finishes.
		LeanTween.scale(HeaderText, new Vector2(1, 1), 1.2f).setLoopPingPong().setDelay(1);
		yield return new WaitForSeconds(1);
		// Confetti starts 1 s in and repeats every 3 s until ThrowOrange cancels it; after an
		// earlier tap (DetectTap no longer polled) neither it nor the pulse below starts.
		if (IsInvoking("DetectTap")) InvokeRepeating("ThrowConf", 0, 3);
		yield return new WaitForSeconds(1);
		GPServices.GPServicesInstance.UnlockAchievement("YOUR_CHAPTER_ACHIEVEMENT_ID");
		if (IsInvoking("DetectTap")) LeanTween.textAlpha(TapToSkipText.GetComponent<RectTransform>(), 1, 1.2f).setLoopPingPong();
	 }
	
	public void ThrowConf(){
		int rand = UnityEngine.Random.Range(0,25);
		// Both bursts share one random height from 0 to 24 and sit mirrored at ±Screen.width/14.
		// For example, a width of 1080 gives x = ±77 by integer division.
		ConfLeft.transform.localPosition = new Vector3(-Screen.width/14, rand, ConfRight.transform.localPosition.z);
		ConfRight.transform.localPosition = new Vector3(Screen.width/14, rand, ConfRight.transform.localPosition.z);
		Source.PlayOneShot(SoundConf);
		ConfLeft.Play();
		ConfRight.Play();
	}
	
	public void DetectTap (){
		if (Input.anyKey || Input.touchCount > 0) {
			// ThrowOrange cancels this polling first, so a held key or touch does not keep
			// triggering it.
			Invoke("ThrowOrange", 0);
		}
	}
	
	//Call it and initialize effects for throw Orange
	public void ThrowOrange (){
		CancelInvoke("DetectTap");
		Orange.SetActive(true);
		Vector3 orangePosition = Orange.transform.position;
		orangePosition.y = 4;
		Orange.transform.position = orangePosition;
		Source.PlayOneShot(OrangeFall);
		// Clearing the constraints lets physics drop the Orange from y = 4.
		Orange.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
		// cancelAll stops the Start tweens, including the looping pulses, before the fades below
		// begin.
		LeanTween.cancelAll(true);
		CancelInvoke("ThrowConf");
		LeanTween.textAlpha(HeaderText.GetComponent<RectTransform>(), 0, 0.6f);
		LeanTween.textAlpha(TapToSkipText.GetComponent<RectTransform>(), 0, 0.6f);		
		Invoke("HideUnlockedScreen",2);
	}
	
	public void HideUnlockedScreen(){
		LevelsMenuCanvas.SetActive(true);
		SoundManager.SetActive(true);
		ChapterUnlockedCanvas.SetActive(false);
	}
}
