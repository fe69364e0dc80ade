/*
 * On iPad, shrinks the banner uniformly to scaleXY in X and Y when it starts, leaving Z at 1.
 */
using UnityEngine;

public class HUDBannerTransform : MonoBehaviour
{
	public float scaleXY = .89f;
	
	protected void Start ()
	{
		if (GameMgr.Inst.GetDeviceGeneration() == GameMgr.iDevice.iPad)
			transform.localScale = new Vector3(scaleXY, scaleXY, 1);
	}

}
