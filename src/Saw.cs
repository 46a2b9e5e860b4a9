/*
 * Moves a saw toward lower Z by Speed each physics step while spinning it about the vertical axis.
 * It stops its own updates once it is behind the main camera in Z.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Saw : MonoBehaviour
{
    public float RotationSpeed;
    public float Speed;

    public virtual void FixedUpdate()
    {
        transform.RotateAround(this.GetComponent<Collider>().bounds.center, new Vector3(0, 1, 0), RotationSpeed * Time.deltaTime);
        Vector3 pos = this.transform.position;
        pos.z = pos.z - Speed;
        this.transform.position = pos;
        if (!(this.transform.position.z >= Camera.main.transform.position.z))
        {
            this.enabled = false;
        }
    }

    public virtual IEnumerator OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "Orange")
        {
            GameFunctions.LockPause();
            SoundManager.PlaySound(SoundManager.SoundManagerInstance.Saw);
            GameFunctions.CutHorizontal();
            // Only the collider is switched off, so the saw stays visible after a hit; four
            // seconds later GameFunctions.LooseLife runs.
            this.GetComponent<Collider>().enabled = false;
            yield return new WaitForSeconds(4);
            StartCoroutine(GameFunctions.LooseLife());
        }
    }
}
