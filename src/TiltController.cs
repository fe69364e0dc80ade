/*
 * Moves this object in its x–y plane from device tilt measured against the reading taken at Start,
 * then clamps its position to fixed ranges.
 */
using UnityEngine;

public class TiltController : MonoBehaviour
{
	public float objectSpeed;
	public Vector2 xRestriction;
	public Vector2 yRestriction;
	public bool xInvert = false;
	public bool yInvert = false;
	
	private Vector3 startForce;
	private Vector3 newDir;
	private Vector3 restrictedPos;
	private Transform movingObject;
	private float initUpDown;
	// Use this for initialization
	void Start ()
	{	
		movingObject = transform;
		startForce = Input.acceleration;
		// z is nudged away from zero, as in Update, so the neutral angle stays finite.
		if(startForce.z == 0)
			startForce.z = 0.0001f;
		initUpDown = Mathf.Atan(startForce.x/startForce.z);
		if(startForce.z >= 0)
			initUpDown += Mathf.PI;
		
	}
	
	// Update is called once per frame
	void Update ()
	{	
		Vector3 tempForce = Input.acceleration;
		if(tempForce.z == 0)
			tempForce.z = 0.0001f;
		// With acceleration (0.5, 0, -0.866) the ratio is -0.577, so upDown is about -0.52; if
		// Start read (0, 0, -1), initUpDown is 0 and newUpDown becomes about 0.52.
		float upDown = Mathf.Atan(tempForce.x/tempForce.z);
		float leftRight = Mathf.Atan(tempForce.y/tempForce.z);
		
		if(tempForce.z >= 0)
			upDown+= Mathf.PI;
		
		if(tempForce.z > 0)
			leftRight*=-1;
		
		float newUpDown = initUpDown - upDown;
		float newLeftRight = leftRight;
		
		if(xInvert)
			newUpDown *=-1;
		if(yInvert)
			newLeftRight*=-1;
		
		newDir.x = newLeftRight;
		newDir.y = newUpDown;
		
		newDir *= Time.deltaTime;
		
		//Actually move object.
		movingObject.transform.Translate(newDir * objectSpeed);

		// Each range is read as (min, max); restrictedPos.z is never assigned, so the object's z
		// is set to 0 every frame.
		restrictedPos.x = Mathf.Clamp(movingObject.position.x,xRestriction.x,xRestriction.y);
		restrictedPos.y = Mathf.Clamp(movingObject.position.y,yRestriction.x,yRestriction.y);
		
		movingObject.position = restrictedPos;
	}
}
