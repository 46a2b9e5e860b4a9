using UnityEngine;

/// <summary>
/// Plays spikes on the first object tagged "spikes" when anything enters.
/// </summary>
[System.Serializable]
public class DT_06 : MonoBehaviour {
	
	public void OnTriggerEnter( Collider obj ) {
		//Activates animation in another cube
		var killCube = GameObject.FindWithTag("spikes");
		killCube.GetComponent<Animation>().Play("spikes");
	}
}
