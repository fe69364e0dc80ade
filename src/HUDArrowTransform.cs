/*
 * Base for the HUD arrows: on iPad it scales the object down to 0.37 in X and Y. Each subclass
 * sets baseYPos from posJumpY or posBackForwY and places the arrow at plus or minus posX.
 */
using UnityEngine;

public class HUDArrowTransform : MonoBehaviour
{
	[HideInInspector]
	public float baseYPos;
	protected float scaleX = .37f;
	protected float scaleY = .37f;
	protected float posX = 66.73801f;
	protected float posJumpY = -25f;
	protected float posBackForwY = -47.18684f;
	
	public static float yArrowOffset = 22f;

	protected void Awake()
	{
		if (GameMgr.Inst.GetDeviceGeneration() == GameMgr.iDevice.iPad)
			transform.localScale = new Vector3(scaleX, scaleY, 1f);
	}
	
}
