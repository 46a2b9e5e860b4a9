/*
 * Moves a spiked ball back and forth along X between LeftBorder and RightBorder, rolling it about
 * its collider center on the Z axis, and only while it is visible. A touch from the object named
 * Orange calls GameFunctions.Squeeze and starts GameFunctions.LooseLife four seconds later.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class SpikeBallX : MonoBehaviour
{
    public float LeftBorder;
    public float RightBorder;
    public float StartinPos;

    public bool left;

    public float speed;
    public float RotationSpeed;

    public virtual void Start()
    {
        Vector3 pos = this.transform.position;
        pos.x = StartinPos;
        this.transform.position = pos;
    }

    public virtual void FixedUpdate()
    {
        // Both borders are checked against the collider center. If the center is at once past
        // RightBorder and below LeftBorder, the second test wins and left ends false.
        if (this.GetComponent<Collider>().bounds.center.x >= RightBorder) left = true;
        if (this.GetComponent<Collider>().bounds.center.x <= LeftBorder) left = false;
        if (left)
        {
            transform.RotateAround(this.GetComponent<Collider>().bounds.center, Vector3.forward, RotationSpeed * Time.deltaTime);
            Vector3 pos = this.transform.position;
            pos.x = pos.x - speed;
            this.transform.position = pos;
        }
        else if (left == false)
        {
            transform.RotateAround(this.GetComponent<Collider>().bounds.center, -Vector3.forward, RotationSpeed * Time.deltaTime);
            Vector3 pos = this.transform.position;
            pos.x = pos.x + speed;
            this.transform.position = pos;
        }
    }

    public virtual IEnumerator OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "Orange")
        {
            // The ball keeps moving and stays visible after the hit.
            GameFunctions.LockPause();
            GameFunctions.Squeeze();
            yield return new WaitForSeconds(4);
            StartCoroutine(GameFunctions.LooseLife());
        }
    }

    public virtual void OnBecameVisible()
    {
        this.enabled = true;
    }

    public virtual void OnBecameInvisible()
    {
        this.enabled = false;
    }
}
