/*
 * Spins a spiked cylinder in place about its collider center while it is visible. On a touch from
 * the object named Orange it starts GameFunctions.Shatter as a coroutine, then
 * GameFunctions.LooseLife four seconds later.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class SpikeCylinder : MonoBehaviour
{
    public float RotationSpeed;

    public virtual void Update()
    {
        transform.RotateAround(this.GetComponent<Collider>().bounds.center, Vector3.left, RotationSpeed * Time.deltaTime);
    }

    public virtual IEnumerator OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "Orange")
        {
            GameFunctions.LockPause();
            StartCoroutine(GameFunctions.Shatter());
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
