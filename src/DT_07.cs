/*
 * At start, sets the Animation to loop, plays trunk_col3 and blends trunk3 alongside it.
 */
using UnityEngine;

[System.Serializable]
public class DT_07 : MonoBehaviour {
	
	public void Start () {
		//Set looping mode
		gameObject.GetComponent<Animation>().wrapMode = WrapMode.Loop;
		//Keep playing animation
		gameObject.GetComponent<Animation>().Play("trunk_col3");
		gameObject.GetComponent<Animation>().Blend("trunk3");
	}
}
