/*
 * Moves an enemy back and forth along X between LeftBorder and RightBorder, rolling it about its
 * collider center. On a touch from the object named Orange it hides and disables the enemy, then
 * starts GameFunctions.LooseLife two seconds later.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class EnemyX : MonoBehaviour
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
        // The collider center is tested, not the pivot. With RightBorder 5 and a center at 5.1,
        // left turns true, and each later step subtracts speed until the center reaches
        // LeftBorder.
        if (this.GetComponent<Collider>().bounds.center.x >= RightBorder) left = true;
        if (this.GetComponent<Collider>().bounds.center.x <= LeftBorder) left = false;
        if (left)
        {
            // Position moves by speed units per physics step, while rotation is scaled by
            // Time.deltaTime.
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
            GameFunctions.LockPause();
            this.GetComponent<Renderer>().enabled = false;
            this.gameObject.GetComponent<Collider>().enabled = false;
            GameFunctions.Explode();
            yield return new WaitForSeconds(2);
            StartCoroutine(GameFunctions.LooseLife());
        }
    }

    public virtual void OnBecameVisible()
    {
        this.enabled = true;
    }
}
