/*
 * Declares a component whose Start and Update hooks do nothing.
 */
using UnityEngine;

[System.Serializable]
public class CameraTilt : MonoBehaviour {
	
	public void Start () {
	}
	
	public void Update () {
	}
}
