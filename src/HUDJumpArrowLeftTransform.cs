/*
 * After the base iPad scaling, sets the jump-arrow height and, on iPad, moves the arrow to the
 * left side at -posX.
 */
using UnityEngine;

public class HUDJumpArrowLeftTransform : HUDArrowTransform
{
    void Awake()
    {
		base.Awake();
		
		baseYPos = posJumpY;
		
		if (GameMgr.Inst.GetDeviceGeneration() == GameMgr.iDevice.iPad)
			transform.position = new Vector3(-posX, baseYPos, transform.position.z);
	}
}
