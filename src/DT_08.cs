using UnityEngine;

/// <summary>
/// Loops the blade_col3 animation for the whole level.
/// </summary>
[System.Serializable]
public class DT_08 : MonoBehaviour {
	
	public void Start () {
		//Set looping mode
		gameObject.GetComponent<Animation>().wrapMode = WrapMode.Loop;
		//Keep playing animation
		gameObject.GetComponent<Animation>().Play("blade_col3");
	}
}
