/*
 * Keeps the object turned to match the current gravity. At most every 0.02 seconds, it resets to
 * baseRotation and then turns by the rotation from straight down to
 * GravityMgr.gravityDownDirection.
 */
using UnityEngine;

public class Rotator : MonoBehaviour
{
    public Vector3 baseRotation = new Vector3(0, 0, 270);
    private float lastTime;
    private float step = .02f;

    void Start()
    {

    }

    void Update()
    {
        if (Time.time - lastTime > step)
        {
            lastTime = Time.time;
            // Resetting first keeps the gravity turns from adding up across updates.
            transform.rotation = Quaternion.Euler(baseRotation);
            // When gravity points straight down, this adds no turn, and the result is exactly
            // baseRotation.
            transform.rotation *= Quaternion.FromToRotation(Vector3.down, GravityMgr.gravityDownDirection);
        }

    }

}
