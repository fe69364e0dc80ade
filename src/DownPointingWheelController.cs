/*
 * Each physics step turns this object toward the current gravity direction, and it reports
 * grounding and rpm from its WheelCollider.
 */
using UnityEngine;

public class DownPointingWheelController : MonoBehaviour {
	private WheelCollider wheelColl;

	[HideInInspector]
	private Transform transform;
	
	private Quaternion rot;
	
	private void Awake(){
		transform = base.transform;
	}
	
	private void Start () {
		wheelColl = GetComponent<WheelCollider>();
	}
	
	public bool IsGrounded(){
		// A missing collider counts as not grounded.
		if(wheelColl && wheelColl.isGrounded){
			return true;
		}
		else{
			return false;
		}
	}
	
	public float GetRpm(){
		return wheelColl.rpm;
	}
	
	private void FixedUpdate(){
		rot.SetFromToRotation(Vector3.down,GravityMgr.gravityDownDirection);		
		// Of the rotation from straight down to gravity, only its z Euler angle is kept, negated
		// and used as x, under a fixed 90 degree yaw.
		rot = Quaternion.Euler(-rot.eulerAngles.z, 90f, 0);
		transform.rotation = rot;
	}
}
