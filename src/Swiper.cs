/*
 * Turns horizontal touch drags over the GUI into page changes of a scrollable menu while the game
 * is not playing. A drag moves the GUI camera directly and switches off its own scrolling. Once
 * the summed drag passes 20, the pending button touch is cancelled, and on release a total of at
 * least 50 scrolls one page. Ending a swipe, or lifting all fingers, hands camera scrolling and
 * button touch back to the GUI.
 */
using UnityEngine;

public class Swiper : MonoBehaviour
{
    private int i;
    private Vector2 touchDeltaPosition;
    public float repositionFac = 4;
    float tFac = 6; // maggiore è più è aggressivo il re-timing
    float swipeFac = 2;
    private int tmp;
    private Touch touch;
    private bool isMoving = false;
    private float totalSwipeMovement;
    private float minSwipeToCancelTouch = 20;
    private float minSwipeToMove = 50;
    /// <summary>
    /// Raycasts only hit objects on layer 14.
    /// </summary>
    private LayerMask guiHitMask = 1 << 14;
    private float lastExecTime;
    private float realDeltaTime;
    private sGUIScrollable scrollGUI;
    private Vector3 moveTo;

    void Update()
    {
        if (GameMgr.Inst.actualGameStatus != GameStatus.Playing)
        {
            if (Input.touchCount > 0 && sGUIMgr.Inst.actualGUI.GetType().Equals(typeof(sGUIScrollable)))
            {
                // Unscaled time since the last drag step, so Time.timeScale does not affect it; it
                // sets the Lerp factor in SwipeH.
                realDeltaTime = Time.realtimeSinceStartup - lastExecTime;
                touch = Input.GetTouch(0);

                // A drag only counts while the finger is over a collider on the GUI layer within
                // 500 units.
                if (Physics.Raycast(camera.ScreenPointToRay(touch.position), 500, guiHitMask))
                {
                    if (touch.phase == TouchPhase.Began)
                        BeginSwipe();

                    // Kept in a field so EndSwipe can still scroll after the finger leaves the GUI
                    // colliders.
                    scrollGUI = (sGUIMgr.Inst.actualGUI as sGUIScrollable);
                    if (touch.phase == TouchPhase.Moved)
                    {
                        touchDeltaPosition = touch.deltaPosition;
						
						// Moves that are mostly vertical are ignored.
						if (Mathf.Abs(touchDeltaPosition.x) > Mathf.Abs(touchDeltaPosition.y))
							SwipeH();
                    }
                }
                // This is checked outside the raycast, so a release anywhere ends the swipe.
                if (touch.phase == TouchPhase.Ended)
                    EndSwipe();
            }
            else
            	if (Input.touchCount == 0)
					ActivateGUITouch();
        }
    }
	
    private void SwipeH()
    {
        lastExecTime = Time.realtimeSinceStartup;
        if (touchDeltaPosition.x > 0)
        {
            totalSwipeMovement += touchDeltaPosition.x;

            // Lerp with t = realDeltaTime * 6: a 10-pixel move 0.05 s after the last one gives t
            // 0.3 and moves the camera 10 * 2 * 0.3 = 6 units right. A t above 1 is clamped,
            // giving the full 20.
            sGUIMgr.Inst.guiCamera.transform.position = Vector3.Lerp(sGUIMgr.Inst.guiCamera.transform.position, sGUIMgr.Inst.guiCamera.transform.position + Vector3.right * touchDeltaPosition.x * swipeFac, realDeltaTime * tFac);
            sGUIMgr.Inst.guiCameraScrolling.enabled = false;
        }
        else if (touchDeltaPosition.x < 0)
        {
            totalSwipeMovement += touchDeltaPosition.x;

            sGUIMgr.Inst.guiCamera.transform.position = Vector3.Lerp(sGUIMgr.Inst.guiCamera.transform.position, sGUIMgr.Inst.guiCamera.transform.position + Vector3.left * -touchDeltaPosition.x * swipeFac, realDeltaTime * tFac);
            sGUIMgr.Inst.guiCameraScrolling.enabled = false;
        }
		
		// Left and right moves cancel out in the sum, so a back-and-forth drag can stay below 20
		// and keep the tap alive.
		if (Mathf.Abs(totalSwipeMovement) > minSwipeToCancelTouch)
			sGUIMgr.Inst.guiTouchMgr.CancelTouch();
    }

    private void BeginSwipe()
    {
        totalSwipeMovement = 0;
    }


    private void EndSwipe()
    {
        // A positive total (dragged right) goes back a page and a negative one goes forward; under
        // 50, touch is only restored.
        if (Mathf.Abs(totalSwipeMovement) >= minSwipeToMove && scrollGUI)
        {
            if (totalSwipeMovement > 0)
                scrollGUI.ScrollToPrev();
            else
                scrollGUI.ScrollToNext();
        }

        ActivateGUITouch();
    }
	
	private void ActivateGUITouch()
	{
		sGUIMgr.Inst.guiCameraScrolling.enabled = true;
		sGUIMgr.Inst.guiTouchMgr.ActivateTouch();
	}

    public void ActivateSwiper()
    {
        enabled = true;
    }

    public void DeactivateSwiper()
    {
        enabled = false;
    }

}
