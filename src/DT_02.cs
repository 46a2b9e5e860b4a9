/*
 * At start, sets the Animation to loop, plays stake1a and blends stake1b in alongside it.
 */
using UnityEngine;

[System.Serializable]
public class DT_02 : MonoBehaviour {
	
	public void Start () {
		//Set looping mode
		gameObject.GetComponent<Animation>().wrapMode = WrapMode.Loop;
		//Keep playing animation
		gameObject.GetComponent<Animation>().Play("stake1a");
		gameObject.GetComponent<Animation>().Blend("stake1b");
	}
}
