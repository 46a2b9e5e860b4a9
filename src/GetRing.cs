/*
 * Picking up a ring: any collider entering the trigger plays the ring sound, replays the shared
 * pooled pickup effect at this spot, adds one ring and 100 points to Storage, refreshes the HUD
 * text and hides the ring, and then CheckGoal runs.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class GetRing : MonoBehaviour
{
	//needs ObjectPool.RingPick
	public ParticleSystem PickEffect;
	
    public virtual void OnTriggerEnter (Collider other)
	{
		TakeRing();
		CheckGoal();
	}
	
	public virtual void TakeRing ()
	{
		SoundManager.PlaySound(SoundManager.SoundManagerInstance.Ring);
		PickEffect = ObjectPool.RingPick; //Make particles
		// The shared effect object is turned off and on again to reset it before it is moved here
		// and played.
		PickEffect.gameObject.SetActive(false);
		PickEffect.gameObject.SetActive(true);
		PickEffect.transform.position = transform.position;
		PickEffect.transform.GetComponent<ParticleSystem>().Play();
		
		
		Storage.Rings++;
		Storage.Points+=100;
		
		GameFunctions.RingsNum.GetComponent<Text>().text = Storage.Rings+"/"+Storage.GoalRings;		
		GameFunctions.PointsNum.GetComponent<Text>().text = Storage.Points+"";
		gameObject.SetActive(false);
		
	}
	
	public virtual void CheckGoal ()
	{
		// With GoalRings at 10, the tenth ring makes Rings 10 and turns the counter green. Later
		// rings leave it green.
		if(Storage.Rings>=Storage.GoalRings)
			GameFunctions.RingsNum.GetComponent<Text>().color = Color.green;
		
	}
}
