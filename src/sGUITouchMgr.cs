/*
 * Decides which GUI button a touch or click belongs to and passes the hit collider to the current
 * screen. CheckTwoTouch lets one finger at a time own a button through actualFingerID.
 * CheckMouseInput acts only while no finger owns one, and CancelTouch blocks touch until
 * ActivateTouch. The CheckOn methods ask each registered button in turn and remember the touched
 * one, so it can be released when the finger slides off.
 */
using UnityEngine;

public class sGUITouchMgr : MonoBehaviour 
{
	private Touch actualTouch;
	private RaycastHit hit;
	
	private bool buttonLatched;
	private int i;
	
	private Collider hitColl;

	protected bool isButtonDetected = false;
	protected sGUIButton actualTouchedButton;
	
	/// <summary>
	/// -1 means that no finger owns a button.
	/// </summary>
	private int actualFingerID = -1;
	private bool avoidTouch;
	
	/* PUBLIC */
	
	public void CheckOneTouch(sGUI actualGUI, Camera guiCamera, LayerMask guiMask)
	{
		if (Input.touchCount > 0)
		{
			actualTouch = Input.GetTouch(0);
			Physics.Raycast(guiCamera.ScreenPointToRay(actualTouch.position), out hit, 500, guiMask);
			
			if (hit.collider)
				buttonLatched = actualGUI.CheckTouch(hit.collider, actualTouch);
			else
				buttonLatched = false;
		}
	}
	
	public void CheckTwoTouch(sGUI actualGUI, Camera guiCamera, LayerMask guiMask)
	{
		// Frames with more than two touches, or following CancelTouch, skip the checks but still
		// reach the reset below.
		if (!avoidTouch && Input.touchCount > 0 && Input.touchCount <= 2)
		{
			for(i=0;i<Input.touchCount;i++)
			{
				actualTouch = Input.GetTouch(i);
				Physics.Raycast(guiCamera.ScreenPointToRay(actualTouch.position), out hit, 500, guiMask);
				
				if (hit.collider)
				{
					// Example: finger 3 holds a button and finger 5 comes first in the list.
					// Finger 5 is not the owner, so it is marked latched and the loop moves on to
					// finger 3, which confirms the press and breaks.
					if (actualFingerID == actualTouch.fingerId || actualFingerID == -1)
						buttonLatched = actualGUI.CheckTouch(hit.collider, actualTouch);
					else
						buttonLatched = false;
						
					if (buttonLatched) // valida già
					{
						actualFingerID = actualTouch.fingerId;
						break;
					}
					else // non valida e se ho già toccato un contenitore - MultiInput.fingerId - allora ok indietro, non interrompo il flusso
					if (actualFingerID >= 0 && actualFingerID != actualTouch.fingerId)
					{
						buttonLatched = true;
					}
					else // non latcha e se mi trovo su di un fingerId diverso ho sbagliato e torno a -1
						actualFingerID = -1;
				}
			}
		}
		
		// Ownership is cleared once all fingers are lifted.
		if (Input.touchCount == 0)
			actualFingerID = -1;
	}
	
	public void CheckMouseInput(sGUI actualGUI, Camera guiCamera, LayerMask guiMask)
	{
		Physics.Raycast(guiCamera.ScreenPointToRay(Input.mousePosition), out hit, 500, guiMask);
		
		// Only the frame of the press counts, and never while a finger owns a button.
		if (actualFingerID == -1 && hit.collider && Input.GetMouseButtonDown(0))
			actualGUI.CheckMousePos(hit.collider);
	}
	
	public bool CheckMouseOnButton(sGUI actualGUI, Collider coll)
    {
		
        if (actualGUI.registeredButtons != null)
        {
            foreach(sGUIButton sb in actualGUI.registeredButtons)
            {
                // The assignment stores each answer, and the first button that takes the click
                // ends the search.
                if (isButtonDetected = sb.PressButtonMouse(coll))
                    return true;
            }
        }
		
		
		isButtonDetected = false;
        return false;
    }
	
	
	public bool CheckTouchOnButtons(sGUI actualGUI, Collider coll, Touch actualTouch)
    {
		
		if (actualGUI.registeredButtons != null)
		{
			foreach(sGUIButton sb in actualGUI.registeredButtons)
			{
				isButtonDetected = sb.CheckTouch(coll, actualTouch);
					
				if (isButtonDetected)
				{
					// Remembered so that a later frame can release it when the finger leaves it.
					actualTouchedButton = sb;
                    return true;
				}
			}
		}
		
		// deselect dei valori nel caso si esce dal button senza staccare il tocco
		if (!isButtonDetected && actualTouchedButton != null && actualTouchedButton.gameObject.activeSelf && !actualTouchedButton.IsLocked())
		{
			// On Ended the button is released and forgotten. While the touch continues, it is
			// released with the first flag true on each such frame and kept.
			if (actualTouch.phase == TouchPhase.Ended)
			{
				actualTouchedButton.ReleaseButton(false, false);
				actualTouchedButton = null;
			}
			else
				actualTouchedButton.ReleaseButton(true, false);
		}

        isButtonDetected = false;
        return false;
    }

	public void CancelTouch()
	{
		// Only buttons whose page is exactly sGUIScrollPage are released, because GetType equality
		// does not match subclasses.
		if (actualTouchedButton && actualTouchedButton.parentGUI.GetType().Equals(typeof(sGUIScrollPage)) && !actualTouchedButton.IsLocked())
		{
			actualTouchedButton.ReleaseButton(false, false);
			actualTouchedButton = null;
		}
		
		actualFingerID = -1;
		buttonLatched = false;
		// Touch stays blocked until ActivateTouch, which Swiper calls when a swipe ends or all
		// fingers are lifted.
		avoidTouch = true;
	}
	
	public void ActivateTouch()
	{
		avoidTouch = false;
	}
}
