/*
 * After the base iPad scaling, sets the back/forward height and, on iPad, moves the arrow to the
 * left side at -posX, mirroring the forward arrow.
 */
using UnityEngine;

public class HUDBackArrowTransform : HUDArrowTransform
{
	
    protected void Awake()
    {
		base.Awake();
		
		baseYPos = posBackForwY;
		
		if (GameMgr.Inst.GetDeviceGeneration() == GameMgr.iDevice.iPad)
			transform.position = new Vector3(-posX, baseYPos, transform.position.z);
	}
}
