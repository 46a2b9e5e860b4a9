/*
 * Shows the how-to-play panel only while the stored HowToPlay flag is set. Start clears the flag,
 * mutes the music and disables the pause and steering buttons; otherwise the panel hides itself at
 * once. While the panel is active, Update holds time frozen, and ContinueBtn restores time, the
 * buttons and the music before hiding the panel.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class HowToPlay : MonoBehaviour
{
	public GameObject SoundManager; //for stopping music
	public virtual void  Start ()
	{
		if (PlayerPrefsPlus.GetBool("HowToPlay"))
		{
			SoundManager.GetComponent<AudioSource>().enabled = false;
			PlayerPrefsPlus.SetBool("HowToPlay", false);
			GameObject.Find("Pause Icon").GetComponent<Button>().enabled = false;		
			GameObject.Find("Left Btn").GetComponent<Button>().enabled = false;
			GameObject.Find("Right Btn").GetComponent<Button>().enabled = false;					
		}
		else	
			gameObject.SetActive(false);
	}
	
	public virtual void ContinueBtn ()
	{
		
		Time.timeScale = 1;
		//All buttons active
		GameObject.Find("Pause Icon").GetComponent<Button>().enabled = true;						
		GameObject.Find("Left Btn").GetComponent<Button>().enabled = true;
		GameObject.Find("Right Btn").GetComponent<Button>().enabled = true;					
		SoundManager.GetComponent<AudioSource>().enabled = true;
		
		gameObject.SetActive(false);
		
	}
	
	public virtual void  Update ()
	{
		// This runs every frame, so any other timeScale change is overridden until the panel is
		// hidden.
		Time.timeScale = 0;
	}
}
