/*
 * On iPad, sets the push-back button's inset from a 1024-wide layout, starting 100 units below its
 * origin; a 2048-wide screen gives y -200 and a 400 by 480 box.
 */
using UnityEngine;

public class HUDButtonPushBackStretcher : HUDButtonStretcher
{
	new void Start()
	{
		base.Start();
		
		if (GameMgr.Inst.GetDeviceGeneration() == GameMgr.iDevice.iPad)
		{
			xOffset = 0;
			yOffset = -100 * Screen.width/1024;
			width = 200 * Screen.width/1024;
			height = 240 * Screen.width/1024;
			
			guiTexture.pixelInset = new Rect(xOffset, yOffset, width, height);
		}
	}
}
