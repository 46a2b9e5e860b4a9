/*
 * Slides a platform back and forth along X between LeftBorder and RightBorder. It starts at
 * StartinPos and moves Speed units per physics step.
 */
using System;
using UnityEngine;

[Serializable]
public class Moving_Bridge_x : MonoBehaviour
{
    public float LeftBorder;
    public float RightBorder;
    public float StartinPos;

    public bool left;

    public float Speed;

    public virtual void Start()
    {
        Vector3 pos = this.transform.position;
        pos.x = StartinPos;
        this.transform.position = pos;
    }

    public virtual void FixedUpdate()
    {
        // The transform position is tested, not a collider center. For example, with RightBorder 3
        // and x at 3.02, left is set and the following steps subtract Speed.
        if (this.transform.position.x >= RightBorder) left = true;
        if (this.transform.position.x <= LeftBorder) left = false;
        if (left)
        {
            Vector3 pos = this.transform.position;
            pos.x = pos.x - Speed;
            this.transform.position = pos;
        }
        else if (left == false)
        {
            Vector3 pos = this.transform.position;
            pos.x = pos.x + Speed;
            this.transform.position = pos;
        }
    }
}
