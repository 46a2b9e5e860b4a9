/*
 * Moves an enemy diagonally in the XZ plane, shifting X by speed and Z by speed on each physics
 * step. The toggle flag picks the X direction, and LeftToRight picks which Z direction goes with
 * it. The spin axis follows the diagonal path. A touch from the object named Orange hides and
 * disables the enemy, waits two seconds and starts GameFunctions.LooseLife.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class EnemyXZ : MonoBehaviour
{
    bool toggle;
    public float LeftBorder;
    public float RightBorder;
    public float StartingPosX;
    public float speed;
    public float RotationSpeed;
    public bool LeftToRight;

    public virtual void Start()
    {
        Vector3 pos = this.transform.position;
        pos.x = StartingPosX;
        this.transform.position = pos;
    }

    public virtual void FixedUpdate()
    {
        // toggle is inverted, not assigned, on each step in which the collider center sits at or
        // past either border.
        if (this.GetComponent<Collider>().bounds.center.x >= RightBorder) toggle = !toggle;
        if (this.GetComponent<Collider>().bounds.center.x <= LeftBorder) toggle = !toggle;
        if (toggle)
        {
            Vector3 pos = this.transform.position;
            pos.x = pos.x - speed;
            this.transform.position = pos;
            // With toggle true and speed 0.1, LeftToRight gives -0.1 on X and +0.1 on Z each step;
            // otherwise Z moves by -0.1.
            if (LeftToRight)
            {
                pos = this.transform.position;
                pos.z = pos.z + speed;
                this.transform.position = pos;
                transform.RotateAround(this.GetComponent<Collider>().bounds.center, new Vector3(1, 0, 1), RotationSpeed * Time.deltaTime);
            }
            else
            {
                pos = this.transform.position;
                pos.z = pos.z - speed;
                this.transform.position = pos;
                transform.RotateAround(this.GetComponent<Collider>().bounds.center, new Vector3(-1, 0, 1), RotationSpeed * Time.deltaTime);
            }
        }
        else
        {
            Vector3 pos = this.transform.position;
            pos.x = pos.x + speed;
            this.transform.position = pos;
            if (LeftToRight)
            {
                pos = this.transform.position;
                pos.z = pos.z - speed;
                this.transform.position = pos;
                transform.RotateAround(this.GetComponent<Collider>().bounds.center, new Vector3(-1, 0, -1), RotationSpeed * Time.deltaTime);
            }
            else
            {
                pos = this.transform.position;
                pos.z = pos.z + speed;
                this.transform.position = pos;
                transform.RotateAround(this.GetComponent<Collider>().bounds.center, new Vector3(1, 0, -1), RotationSpeed * Time.deltaTime);
            }
        }
    }

    /// <summary>
    /// Any other collider ends the coroutine at once. After a hit the renderer and collider stay
    /// off.
    /// </summary>
    public virtual IEnumerator OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name != "Orange") yield break;
        GameFunctions.LockPause();
        this.GetComponent<Renderer>().enabled = false;
        this.gameObject.GetComponent<Collider>().enabled = false;
        GameFunctions.Explode();
        yield return new WaitForSeconds(2);
        StartCoroutine(GameFunctions.LooseLife());
    }

    public virtual void OnBecameVisible()
    {
        this.enabled = true;
    }
}
