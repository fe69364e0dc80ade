/*
 * On iPad, sets the push-forward button's inset from a 1024-wide layout, with x 824 so its
 * 200-wide box ends at 1024; a 2048-wide screen gives x 1648.
 */
using UnityEngine;

public class HUDButtonPushForwStretcher : HUDButtonStretcher
{
	new void Start()
	{
		base.Start();
		
		if (GameMgr.Inst.GetDeviceGeneration() == GameMgr.iDevice.iPad)
		{
			yOffset = -100 * Screen.width/1024;
			xOffset = 824 * Screen.width/1024;
			width = 200 * Screen.width/1024;
			height = 240 * Screen.width/1024;
			
			guiTexture.pixelInset = new Rect(xOffset, yOffset, width, height);
		}
	}
}
