/*
 * After the base iPad scaling, sets the back/forward height and, on iPad, moves the arrow to the
 * right side at +posX.
 */
using UnityEngine;

public class HUDForwArrowTransform : HUDArrowTransform
{
	
	void Awake()
	{
		base.Awake();
		
		baseYPos = posBackForwY;
		
		if (GameMgr.Inst.GetDeviceGeneration() == GameMgr.iDevice.iPad)
			transform.position = new Vector3(posX, baseYPos, transform.position.z);
	}
}
