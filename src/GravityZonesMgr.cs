/*
 * On Awake it finds every active GravityZone and passes each one the shared centric-gravity and
 * jump multipliers set on this component.
 */
using UnityEngine;

public class GravityZonesMgr : MonoBehaviour
{
    [HideInInspector]
    public GravityZone[] gravityZones;
	
    public float centricGravityMultp = 3f;
    public float jumpMultp = 1.3f;

    public GravityZonesMgr()
    {
    }

    void Awake()
    {
        gravityZones = FindObjectsOfType(typeof(GravityZone)) as GravityZone[];
        foreach (var gZone in gravityZones)
        {
            gZone.SetGravityZone(centricGravityMultp, jumpMultp);
        } 
    }

    private void SetGravity()
    {
    }
}
