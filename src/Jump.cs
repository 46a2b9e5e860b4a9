/*
 * Any collider entering this trigger clears the shared BallBehaviour gravity flag.
 */
using UnityEngine;

[System.Serializable]
public class Jump : MonoBehaviour
{
	
	public virtual void  Start ()
	{
	}
	
	public virtual void  Update ()
	{
		
	}	
		
	public virtual void OnTriggerEnter (Collider other)
	{
		
		BallBehaviour.gravity = false;
	}
}
