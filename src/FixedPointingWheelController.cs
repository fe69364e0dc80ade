/*
 * Reports whether the attached WheelCollider touches ground, and its rpm; IsGrounded returns false
 * while the collider is missing.
 */
using UnityEngine;

public class FixedPointingWheelController : MonoBehaviour {
	private WheelCollider wheelColl;


	private void Start () {
		wheelColl = GetComponent<WheelCollider>();
	}
	
	public bool IsGrounded(){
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
}
