using UnityEngine;

/// <summary>
/// Loops the trunk2 animation for the whole level.
/// </summary>
[System.Serializable]
public class DT_03 : MonoBehaviour {
	
	public void Start () {
		//Set looping mode
		gameObject.GetComponent<Animation>().wrapMode = WrapMode.Loop;
		//Keep playing animation
		gameObject.GetComponent<Animation>().Play("trunk2");
	}
}
