/*
 * Shows or hides its own GameObject and sets its world rotation; it starts hidden.
 */
using UnityEngine;

public class GravityIndicator : MonoBehaviour
{
    public GravityIndicator()
    {
    }

    void Start()
    {
        Activate(false);
    }

    public void Activate(bool activate)
    {
        transform.gameObject.SetActive(activate);
    }

    public void SetRotation(Quaternion rot)
    {
        transform.rotation = rot;
    }
}
