/*
 * Swings a saw along its local X between BackBorder and FrontBorder, spinning it about its own Y
 * axis. On a touch from the object named Orange it plays the saw sound and turns its trigger into
 * a solid collider. It then calls GameFunctions.CutVertical before the life loss.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class SawZ : MonoBehaviour
{
    public float RotationSpeed;
    public float Speed;
    public float FrontBorder;
    public float BackBorder;
    public float StartingPosition;
    public string CutAxis;

    bool toggle;

    public virtual void Start()
    {
        // localPosition is used throughout, so StartingPosition and both borders are measured in
        // the parent's space.
        Vector3 pos = this.transform.localPosition;
        pos.x = StartingPosition;
        this.transform.localPosition = pos;
    }

    public virtual void FixedUpdate()
    {
        if (this.transform.localPosition.x <= BackBorder) toggle = false;
        if (this.transform.localPosition.x >= FrontBorder) toggle = true;
        // Rotation here is RotationSpeed degrees per physics step and is not scaled by time.
        if (!toggle)
        {
            Vector3 pos = this.transform.localPosition;
            pos.x = pos.x + Speed;
            this.transform.localPosition = pos;
            this.transform.Rotate(new Vector3(0, 1, 0) * RotationSpeed, Space.Self);
        }
        if (toggle)
        {
            Vector3 pos = this.transform.localPosition;
            pos.x = pos.x - Speed;
            this.transform.localPosition = pos;
            this.transform.Rotate(new Vector3(0, -1, 0) * RotationSpeed, Space.Self);
        }
    }

    public virtual IEnumerator OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "Orange")
        {
            GameFunctions.LockPause();
            SoundManager.PlaySound(SoundManager.SoundManagerInstance.Saw);
            this.GetComponent<Collider>().isTrigger = false;
            // Only a CutAxis of exactly X gives an X cut; every other value cuts along Y.
            if (CutAxis == "X") GameFunctions.CutVertical("X");
            else GameFunctions.CutVertical("Y");
            yield return new WaitForSeconds(4);
            StartCoroutine(GameFunctions.LooseLife());
        }
    }
}
