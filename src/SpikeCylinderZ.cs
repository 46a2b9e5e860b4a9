/*
 * Rolls a spiked cylinder back and forth along Z between FrontBorder and BackBorder. It moves
 * Speed units per rendered frame, and only while visible.
 */
using System;
using UnityEngine;

[Serializable]
public class SpikeCylinderZ : MonoBehaviour
{
    public float StartinPos;
    public float FrontBorder;
    public float BackBorder;

    public bool toggle;

    public float Speed;
    public float RotationSpeed;

    public virtual void Start()
    {
        Vector3 pos = this.transform.position;
        pos.z = StartinPos;
        this.transform.position = pos;
    }

    public virtual void Update()
    {
        // toggle true moves toward higher Z. BackBorder sets it false and FrontBorder sets it
        // true, so FrontBorder must be the smaller Z, for example 0 with BackBorder 20.
        if (this.GetComponent<Collider>().bounds.center.z >= BackBorder) toggle = false;
        if (this.GetComponent<Collider>().bounds.center.z <= FrontBorder) toggle = true;
        if (toggle)
        {
            transform.RotateAround(this.GetComponent<Collider>().bounds.center, Vector3.right, RotationSpeed * Time.deltaTime);
            Vector3 pos = this.transform.position;
            pos.z = pos.z + Speed;
            this.transform.position = pos;
        }
        if (!toggle)
        {
            transform.RotateAround(this.GetComponent<Collider>().bounds.center, Vector3.left, RotationSpeed * Time.deltaTime);
            Vector3 pos = this.transform.position;
            pos.z = pos.z - Speed;
            this.transform.position = pos;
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
