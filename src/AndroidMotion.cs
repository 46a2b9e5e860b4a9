/*
 * Pushes the object's Rigidbody sideways each physics step. FixedUpdate chooses tilt or touch
 * steering from Storage.AccelerometerEnabled. OnPointerDown and OnPointerUp set per-direction
 * flags, which ButtonsMotion turns into the same 17-unit pushes as GoLeft and GoRight.
 */
using UnityEngine;
using System;

[System.Serializable]
public class AndroidMotion : MonoBehaviour {
	public float TouchPositionX;
	private bool LeftButtonPressed;
	private bool RightButtonPressed;
	
	//Method called several times per second
	public void FixedUpdate () {
		//check if accelerometer is activated 
		if (!Storage.AccelerometerEnabled){
			TouchMotion();
		}
		else{
			AccelerometerMotion();
		}
	}

	public void OnCollisionEnter () {
	}
	
	public void ButtonsMotion(){
		if (LeftButtonPressed){
			GoLeft();
		}
		
		if (RightButtonPressed){
			GoRight();
		}
	}
	
	//Checks where the device is tilted to move the ball
	public void AccelerometerMotion (){	
		// Tilt within ±0.05 on x adds no force. For example, x = -0.2 fails this test and pushes
		// left with 15, while x = 0.03 pushes nothing.
		if (!(Input.acceleration.x >= -0.05f)){
			GetComponent<Rigidbody>().AddForce (Vector3.left*15);
		}		
		if (!(Input.acceleration.x <= 0.05f)){
			GetComponent<Rigidbody>().AddForce (Vector3.right*15);
		}
	}

	//checks where the player is holding his finger to move the ball
	public void TouchMotion (){
		if (Input.touchCount == 0){
			return;
		}
		Vector2 touchPos = Input.GetTouch(0).position;
		TouchPositionX = touchPos.x;
		// Screen.width/2 is integer division, so on a 1081-pixel screen the split is at 540. A
		// touch exactly there passes neither test and adds no force.
		if(TouchPositionX > Screen.width/2){
			GetComponent<Rigidbody>().AddForce (Vector3.right*17);
		}		
		
		if(TouchPositionX < Screen.width/2){
			GetComponent<Rigidbody>().AddForce (Vector3.left*17);
		}
	}
	
	/// <summary>
	/// Any string other than "Left" or "Right" changes no flag.
	/// </summary>
	public void OnPointerDown(string direction) {
		if (direction=="Left"){
			LeftButtonPressed = true;
		}
		if (direction=="Right"){
			RightButtonPressed = true;
		}
	}

	public void OnPointerUp (string direction) {
		if (direction=="Left"){
			LeftButtonPressed = false;
		}
		if (direction=="Right"){
			RightButtonPressed = false;
		}
	}

	public void GoLeft () {
		GetComponent<Rigidbody>().AddForce (Vector3.left*17);
	}	

	public void GoRight () {
		GetComponent<Rigidbody>().AddForce (Vector3.right*17);
	}	
}
