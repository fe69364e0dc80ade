/*
 * When an object carrying a CartController enters the trigger, the zone sets a special offset on
 * the scrolling camera or clears it, according to its zoom setting; NoChange leaves the camera
 * alone.
 */
using UnityEngine;

public class CameraSwitchZone : MonoBehaviour {
	
	private CartController cartCtrl = null;
	
	public CameraZoomType zoomType = CameraZoomType.NoChange;
	
	void OnTriggerEnter( Collider col ) {
		cartCtrl = col.GetComponent<CartController>();
		if(cartCtrl) {
			switch(zoomType) {
			case CameraZoomType.ZoomOut:
				GameMgr.Inst.CameraScrolling.SetSpecOffset(-70.0f, 1.0f, false);
				break;
			case CameraZoomType.ZoomIn:
				GameMgr.Inst.CameraScrolling.UnsetSpecOffset();
				break;
			default:
				break;
			}
		}
	}
	
	void OnDrawGizmos () {
		Gizmos.color = new Color(0.5f, 0.9f, 0.9f, 0.5f);
    Gizmos.DrawCube(transform.position, new Vector3(6.0f, 6.0f, 15.0f));
	}
}
