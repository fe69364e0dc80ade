/*
 * On iPad, replaces the jump button's inset with a full-width strip scaled from a 1024-wide
 * layout; a 2048-pixel screen gives y 280, width 2048 and height 560.
 */
using UnityEngine;

public class HUDButtonJumpStretcher : HUDButtonStretcher
{
	void Start()
	{
		base.Start();
		
		if (GameMgr.Inst.GetDeviceGeneration() == GameMgr.iDevice.iPad)
		{
			xOffset = 0;
			yOffset = 140 * Screen.width/1024;
			width = 1024 * Screen.width/1024;
			height = 280 * Screen.width/1024;
			
			guiTexture.pixelInset = new Rect(xOffset, yOffset, width, height);
		}
	}
}
