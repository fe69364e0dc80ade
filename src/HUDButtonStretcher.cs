/*
 * Base for the HUD buttons drawn as GUITextures. Subclasses set the iPad inset in Start, and
 * SetGUITexturePixelInset then slides the button vertically by yOffset plus yButtonPosOffset times
 * a factor.
 */
using UnityEngine;

public class HUDButtonStretcher : MonoBehaviour
{
	protected float xOffset = 0;
	public float yOffset = 0;
	protected float width = 0;
	protected float height = 0;
	protected float yButtonPosOffset = 155;
	
	protected virtual void Start()
    {
		if (GameMgr.Inst.GetDeviceGeneration() == GameMgr.iDevice.iPad)
		{
			yButtonPosOffset = yButtonPosOffset * (Screen.width / 1024);
		}
    }

	public virtual void SetGUITexturePixelInset(float fac)
    {
        // Keeps x and size; for example, yOffset 0, offset 155 and fac 0.5 give y 77.5, and fac 0
        // returns the button to yOffset.
        guiTexture.pixelInset = new Rect(guiTexture.pixelInset.x, yOffset + yButtonPosOffset * fac, guiTexture.pixelInset.width, guiTexture.pixelInset.height);
    }

}
