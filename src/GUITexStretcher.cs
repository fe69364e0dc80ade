/*
 * Stretches this transform for iPad through CommonStuff, then on iPad alone may move it to
 * newLocalPos.
 */
using UnityEngine;

public class GUITexStretcher : MonoBehaviour
{
	public bool hasNewLocalPos;
	public Vector3 newLocalPos;
	
	void Start () {
	  
		CommonStuff.iPadStretchElem(transform);
		
		if(GameMgr.Inst.GetDeviceGeneration() == GameMgr.iDevice.iPad)
		{
			if(hasNewLocalPos)
				transform.localPosition = newLocalPos;
		}
		
	}
}
