using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Mystery box that spins in place and gives a random reward once when touched.
/// </summary>
[System.Serializable]
public class Box : MonoBehaviour {
	
	//Method called several times per second
	public void FixedUpdate () {
		//It's rotating on his own
		transform.Rotate(Vector3.up*Time.deltaTime*100);
	}
	
	private int rand;
	
	public IEnumerator OnTriggerEnter(Collider other) {
		// Disabled first so the reward cannot fire twice while the coroutine waits.
		GetComponent<Collider>().enabled = false;
		GameFunctions.BoxPick();
		// The int overload excludes the upper bound, so rand is 1..19: 1-4 life, 5-9 coins, 10-17
		// points, 18-19 surprise.
		rand = UnityEngine.Random.Range(1,20);
		gameObject.GetComponent<Renderer>().enabled = false;
		GetComponentInChildren<ParticleSystem>().Stop();
		//Random outputs in function of {rand}
		/*----------------------------------------------*/
		//Give the player an extra heart
		if (rand<5 && rand>0) {
			GameFunctions.ShowMsg("EXTRA ORANGE");
			StartCoroutine(GameFunctions.TextEffect());
			GameFunctions.GetLife();
		}
		/*----------------------------------------------*/
		//Explodes orange
		if (rand<21 && rand>17) {
			GameFunctions.Explode();
			GameFunctions.ShowMsg("SURPRISE");
			StartCoroutine(GameFunctions.TextEffectC());
			// The surprise waits 2 s before the confetti and 2 s more before the life is lost.
			yield return new WaitForSeconds(2);
			Confetti();
			GPServices.GPServicesInstance.UnlockAchievement("YOUR_SURPRISE_ACHIEVEMENT_ID");
			yield return new WaitForSeconds(2);
			StartCoroutine(GameFunctions.LooseLife());
		}
		/*----------------------------------------------*/
		//Gives the player extra coins
		if (rand<10 && rand>4) {
			GameFunctions.ShowMsg("EXTRA COINS");
			StartCoroutine(GameFunctions.TextEffect());
			StartCoroutine(GameFunctions.GetMultiCoins());
		}
		//gives more points to player in function of {rand}
		/*----------------------------------------------*/
		if (rand<18 && rand>9) {
			// A second draw of 1..3 picks 1000, 2000 or 5000 points.
			rand = UnityEngine.Random.Range(1, 4);
			SoundManager.PlaySound(SoundManager.SoundManagerInstance.ExtraPoints);
		 	if (rand == 1){
				GameFunctions.ShowMsg(1000 + " Points");
				Storage.Points += 1000;
			}
			if (rand == 2){
				GameFunctions.ShowMsg(2000 + " Points");
				Storage.Points += 2000;
			}
			if (rand == 3){
				GameFunctions.ShowMsg(5000 + " Points");
				Storage.Points += 5000;
			}
			// The label is refreshed here because Storage.Points changed directly.
			GameFunctions.PointsNum.GetComponent<Text>().text = Storage.Points.ToString();
			StartCoroutine(GameFunctions.TextEffect());
		}
		/*----------------------------------------------*/
	}
	
	//make it active if visible to avoid invisible boxes
    public void OnBecameVisible() {
        this.enabled = true;
    }
    
    //make it NOT active if NOT visible to improve performance
    public void OnBecameInvisible() {
        // A disabled box stops spinning while off screen; triggers still fire.
        this.enabled = false;
    }
	
	//Initialize Confetti effect and sound
	public void Confetti () {
		//Throw multiple Confetti near the orange
		ObjectPool.ConfettiLeft.transform.position = GameFunctions.Orange.transform.position;
		// Confetti goes 4 units either side of the orange and 2 units further along z.
		Vector3 leftPosition = ObjectPool.ConfettiLeft.transform.position;
		leftPosition.x = GameFunctions.Orange.transform.position.x - 4;
		leftPosition.z = GameFunctions.Orange.transform.position.z + 2;
		ObjectPool.ConfettiLeft.transform.position = leftPosition;
		ObjectPool.ConfettiLeft.Play();
		ObjectPool.ConfettiRight.transform.position = GameFunctions.Orange.transform.position;
		Vector3 rightPosition = ObjectPool.ConfettiRight.transform.position;
		rightPosition.x = GameFunctions.Orange.transform.position.x + 4;
		rightPosition.z = GameFunctions.Orange.transform.position.z + 2;
		ObjectPool.ConfettiRight.transform.position = rightPosition;
		ObjectPool.ConfettiRight.Play();
		SoundManager.PlaySound(SoundManager.SoundManagerInstance.Surprise);
	}
}
