using System;
using UnityEngine;

[Serializable]
public class RotatingPlank : MonoBehaviour
{
    public float RotateTo;
    public float RotateTime;

    int id;

    public virtual void OnBecameVisible()
    {
        // Keeps the tween id so that going off screen pauses this swing and coming back resumes it.
        if (LeanTween.isTweening(id)) LeanTween.resume(id);
        else id = LeanTween.rotateZ(this.gameObject, RotateTo, RotateTime).setLoopPingPong().id;
    }

    public virtual void OnBecameInvisible()
    {
        LeanTween.pause(id);
    }
}
