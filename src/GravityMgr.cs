/*
 * Keeps CommonStuff.mainGravity and an indicator transform in step with the gravity zones the cart
 * is inside. Zone enter and exit callbacks maintain a count plus the current and previous zone; a
 * zone either sets a fixed direction from its transform or, when centric, makes Update recompute
 * gravity relative to a point each frame. Update also raycasts from the cart along gravity to the
 * track, allowing jumps by distance and, inside zones, scaling gravity by that distance.
 * ResetGravitySettings restores base down or up gravity once no zones remain.
 */
using UnityEngine;

public class GravityMgr : MonoBehaviour
{
	public AudioSource enterZoneAudio;
	public AudioSource exitZoneAudio;

    private GravityType baseGType = GravityType.down;

    public Transform actualGravity;
	
	public Vector3 actualBaseGravity;

    GravityZone actualGZone;
    GravityZone previousGZone;

    int gZoneCount;

    bool centricGActive;
    public float nearGMultiplier = 0.2f;
    private Vector3 gLookingVector;

    bool inExternalGravity;

    public LayerMask trackMask;
	
	RaycastHit cartToTrackHit;
	Ray cartToTrackRay;
	public float distToTrack;
	
	public bool isInGravityZone;
	
    /// <summary>
    /// Reset values for the two base types; ResetGravitySettings stores the chosen magnitude in
    /// gMagnitude, which zones then reuse.
    /// </summary>
    Vector3 downGravity = new Vector3(0, -15.81f, 0);
    Vector3 upGravity = new Vector3(0, 9.81f, 0);
	float gMagnitude;
	
	Quaternion rot;

    /// <summary>
    /// Static world-space down direction, refreshed by SetActualGravityDirection.
    /// </summary>
    public static Vector3 gravityDownDirection;

    public GravityMgr()
    {
    }

    void Start()
    {

    }

    void Update()
    {
		SetActualGravityDirection();

        if (centricGActive)
        {
            this.CentricG();
        }
		
		cartToTrackRay.origin = GameMgr.Inst.cart.transform.position;
		cartToTrackRay.direction = CommonStuff.mainGravity.normalized;
		
		// Ray of up to 20 units against trackMask only; the hit collider is checked below before
		// the distance is used.
		Physics.Raycast(cartToTrackRay, out cartToTrackHit, 20, trackMask);
		distToTrack = cartToTrackHit.distance;
		
		if (gZoneCount > 0)
		{
			isInGravityZone = true;
			
			if (cartToTrackHit.collider)
			{
				if (TrackMgr.Inst.track.canJumpInAir)
				{
					// Tracks that allow air jumps permit a jump within 8 units of the track; other
					// tracks within 4.
					if (distToTrack < 8)
					{
						GameMgr.Inst.cartCtrl.canJump = true;
					}
					else
					{
						GameMgr.Inst.cartCtrl.canJump = false;
					}
				}
				else  if (distToTrack < 4)
				{
					GameMgr.Inst.cartCtrl.canJump = true;
				}
				else
				{
					GameMgr.Inst.cartCtrl.canJump = false;
				}
				
				// Uses the unscaled actualBaseGravity so the scaling never compounds: 1 unit gives
				// ×0.5, 0.2 units clamps to ×0.2, 3 units clamps to ×1.2.
				CommonStuff.mainGravity = actualBaseGravity * Mathf.Clamp(distToTrack / 2f, 0.2f, 1.2f);
			}
			else
			{
				GameMgr.Inst.cartCtrl.canJump = false;
			}
		}
		else
		{
			isInGravityZone = false;
			GameMgr.Inst.cartCtrl.canJump = false;
		}
    }

    public void CentricG()
    {
        // Direction from the zone's centric point to the cart, scaled by gMagnitude and the zone
        // multiplier; a non-inverse zone negates it to pull toward the point.
        gLookingVector = GameMgr.Inst.cartCtrl.transform.position - actualGZone.centricGPoint;
        gLookingVector = Vector3.Normalize(gLookingVector) * gMagnitude * actualGZone.gMultp;
        if (actualGZone.inverse)
        {
            CommonStuff.mainGravity = gLookingVector;
        }
        else
        {
            CommonStuff.mainGravity = -gLookingVector;
        }
        actualBaseGravity = CommonStuff.mainGravity;
    }

    public void InformGravityZoneEnter(GravityZone gz)
    {
        previousGZone = actualGZone;
        actualGZone = gz;
        this.ActivateGZone(gz);
        gZoneCount++;
    }

    public void InformGravityZoneExit(GravityZone gz)
    {
        // Leaving the current zone falls back to the previous one; only one level of history is
        // kept.
        if (gz.Equals(actualGZone))
        {
            actualGZone = previousGZone;
        }
        previousGZone = gz;

        this.ActivateGZone(actualGZone);

        gZoneCount--;
        // Once the count reaches zero or below, base gravity is restored and the count is reset to
        // 0.
        if (gZoneCount <= 0)
        {
            this.ActivateGZone(null);
            this.ResetGravitySettings();
        }
    }

    public void SetGravityType(GravityType gType)
    {
        baseGType = gType;
    }

    public void ResetGravitySettings()
    {
        switch (baseGType)
        {
            case GravityType.down:
                CommonStuff.mainGravity = downGravity;
                break;
            case GravityType.up:
                CommonStuff.mainGravity = upGravity;
                break;
        }
        actualBaseGravity = CommonStuff.mainGravity;
		gMagnitude = CommonStuff.mainGravity.magnitude;
		SetActualGravityDirection();
        GameMgr.Inst.cartCtrl.SetGravityMult(1);
        centricGActive = false;
        gZoneCount = 0;
    }

    private void ActivateGZone(GravityZone gz)
    {
        if (gz)
        {
            GameMgr.Inst.cartCtrl.SetGravityMult(actualGZone.jumpGMultp);
				
            if (gz.gravityType == GravityType.centric)
            {
                centricGActive = true;
            }
            else
            {
                // The zone's local down turned into world space, so rotating the zone object
                // rotates gravity.
                CommonStuff.mainGravity = gz.transform.TransformDirection(Vector3.down) * gMagnitude * gz.gMultp;
                actualBaseGravity = CommonStuff.mainGravity;
                centricGActive = false;
            }
        }
        else
        {
            this.ResetGravitySettings();
        }
    }
	
	void SetActualGravityDirection()
	{
		// Only the z angle is kept, so the indicator turns in the XY plane alone.
		rot.SetFromToRotation(Vector3.down, CommonStuff.mainGravity.normalized);
		rot = Quaternion.Euler(0, 0, rot.eulerAngles.z);
		actualGravity.rotation = rot;
		gravityDownDirection = actualGravity.TransformDirection(Vector3.down);
	}
}
