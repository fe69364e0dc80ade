/*
 * Reports the overview camera's orthographic size, enlarged by 1.11 on iPad.
 */
using UnityEngine;

public class OverviewCamera : MonoBehaviour
{


	public Camera overviewCamera;
	
    public float GetOrthographicSize()
    {
        if (GameMgr.Inst.GetDeviceGeneration() == GameMgr.iDevice.iPad)
        {
            return overviewCamera.orthographicSize * 1.11f;
        }

    	return overviewCamera.orthographicSize;
    }

}
