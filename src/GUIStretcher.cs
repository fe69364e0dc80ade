/*
 * On iPad devices, scales the object's width once at start by iPadWidthFactor, e.g. an x scale of
 * 2 becomes 1.78.
 */
using UnityEngine;

public class GUIStretcher : MonoBehaviour {
	
	
	protected float	iPadWidthFactor = 0.89f;
	
	
	// Use this for initialization
	void Start () {
		if( GameMgr.Inst.GetDeviceGeneration() == GameMgr.iDevice.iPad )
		{
			
			transform.localScale = new Vector3(
				transform.localScale.x * iPadWidthFactor,
				transform.localScale.y,
				transform.localScale.z
			);
		}
	}
	
}
