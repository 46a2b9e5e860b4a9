/*
 * Moves a rigidbody ball forward once a three-second countdown ends, steering it with the left and
 * right keys. Static flags share state with other code: MaxSpeed caps the forward push, SpeedUp
 * adds extra forward force until the ball reaches 30, and the first collision turns on a steady
 * downward force.
 */
using UnityEngine;

[System.Serializable]
public class BallBehaviour : MonoBehaviour
{
    [System.NonSerialized] public static bool start;
    [System.NonSerialized] public static bool SpeedUp;
    [System.NonSerialized] public static bool gravity;
    [System.NonSerialized] public static int MaxSpeed;
    [System.NonSerialized] public static int TempMaxSpeed;
    public int Velocity;
    public int LocalMaxSpeed;

    public System.Collections.IEnumerator Start()
    {
        // WaitForSeconds runs on scaled time, so a leftover timeScale of 0 would stall the
        // countdown forever.
        Time.timeScale = 1;
        start = false;
        MaxSpeed = LocalMaxSpeed;
        yield return new WaitForSeconds(3);
        start = true;

        if (Application.platform == RuntimePlatform.Android)
            GetComponent<AndroidMotion>().enabled = true;
    }

    public void FixedUpdate()
    {
        if (start)
        {
            // The cast truncates, so 29.9 becomes 29 and the push continues.
            Velocity = (int)GetComponent<Rigidbody>().velocity.z;
            
            if (Velocity <= MaxSpeed)
                GetComponent<Rigidbody>().AddForce(Vector3.forward *Time.deltaTime* 1000);

            if (Input.GetKey("left")) GoLeft();
            if (Input.GetKey("right")) GoRight();
        }
        if (Input.GetKey("escape")) Application.Quit();

        if (SpeedUp) Speed();
        // Velocity is only refreshed after the countdown, so before that it keeps its last stored
        // value.
        if (Velocity >= 30) SpeedUp = false;
        if (gravity) Gravity();

    }

    public void OnCollisionEnter(Collision col)
    {
        gravity = true;
    }

    public void DeactivateButtons(float seconds)
    {
    }

    public void GoLeft()
    {
        GetComponent<Rigidbody>().AddForce(Vector3.left * 17);
    }

    public void GoRight()
    {
        GetComponent<Rigidbody>().AddForce(Vector3.right * 17);
    }

    public void Speed()
    {
        GetComponent<Rigidbody>().AddForce(Vector3.forward * 300);
    }
    public void Gravity()
    {
        GetComponent<Rigidbody>().AddForce(Vector3.down * 14);
    }

    public void Main() {}
}
