/*
 * Sets the object's yaw to 270 on start, then each physics step spins it about the world up axis
 * through its collider's center.
 */
using UnityEngine;

public class RotatingSkybox : MonoBehaviour {
	public float RotationSpeed;

	// Use this for initialization
	void Start () {
		Vector3 angles = transform.rotation.eulerAngles;
		angles.y = 270;
		transform.rotation = Quaternion.Euler (angles);
	}

	void FixedUpdate () {
		// Inside FixedUpdate, Time.deltaTime returns the fixed step, so RotationSpeed acts as
		// degrees per second.
		transform.RotateAround (GetComponent<Collider>().bounds.center, new Vector3 (0, 1, 0), RotationSpeed * Time.deltaTime);
	}
}
