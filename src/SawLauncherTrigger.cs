/*
 * Once its trigger is entered, launches pooled saws from its parent every LaunchTimeStep seconds.
 * Every half second it checks whether the parent has fallen behind the camera.
 */
using System;
using UnityEngine;

[Serializable]
public class SawLauncherTrigger : MonoBehaviour
{
    public float LaunchTimeStep;
    public float SawSpeed;

    public virtual void OnTriggerEnter()
    {
        InvokeRepeating("SawLaunch", 0f, LaunchTimeStep);
        InvokeRepeating("Deactivate", 0f, 0.5f);
    }

    public virtual void SawLaunch()
    {
        ObjectPool.Saw[ObjectPool.SawCounter].transform.position = this.transform.parent.transform.position;
        // Half of the saw's width is kept inside each edge. Parent bounds from -4 to 4 with a saw
        // 2 wide give a random X from -3 to 3.
        float min_x = this.transform.parent.GetComponent<Collider>().bounds.min.x + ObjectPool.Saw[ObjectPool.SawCounter].GetComponent<Collider>().bounds.size.x / 2;
        float max_x = this.transform.parent.GetComponent<Collider>().bounds.max.x - ObjectPool.Saw[ObjectPool.SawCounter].GetComponent<Collider>().bounds.size.x / 2;
        float rand = UnityEngine.Random.Range(min_x, max_x);
        Vector3 pos = ObjectPool.Saw[ObjectPool.SawCounter].transform.position;
        pos.x = rand;
        ObjectPool.Saw[ObjectPool.SawCounter].transform.position = pos;
        ObjectPool.Saw[ObjectPool.SawCounter].GetComponent<Saw>().enabled = true;
        ObjectPool.Saw[ObjectPool.SawCounter].GetComponent<Saw>().Speed = SawSpeed;
        // Saws are taken round-robin from the pool. With five saws the counter goes 0 to 4 and
        // then wraps to 0, reusing the oldest saw.
        if (ObjectPool.SawCounter < ObjectPool.Saw.Length - 1) ObjectPool.SawCounter++;
        else ObjectPool.SawCounter = 0;
    }

    public virtual void Deactivate()
    {
        if (!(this.transform.parent.transform.position.z >= Camera.main.transform.position.z))
        {
            this.transform.parent.gameObject.SetActive(false);
        }
    }
}
