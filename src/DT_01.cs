using UnityEngine;

/// <summary>
/// Loops the arm and trunk animations for the whole level.
/// </summary>
[System.Serializable]
public class DT_01 : MonoBehaviour {
	
	public void Start () {
		//Set looping mode
		gameObject.GetComponent<Animation>().wrapMode = WrapMode.Loop;
		//Keep playing animation
		gameObject.GetComponent<Animation>().Play("arm");
		gameObject.GetComponent<Animation>().Blend("trunk");
	}
}
