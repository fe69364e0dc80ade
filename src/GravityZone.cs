using UnityEngine;
using System;

public class GravityZone : MonoBehaviour {
	
	public GravityType gravityType = GravityType.centric;	//type of gravity
	public float gMultp = 4.0f;//gravity multiplier, intensity of gravity
	public float jumpGMultp = 1.3f; // how strong is the gravity applied during jump
	/// <summary>
	/// HideInInspector has no effect here because the field is private and not serialized anyway.
	/// </summary>
	[HideInInspector]
	private float rotationAidGMult = 12.0f; // good number for a gravity multiplier to auto up-align the cart
	public bool fixedGravity = false; // zone has always the same gravity
	public bool inverse = false; // inverse
	public Transform gravityCenter = null;	//center of gravity in case of centric gravity type
	[HideInInspector]
	public Vector3 centricGPoint;	//position in case of a centric zone where gravity is pointing to
	private bool gZoneActive = false;	//a gravity is set
	private Vector3 zoneGPoint;		//position gravity is located, not used if gravity is centric
	[HideInInspector]
	public Vector3 gLookingVector;
	
	/// <summary>
	/// zoneGPoint is taken from centricGPoint before centricGPoint is set below, so for centric
	/// zones it holds whatever value was serialized. The rest of the code reads the live gravity
	/// point through centricGPoint.
	/// </summary>
	void Start () {
		//set zoneGPoint depending on gravity type
		switch(gravityType) {
		case GravityType.centric:
			zoneGPoint = centricGPoint;
			break;
		case GravityType.left:
			zoneGPoint = Vector3.left;
			break;
		case GravityType.right:
			zoneGPoint = Vector3.right;
			break;
		case GravityType.up:
			zoneGPoint = Vector3.up;
			break;
		case GravityType.down:
			zoneGPoint = Vector3.down;
			break;
		}
		// The centric point is the gravityCenter if one is assigned, otherwise the zone's own
		// position.
		if(gravityCenter) {
			centricGPoint = gravityCenter.position;
		} else {
			centricGPoint = this.transform.position;
		}
	}
	
	/// <summary>
	/// Zones marked fixedGravity ignore global changes and keep their Inspector values.
	/// </summary>
	public void SetGravityZone ( float centricGravityMultp, float jumpMultp ) {
		if(!fixedGravity) {
			gMultp = centricGravityMultp;
			jumpGMultp = jumpMultp;
		}
	}
	
	public Vector3 GetZoneGPoint () {
		return zoneGPoint;
	}
	
	public float GetRotationAidGMult () {
		return rotationAidGMult;
	}
	
	/*******************TRIGGERS*******************/
	void OnTriggerEnter ( Collider coll ) {
		// Enter and exit are reported in pairs to gravityMgr, which decides which zone is active.
		if( coll.Equals(GameMgr.Inst.cartCollider) ) {
			GameMgr.Inst.gravityMgr.InformGravityZoneEnter(this);
		}
	}
	
	void OnTriggerExit ( Collider coll ) {
		if( coll.Equals(GameMgr.Inst.cartCollider) ) {
			GameMgr.Inst.gravityMgr.InformGravityZoneExit(this);
		}
	}
	
	/*****************Gizmos*******************/
	void OnDrawGizmos () {
		// Only fixed zones are drawn, to set them apart in the editor.
		if(fixedGravity) {
			Gizmos.color = new Color(1.0f, 0.7f, 0.6f, 0.5f);
			Gizmos.DrawCube(transform.position, new Vector3(6.0f, 6.0f, 15.0f));
		}
	}
}
