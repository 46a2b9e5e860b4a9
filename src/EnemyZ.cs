/*
 * Moves an enemy back and forth along Z between front_border and back_border while rolling it
 * about its collider center. A touch from the object named Orange counts as a hit and ends with
 * GameFunctions.LooseLife four seconds later. The visibility callbacks switch the script on and
 * off, so it moves only while seen.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class EnemyZ : MonoBehaviour
{
    public float startin_pos;
    public float front_border;
    public float back_border;
    public bool toggle;
    public float Speed;
    public float RotationSpeed;

    public virtual void Start()
    {
        Vector3 pos = this.transform.position;
        pos.z = startin_pos;
        this.transform.position = pos;
    }

    public virtual void FixedUpdate()
    {
        // toggle true means moving toward higher Z. Reaching back_border sets it false and
        // reaching front_border sets it true, so front_border must be the smaller Z.
        if (this.GetComponent<Collider>().bounds.center.z >= back_border) toggle = false;
        if (this.GetComponent<Collider>().bounds.center.z <= front_border) toggle = true;
        if (toggle)
        {
            transform.RotateAround(this.GetComponent<Collider>().bounds.center, Vector3.right, RotationSpeed * Time.deltaTime);
            Vector3 pos = this.transform.position;
            pos.z = pos.z + Speed;
            this.transform.position = pos;
        }
        // This is a separate if rather than an else, but toggle cannot change in between, so only
        // one branch runs per step.
        if (!toggle)
        {
            transform.RotateAround(this.GetComponent<Collider>().bounds.center, Vector3.left, RotationSpeed * Time.deltaTime);
            Vector3 pos = this.transform.position;
            pos.z = pos.z - Speed;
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
