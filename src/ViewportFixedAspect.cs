/*
 * Letterboxes or pillarboxes this camera to 16:9 relative to the rect captured in Awake, whenever
 * SetFixedAspectRatio is called.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class ViewportFixedAspect : MonoBehaviour
{
	Rect rectOri;
	private Vector2 wantedAspectRatio = new Vector2(16, 9);

	void Awake ()
	{
		rectOri = camera.rect;
	}

	public void SetFixedAspectRatio(){
		float leftOut, bottomOut, widthOut, heightOut;

		// On 1024×768 with a full original rect, 1.33 < 1.78, so height becomes 0.75 and bottom
		// 0.125, leaving equal bars above and below.
		if((float)Screen.width / (float)Screen.height < wantedAspectRatio.x / wantedAspectRatio.y){
			widthOut= rectOri.width;
			heightOut = rectOri.height * Screen.width / Screen.height * wantedAspectRatio.y / wantedAspectRatio.x;
			leftOut = rectOri.x;
			bottomOut = (1 - heightOut) /2;
		}else{
		
			widthOut = rectOri.width * Screen.height / Screen.width * wantedAspectRatio.x / wantedAspectRatio.y;
			heightOut = rectOri.height;
			leftOut = (1 - widthOut) /2;
			bottomOut = rectOri.y;
		}
		camera.rect = new Rect((leftOut), bottomOut, widthOut, heightOut);
	}
}
