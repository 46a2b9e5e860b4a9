/*
 * At start, only sets the attached Animation's wrap mode to loop.
 */
using UnityEngine;

[System.Serializable]
public class DT_04 : MonoBehaviour {
	
	public void Start () {
		//Set looping mode
		gameObject.GetComponent<Animation>().wrapMode = WrapMode.Loop;
	}
}
