/*
 * On iPad, sets the pause button's inset to a 90-unit square at y 678 on a 1024-wide layout; a
 * 2048-wide screen gives y 1356 and a 180-pixel square.
 */
using UnityEngine;

public class HUDButtonPauseStretcher : HUDButtonStretcher
{
	void Start()
	{
		base.Start();
		
		if (GameMgr.Inst.GetDeviceGeneration() == GameMgr.iDevice.iPad)
		{
			xOffset = 0;
			yOffset = 678 * Screen.width/1024;
			width = 90 * Screen.width/1024;
			height = 90 * Screen.width/1024;
			
			guiTexture.pixelInset = new Rect(xOffset, yOffset, width, height);
		}
	}
}
