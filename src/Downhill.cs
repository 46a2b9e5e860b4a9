using UnityEngine;

/// <summary>
/// Top raises the ball's MaxSpeed to DownhillSpeed; Bottom sets it to 16.
/// </summary>
[System.Serializable]
public class Downhill : MonoBehaviour {
	
	public int DownhillSpeed;
	
	public void OnTriggerEnter( ) {
		//Modify maximum speed in Ball Behaviour
		if (transform.name == "Top") {
			//Saves the current MaxSpeed
			BallBehaviour.TempMaxSpeed = BallBehaviour.MaxSpeed;
			BallBehaviour.MaxSpeed = DownhillSpeed;
		}else if (transform.name == "Bottom") {
			BallBehaviour.MaxSpeed = 16;
		}
	}
}
