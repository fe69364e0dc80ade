/*
 * Drives a chase camera that follows a target, picking one behaviour per frame in LateUpdate from
 * the lock flag, the overview flag, the game status and the film mode. During play, the goal
 * position is the target plus cameraOffset, which eases toward a distance chosen from the cart's
 * speed. That distance can be overridden by obstacle, special or fixed offsets and is pushed
 * against the gravity direction. On a positive game end the camera instead eases into a
 * device-specific end shot, timed with real time. Init must run before play, because the distance
 * offsets stay zero until it sets them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CameraScrolling : MonoBehaviour
{

	[HideInInspector]
	Transform transform;
	public Transform target;
	public float springiness = 1.9f;
	/// <summary>
	/// Rate used by the position lerps; it starts at 4 and becomes springiness once Init calls
	/// ResetSpringiness.
	/// </summary>
	private float actualSpringiness = 4f;
	
	public Vector3 cameraOffset;
	private Vector3 oriCameraOffset;

	public bool smoothLookAt;
	public float normalLookAtDamping = 6f;
	public float normalDistSpringiness = 2f;
	public float slowLookAtDamping = 3f;
	public float slowDistSpringiness = 1f;
	public float lookAtDamping = 6f;
	public float distSpringiness = 2f;
	public float distToUnlockCameraScroll = 30f;

	
	private bool overviewIsActive = false;
	
	private Vector3 nearOffset;
	private Vector3 farOffset;
	private Vector3 veryFarOffset;
	private Vector3 obstacleOffset;
	private Vector3 specOffset;
	private Vector3 easyCameraOffset;
	private float gravityOffsetFac = 5f;
	
	private Vector3 gameEndOffset = new Vector3(7.66f, -0.43f, -6.29f);
	private Vector3 gameEndRotOffset = new Vector3(8.3f, -70.11f, 8.97f);
	private Vector3 gameEndRotOffsetWideAngle = new Vector3(13.6f, -81.65f, 7.63f);
	private Vector3 gameEndOffsetGen5 = new Vector3(7.76f, -0.52f, -7.76f);
	private Vector3 gameEndOffsetIPad = new Vector3(6.04f, -0.6f, -5.59f);
	
	private float farSwitchVel = 50f;
	private float veryFarSwitchVel = 65f;
	
	private Vector3 actualOffset;
	
	private CartController cartCtrl;
	
	private bool lockCamera;
	
	private float myDeltaTime;
	private float lastRealTimeSinceStartup;
	
	

	public float springMult = 2f;

	public float shakeTime = 0.4f;
	public float shakeDist = 0.3f;
	
	private bool isSpecOffset;
	private bool isObstacleOffset;




	public OverviewCamera overviewCamera;
	public Camera textCamera;
	public Vector3 newOffset;
	private bool doFilmjAggy = false;
	private float veryFarSwitchVelNoGravity;
	private float farSwitchVelNoGravity;
	
	private bool fixedCameraActive = false;


	private float fieldOfViewWideAngle = 85.0f;
	private float fieldOfViewNormal = 60.0f;
	private float fovStep = 4.0f;

	private float newFieldOfView;

	void Awake()
	{
	    transform = base.transform;
		oriCameraOffset = cameraOffset;
		
		actualOffset = nearOffset;
		lookAtDamping = normalLookAtDamping;
		distSpringiness = normalDistSpringiness;
		
		// GameMgr.Inst must already exist when Awake runs, because the cart controller is cached
		// here.
		cartCtrl = GameMgr.Inst.cartCtrl;

		SetFilmjAggyOffsetDefault();

		// The camera stays still until UnlockCamera is called, since LateUpdate returns early
		// while this is set.
		lockCamera = true;
	}

	void Start()
	{
		if (GameMgr.Inst.GetDeviceGeneration() == GameMgr.iDevice.iPad)
		{
			camera.fieldOfView = 70f;
		}
	}


	public void Init()
	{
		smoothLookAt = true;
		nearOffset = new Vector3(0, 0, -15);
		farOffset = new Vector3(0, 0, -18);
		veryFarOffset = new Vector3(0, 0, -23);
		obstacleOffset = new Vector3(0, 0, -50);
		easyCameraOffset = new Vector3(0, 0, -50);
		veryFarSwitchVel = 65f;
		farSwitchVel = 20f;
		veryFarSwitchVelNoGravity = 30f;
		farSwitchVelNoGravity = 10f;
		gravityOffsetFac = 5f;
		springiness = 1.9f;
		
		

		UnsetPortalOffset();
		UnSetObstacleOffest();
	}

	public void SetOverviewCamera(OverviewCamera overviewCam)
	{
		overviewCamera = overviewCam;
    	SetToOverviewCamera();
	}

	public void UnlockCamera()
	{
		lockCamera = false;
	}

    /// <summary>
    /// LateUpdate runs after the target has moved this frame, so the camera follows its final
    /// position.
    /// </summary>
    private void LateUpdate() 
	{
		
		if (lockCamera)
		{
			return;
		}

		if (overviewIsActive)
		{
			GoToOverviewCamera();
		}
		else if (GameMgr.Inst.ActualGameStatus == GameStatus.Playing || GameMgr.Inst.ActualGameStatus == GameStatus.Ready || ((GameMgr.Inst.ActualGameStatus == GameStatus.Ended || GameMgr.Inst.ActualGameStatus == GameStatus.Ending) && !GameMgr.Inst.gameHasPositivelyEnded))
		{
   			// The lerp factor is deltaTime times the rate, for example 0.016 * 1.9 ≈ 0.03, so each
   			// frame closes about 3% of the remaining gap.
   			transform.position = Vector3.Lerp(transform.position, GetGoalPosition(), Time.deltaTime * actualSpringiness);
			
			if (smoothLookAt)
			{
				transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(target.position - transform.position), Time.deltaTime * lookAtDamping);
			}
			else
			{
				transform.LookAt(target);
			}
			// Keeps the real-time stamp current so the first end-shot frame gets a small delta.
			lastRealTimeSinceStartup = Time.realtimeSinceStartup;
		}
		else if (GameMgr.Inst.ActualGameStatus == GameStatus.Ended || GameMgr.Inst.ActualGameStatus == GameStatus.Ending)
		{
            // Real time is used here instead of Time.deltaTime, so the move does not depend on
            // Time.timeScale.
            myDeltaTime = Time.realtimeSinceStartup - lastRealTimeSinceStartup;
            lastRealTimeSinceStartup = Time.realtimeSinceStartup;
            // Frames more than 0.1 s after the previous one are skipped rather than taking one
            // large step.
            if (myDeltaTime < 0.1f)
            {
				if (GameMgr.Inst.GetDeviceGeneration() == GameMgr.iDevice.iPad)
				{
		            // At 60 fps with rate 1.9, the factor is 0.016 * 1.9 / 0.4 ≈ 0.076 per frame
		            // toward the end shot.
		            transform.position = Vector3.Lerp(transform.position, target.position + gameEndOffsetIPad, myDeltaTime * actualSpringiness / 0.4f);
				}
				else if (GameMgr.Inst.GetDeviceGeneration() == GameMgr.iDevice.gen5G)
				{
		            transform.position = Vector3.Lerp(transform.position, target.position + gameEndOffsetGen5, myDeltaTime * actualSpringiness / 0.4f);
				}
				else
				{
		            transform.position = Vector3.Lerp(transform.position, target.position + gameEndOffset, myDeltaTime * actualSpringiness / 0.4f);
				}
				
				if (GameMgr.Inst.wideAngle)
				{
					transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(gameEndRotOffsetWideAngle), myDeltaTime * actualSpringiness / 1.3f);
				}
				else
				{
					transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(gameEndRotOffset), myDeltaTime * actualSpringiness / 1.3f);
				}
            }
		}
		else if (doFilmjAggy)
		{
			myDeltaTime = Time.realtimeSinceStartup - lastRealTimeSinceStartup;
			lastRealTimeSinceStartup = Time.realtimeSinceStartup;
			if (myDeltaTime < 0.1)
			{
				transform.position = Vector3.Lerp(transform.position, target.position + newOffset, myDeltaTime * actualSpringiness / 1.5f);
				transform.rotation = Quaternion.identity;
			}
		}
	}

	/// <summary>
	/// Picks a base offset from speed, then applies the overrides in order, so the special offset
	/// beats the obstacle offset. Example in a gravity zone: at speed 25, the speed is above 20 but
	/// not above 65, so farOffset (0,0,-18) is used.
	/// </summary>
	private void SetOffsetDist(float vel)
	{
		if (fixedCameraActive)
		{
			// While the fixed camera is active, the speed and the override flags are ignored.
			actualOffset = easyCameraOffset;
		}
		else
		{
			if (GameMgr.Inst.gravityMgr.isInGravityZone)
			{
				if (vel > veryFarSwitchVel)
				{
					actualOffset = veryFarOffset;
					// Going faster than the very-far threshold drops the obstacle offset until it
					// is set again.
					isObstacleOffset = false;
				}
				else if (vel > farSwitchVel)
				{
					actualOffset = farOffset;
				}
				else
				{
					actualOffset = nearOffset;
				}
			}
			else
			{			
				if (vel > veryFarSwitchVelNoGravity)
				{
					actualOffset = veryFarOffset;
					isObstacleOffset = false;
				}
				else if (vel > farSwitchVelNoGravity)
				{
					actualOffset = farOffset;
				}
				else
				{
					actualOffset = nearOffset;
				}
			}
			
			if (isObstacleOffset)
			{
				actualOffset = obstacleOffset;
			}
			
			if (isSpecOffset)
			{
				actualOffset = specOffset;
			}
		}
		
		// The offset is shifted against gravity. With mainGravity pointing down and a factor of 5,
		// (0,0,-18) becomes (0,5,-18), which puts the camera above the target. The result is eased
		// at distSpringiness.
		cameraOffset = Vector3.Lerp(cameraOffset, actualOffset - Vector3.Normalize(CommonStuff.mainGravity) * gravityOffsetFac, Time.deltaTime * distSpringiness);
	}

	public void SetSpecOffset(float dist)
	{
		SetSpecOffset(dist, 1.0f, false);
	}

	/// <summary>
	/// The distance goes on z, and the springiness is scaled by the multiplier. Calls are ignored
	/// while the fixed camera is active.
	/// </summary>
	public void SetSpecOffset(float dist, float newSpringinessMult, bool autoUnset)
	{
		if (!fixedCameraActive)
		{
			specOffset = new Vector3(0, 0, dist);
			isSpecOffset = true;
			actualSpringiness = springiness * newSpringinessMult;
			
			if(autoUnset)
			{
				// Stopping the coroutine first restarts its one-second timer when calls repeat.
				StopCoroutine("EndPortalOffset");
				StartCoroutine("EndPortalOffset");
			}
		}
	}

	public void UnsetSpecOffset()
	{
		if (!fixedCameraActive)
		{
			isSpecOffset = false;
			ResetSpringiness();
		}
	}

	private IEnumerator EndPortalOffset()
	{
		yield return new WaitForSeconds(1f);
		UnsetPortalOffset();
	}

	private void UnsetPortalOffset()
	{
		isSpecOffset = false;
		ResetSpringiness();
	}

	/// <summary>
	/// Also updates cameraOffset as a side effect, so each call advances the offset easing.
	/// </summary>
	Vector3 GetGoalPosition()
	{
		SetOffsetDist(cartCtrl.GetActualVel());

		return target.position + cameraOffset;
	}

	/// <summary>
	/// Must be started as a coroutine. It enables the obstacle offset after 0.2 s.
	/// </summary>
	public IEnumerator SetObstacleOffest()
	{
		yield return new WaitForSeconds(0.2f);
		isObstacleOffset = true;
	}

	public void UnSetObstacleOffest()
	{
		isObstacleOffset = false;
	}

	void Shake()
	{
		StartCoroutine(ShakeCoroutine());
	}
	
	/// <summary>
	/// Flips the vertical offset sign on each step. With a shakeTime of 0.4 there are about ten
	/// steps, 0.04 s apart, each moving ±0.9 around the goal.
	/// </summary>
	IEnumerator ShakeCoroutine()
	{
		float startTime = Time.time;
		while (Time.time < startTime + shakeTime)
		{
			shakeDist = -shakeDist;
			transform.position = Vector3.Lerp(transform.position, GetGoalPosition() + new Vector3(0, shakeDist * 3, 0), Time.deltaTime * 100);
			yield return new WaitForSeconds(shakeTime/10);
		}
	}
	
	public void SetAudioListenerPause(bool pauseStatus)
	{
		AudioListener.pause = pauseStatus;
	}

	public void CenterXY()
	{
		cameraOffset = new Vector3(0, 0, oriCameraOffset.z);
	}

	/// <summary>
	/// A zero original offset is never restored.
	/// </summary>
	public void ResetXY()
	{
		if (oriCameraOffset != Vector3.zero)
		{
			cameraOffset = oriCameraOffset;
		}
	}
	
	public void SetSlowLookAt(bool doSet)
	{
		if (doSet)
		{
			lookAtDamping = slowLookAtDamping;
			distSpringiness = slowDistSpringiness;
		}
		else
		{
			lookAtDamping = normalLookAtDamping;
			distSpringiness = normalDistSpringiness;
		}
	}

	private void GoToOverviewCamera()
	{
		// Eases toward the overview camera at factor 5 until it is within 0.01 units.
		if (Vector3.Distance(transform.position, overviewCamera.transform.position) > 0.01f)
		{
			transform.position = Vector3.Lerp(transform.position, overviewCamera.transform.position, Time.deltaTime * 5f);
		}
	}

	private void SetToOverviewCamera()
	{
		transform.position = overviewCamera.transform.position;
	}

	public void ToOverview(bool status)
	{
		overviewIsActive = status;
		
		if (status)
		{
			transform.rotation = Quaternion.identity;
			textCamera.gameObject.SetActive(status);
			// On iPad this value is replaced with 1.4 times the size. Since OverviewCamera already
			// scales by 1.11, the total is about 1.55 times the overview camera's size.
			textCamera.orthographicSize = overviewCamera.GetOrthographicSize();

            if (GameMgr.Inst.GetDeviceGeneration() == GameMgr.iDevice.iPad)
            {
                textCamera.orthographicSize = overviewCamera.GetOrthographicSize() * 1.4f;
            }
		}
		else
		{
			textCamera.gameObject.SetActive(status);
		}
	}
	
	public void ResetSpringiness() 
	{
		actualSpringiness = springiness;
	}
	
	public void SetSpringiness(float newVal)
	{
		actualSpringiness = newVal;
	}
	
	public void FilmJaggy(bool status)
	{
		doFilmjAggy = status;
		if (status)
		{
			// The cart is locked only when film mode is switched on; switching it off does not
			// unlock it here.
			GameMgr.Inst.cartCtrl.LockCart();
		}
	}

	public void SetFilmjAggyOffsetDefault()
	{
		newOffset = new Vector3(4, -0.5f, -10);
	}
	
	public void SetFilmjAggyOffset(Vector3 offset)
	{
		newOffset = offset;
	}
	

	public void SetFixedCamera(bool newState)
	{
		fixedCameraActive = newState;
	}
		
	public void SetWideAngle(bool doSet)
	{
		// Stopping by name also ends the running chain, because each step restarts itself by name.
		StopCoroutine("ChangeFieldOfView");
		if (doSet)
		{
			StartCoroutine("ChangeFieldOfView", fieldOfViewWideAngle);
		}
		else
		{
			StartCoroutine("ChangeFieldOfView", fieldOfViewNormal);
		}
	}
	
	/// <summary>
	/// Each step waits for the end of the frame and closes fovStep * deltaTime of the gap, about 6%
	/// at 60 fps. It then snaps and stops once Approximately matches.
	/// </summary>
	private IEnumerator ChangeFieldOfView(float selectedFieldOfView)
	{
		yield return new WaitForEndOfFrame();
		
		camera.fieldOfView = Mathf.Lerp(camera.fieldOfView, selectedFieldOfView, fovStep * Time.deltaTime);
		
		if (Mathf.Approximately(camera.fieldOfView, selectedFieldOfView))
		{
			camera.fieldOfView = selectedFieldOfView;
			yield break;
		}
		else
		{
			StartCoroutine("ChangeFieldOfView", selectedFieldOfView);

		}
	}

}
