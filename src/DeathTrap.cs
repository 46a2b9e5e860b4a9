using UnityEngine;
using System.Collections;

[System.Serializable]
public class DeathTrap : MonoBehaviour {
	
	/// <summary>
	/// The cut or shatter depends on the object's name; any other name just waits, then costs a
	/// life.
	/// </summary>
	public IEnumerator OnTriggerEnter() {
		//lock pauses to avoid game crash
		GameFunctions.LockPause();
		
		//Cut animations + sound effects in function of axis
		if (transform.name == "Blade X") {
			GameFunctions.CutVertical("X");
		}else if (transform.name == "Blade Y") {
			GameFunctions.CutVertical("Y");
		}else if (transform.name == "Blade Horizontal") {
			GetComponent<Collider>().enabled = false;
			SoundManager.PlaySound(SoundManager.SoundManagerInstance.Cut);
			yield return new WaitForSeconds(0.05f);
			GameFunctions.CutHorizontal();
			GetComponent<Collider>().enabled = false;
		}else if (transform.name == "SpikesCol") {
			StartCoroutine(GameFunctions.Shatter());
			GetComponent<Collider>().enabled = false;
		}
		// The 4 s wait lets the death effect finish before a life is lost.
		yield return new WaitForSeconds(4);
		//Loose a life
		StartCoroutine(GameFunctions.LooseLife());
	}
	
	//make it active if visible to avoid invisible TRAPS
    public void OnBecameVisible() {
        this.gameObject.GetComponent<Animation>().enabled = true;
    }
    
    //make it NOT active if NOT visible to improve performance
    public void OnBecameInvisible() {
        // Only the animation is paused off screen; the trigger stays live.
        this.gameObject.GetComponent<Animation>().enabled = false;
    }
}
