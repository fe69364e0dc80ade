/*
 * A single menu page. It registers its buttons with the back button appended, moves the GUI camera
 * to cameraPos when shown, shows its active buttons and elements, and sets the per-device camera
 * offset. Touch and mouse go to the shared touch manager only after the GUI camera has reached the
 * page. A page with a back button is not recorded in the manager's history.
 */
using UnityEngine;

public class sGUIStatic : sGUI
{
	public sGUIElem[] registeredElems;
	
	public sGUIButton backButton;
	
	public TextMesh text;
	public TextMeshTransl textTranslTitle;
	public TextMeshTransl textTransl;
	
	public Vector3 cameraOffset = Vector3.zero;
	public Vector3 cameraOffsetIpad = Vector3.zero;
	
	protected int i;
	protected bool isButtonDetected = false;
	protected sGUIButton actualTouchedButton;
	
	/* PUBLIC */
    
    new protected void Awake()
    {
		base.Awake();
		
		// The back button is appended so that it gets the same touch checks as the other buttons.
		if (backButton)
			AddButton(backButton);

		foreach(sGUIButton butt in registeredButtons)
			butt.SetGUI(this);
    }
	
	protected void Start()
	{
		base.Start();
		
        // Pages without their own materials use the manager's shared pressed and released ones.
        if (!pressedMat)
            pressedMat = sGUIMgr.Inst.pressedMat;
        if (!releasedMat)
            releasedMat = sGUIMgr.Inst.releasedMat;
	}
	
	protected void AddButton(sGUIButton butt)
	{
        if (butt)
		{
			// Grows the array by one: with 2 buttons, tmp gets 3 slots, and the new button lands
			// at index 2, where the copy loop left i.
			sGUIButton[] tmp = new sGUIButton[registeredButtons.Length+1];
			
			for(i=0;i<registeredButtons.Length;i++)
			{
				tmp[i] = registeredButtons[i];
			}
			
			tmp[i] = butt;
			
			registeredButtons = new sGUIButton[tmp.Length];
			
			for(i=0;i<tmp.Length;i++)
				registeredButtons[i] = tmp[i];
			
			butt.SetGUI(this);
		}
	}
	
    public override bool CheckMousePos(Collider coll)
    {
		// Clicks are ignored until the camera has reached the page, so no button reacts while the
		// camera is still moving.
		if (sGUIMgr.Inst.guiCameraScrolling.GUIReached() && registeredButtons != null)
            return sGUIMgr.Inst.guiTouchMgr.CheckMouseOnButton(this, coll);

        return false;
    }

	public override bool CheckTouch(Collider coll, Touch actualTouch)
    {
		if (sGUIMgr.Inst.guiCameraScrolling.GUIReached() && registeredButtons != null)
            return sGUIMgr.Inst.guiTouchMgr.CheckTouchOnButtons(this, coll, actualTouch);

        return false;
    }
	
	public override void HideGUI()
	{
		
	}

	public override void ShowGUI()
	{
		// The current camera pose is saved for the way back, otherwise it is cleared.
		if (restoreCameraPos) // se si è arrivati in questa gui dalla gui richiamante
			sGUIMgr.Inst.SetLastCameraPos(sGUIMgr.Inst.guiCameraScrolling.GetGUICameraPos());
		else
			sGUIMgr.Inst.SetLastCameraPos(null);
		
		// With immediateShow the camera jumps to the page; otherwise it travels there.
		if (immediateShow)
			sGUIMgr.Inst.guiCameraScrolling.SetNewGUICameraPosImmediate(cameraPos);
		else
			sGUIMgr.Inst.guiCameraScrolling.SetNewGUICameraPos(cameraPos);

		ShowButtons();
		ShowBackButton(true);
		
		if (cameraOffset != Vector3.zero)
		{
			// On iPad, cameraOffsetIpad is used when it is non-zero, otherwise cameraOffset. A
			// zero cameraOffset always restores the default offset, even when cameraOffsetIpad is
			// set.
			if (GameMgr.Inst.GetDeviceGeneration() != GameMgr.iDevice.iPad)
				GameMgr.Inst.CameraScrolling.SetFilmjAggyOffset(cameraOffset);
			else
				if (cameraOffsetIpad != Vector3.zero)
					GameMgr.Inst.CameraScrolling.SetFilmjAggyOffset(cameraOffsetIpad);
				else
					GameMgr.Inst.CameraScrolling.SetFilmjAggyOffset(cameraOffset);
		}
		else
		{
			GameMgr.Inst.CameraScrolling.SetFilmjAggyOffsetDefault();
		}
		
		for(i=0;i<registeredElems.Length;i++)
			registeredElems[i].Show();
	}
	
	
	protected void ShowButtons()
	{
        if (registeredButtons != null)
        {
            foreach(sGUIButton sb in registeredButtons)
            {
				// Buttons whose object is inactive are left hidden.
				if (sb.gameObject.activeInHierarchy)
                    sb.Show();
            }
        }
	}
	
	public override void ResetGUI()
	{
		
	}
	
    protected void ShowBackButton(bool activate)
    {
        if (backButton)
        {
            if (activate)
                backButton.Show();
            else
                backButton.Hide();
        }
    }
	
	
	public override void GoBack()
	{
		sGUIMgr.Inst.ShowPrevGUI();
	}
	
	public override bool IsBackReacheable()
	{
		// Returning false keeps pages with a back button out of the history, unless the stack is
		// empty.
		if (backButton)
			return false;
		
		return true;
	}
	
	
}
