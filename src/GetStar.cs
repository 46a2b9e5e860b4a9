/*
 * Picking up a star works like the ring pickup: sound, the pooled star effect replayed here, one
 * star and 200 points added to Storage, the HUD refreshed, and the star hidden before CheckGoal
 * runs.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class GetStar : MonoBehaviour
{
	//needs ObjectPool.StarPick
	public ParticleSystem PickEffect;
    public virtual void OnTriggerEnter (Collider other)
	{

		TakeStar();
		CheckGoal();
	}


	public virtual void TakeStar ()
	{
		SoundManager.PlaySound(SoundManager.SoundManagerInstance.Star);
		PickEffect = ObjectPool.StarPick; //Make particles
		PickEffect.gameObject.SetActive(false);
		PickEffect.gameObject.SetActive(true);
		PickEffect.transform.position = transform.position;
		PickEffect.transform.GetComponent<ParticleSystem>().Play();
		
		Storage.Stars++;								
		Storage.Points+=200;

		GameFunctions.StarsNum.GetComponent<Text>().text = Storage.Stars+"/"+Storage.GoalStars;		
		GameFunctions.PointsNum.GetComponent<Text>().text = Storage.Points+"";
		// An inactive object gets no more trigger events, so each star counts once.
		gameObject.SetActive(false);

		

	}
	
	public virtual void CheckGoal ()
	{
		// With GoalStars at 2, the second star makes Stars 2 and turns the label green.
		if(Storage.Stars>=Storage.GoalStars)
			GameFunctions.StarsNum.GetComponent<Text>().color = Color.green;
	}
}
