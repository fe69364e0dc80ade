/*
 * Drives a wheel's visual model from its WheelCollider. Each frame it takes the collider's rpm
 * while grounded, spins that rpm down while airborne, turns the render transform by it and then
 * keeps only its world z angle. Other scripts read the resulting rpm and grounding, lock rotation,
 * or reset the wheel on death.
 */
using UnityEngine;

public class WheelController : MonoBehaviour {
	public Transform wheelRend;
	public WheelCollider wheelColl;
	public float radius;
	public static float fasterRPM;

	private float actualRpm;
	private float lastRpm;
	/// <summary>
	/// Static, so every wheel shares it: the rpm lost per frame while airborne.
	/// </summary>
	private static float rpmDeceleration = 4f;
	private Quaternion wheelRendBaseRot;

	[HideInInspector]
	public Transform wheelRendTransform;
	
	private bool lockRotation;
	private float vel;
	
	void Start(){
		wheelRendTransform = wheelRend.transform;
		// Saved so that ShiftWheelOnDeath can restore the model's starting orientation.
		wheelRendBaseRot = wheelRend.localRotation;
	}
	
	public void Init(){
		gameObject.SetActive(true);
	}
	
	
	public bool IsGrounded(){
		if(wheelColl && wheelColl.isGrounded){
			return true;
		}
		else{
			return false;
		}
	}
	
	/// <summary>
	/// Uses the same test as IsGrounded.
	/// </summary>
	public bool IsGroundedForJump(){
		if(wheelColl && wheelColl.isGrounded){
			return true;
		}
		else{
			return false;
		}
	}
	
	public void ShiftWheelOnDeath(){
		// Turns off the collider's object and puts the model back to its base rotation with zero
		// rpm.
		wheelColl.gameObject.SetActive(false);
		wheelColl.isTrigger = false;
		wheelRend.localRotation = wheelRendBaseRot;
		actualRpm = 0;
	}
	
	private void SetActualRpm(){
		if(wheelColl.isGrounded){
			actualRpm = wheelColl.rpm;
		}
	}
	
	private void RotateWheel(){
				
		//rotate the wheel visual element
		if(lockRotation){
			// A locked wheel reports zero rpm, so sound that reads GetActualRpm goes quiet as
			// well.
			actualRpm = 0;
			return;
		}
		else{
			if(IsGrounded()){
				SetActualRpm();			
				lastRpm = actualRpm;
			}
			else{
				// In the air the last rpm is spun down by 4 per frame toward zero; a sign change
				// or zero stops it, and a step stops at zero, so it never overshoots into reverse.
				if(lastRpm * actualRpm <= 0){
					actualRpm = 0;
				}
				if(actualRpm > 0){
					actualRpm = Mathf.Max(actualRpm - rpmDeceleration, 0);
				 	lastRpm = actualRpm;
				}
				if(actualRpm < 0){
					actualRpm = Mathf.Min(actualRpm + rpmDeceleration, 0);
				 	lastRpm = actualRpm;
				}
			}			
			// Degrees this frame are rpm * 1.9 * deltaTime * timeScale; at 100 rpm, 60 fps and
			// timeScale 1 that is about 3.2 degrees.
			wheelRend.Rotate(Vector3.back,actualRpm * 1.9f * Time.deltaTime * Time.timeScale);
		}
	}
	
	public void LockWheelRotation(bool lockRot){
		lockRotation = lockRot;
	}
	
	private void SetRenderWheels(){
		// Drops the world x and y angles so the model only spins in the screen plane.
		wheelRendTransform.rotation = Quaternion.Euler(0, 0, wheelRendTransform.rotation.eulerAngles.z);
	}
	
	private void Update(){
		// Nothing updates until a collider is assigned.
		if(wheelColl){
			RotateWheel();
			SetRenderWheels();
		}
	}
	
	public float GetActualRpm(){
		return actualRpm;
	}
}
