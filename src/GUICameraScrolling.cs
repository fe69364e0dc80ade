/*
 * Slides a GUI camera toward a goal transform and enables the menu swiper only when the camera is
 * near enough. Steps are throttled by real time to one per fixedDeltaTime, and each step uses
 * fixedDeltaTime, so speed does not depend on frame rate. GUIReached reports arrival within 100
 * units.
 */
using UnityEngine;

public class GUICameraScrolling : MonoBehaviour
{

	private float springiness = 6f;
	private float minDistanceToActivate = 100f;
	public Transform startPos;
	
	[HideInInspector]
	Transform transform;
	
	private Transform goalPos;
	

	private float lastExecTime;
	
	void Awake()
	{
		camera.enabled = true;
		transform = base.transform;
		goalPos = startPos;
	}
	
	
	void Update()
	{
		// Real time is used so the camera keeps moving when Time.timeScale changes.
		if (Time.realtimeSinceStartup - lastExecTime >= Time.fixedDeltaTime)
		{
			lastExecTime = Time.realtimeSinceStartup;
		
			if (Vector3.Distance(transform.position, goalPos.position) > 10f)
			{
				transform.position = Vector3.Lerp(transform.position, goalPos.position, Time.fixedDeltaTime * springiness);
			}
			else
			{
				// Within 10 units the factor doubles, which speeds up the last part of the
				// approach.
				transform.position = Vector3.Lerp(transform.position, goalPos.position, Time.fixedDeltaTime * springiness * 2f);
			}
			
			// Swiping stays disabled while the camera is more than 200 units from its goal.
			if (Vector3.Distance(transform.position, goalPos.position) > 200f)
			{
				sGUIMgr.Inst.swiper.enabled = false;
			}
			else
			{
				sGUIMgr.Inst.swiper.enabled = true;
			}
		}
	}

	public void SetNewGUICameraPos(Transform newPos)
	{
		goalPos = newPos;
	}
	
	public void SetNewGUICameraPosImmediate(Transform newPos)
	{
		goalPos = newPos;
		transform.position = newPos.position;
	}
	
	public Transform GetGUICameraPos()
	{
		return transform;
	}
	
	public bool GUIReached()
	{
		if (Vector3.Distance(transform.position, goalPos.position) < minDistanceToActivate)
		{
			return true;
		}
		return false;
	}
}
