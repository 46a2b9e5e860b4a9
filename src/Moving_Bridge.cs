/*
 * Moves a platform up and down between down_border and up_border by a fixed 0.05 units per
 * rendered frame.
 */
using System;
using UnityEngine;

[Serializable]
public class Moving_Bridge : MonoBehaviour
{
    public bool direction_down;
    public float up_border;
    public float down_border;
    public float speed;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        // direction_down turns true at or above up_border and false at or below down_border, so
        // the platform passes a border by at most one 0.05 step.
        if (this.transform.position.y >= up_border) direction_down = true;
        if (this.transform.position.y <= down_border) direction_down = false;
        if (direction_down == false)
        {
            Vector3 pos = this.transform.position;
            pos.y = pos.y + 0.05f;
            this.transform.position = pos;
        }
        if (direction_down)
        {
            Vector3 pos = this.transform.position;
            pos.y = pos.y - 0.05f;
            this.transform.position = pos;
        }
    }
}
