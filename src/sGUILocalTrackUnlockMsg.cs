/*
 * Track-unlock popup that first moves the local GUI camera to the scrolling GUI camera's position,
 * then places itself 50 world units behind it. Hiding only disables the camera and this object,
 * without restoring parents or popping a GUI. Going back shows the previous GUI.
 */
using UnityEngine;

public class sGUILocalTrackUnlockMsg : sGUILocal {
	
	protected void Awake()
	{
		base.Awake();
		
		// Binds every registered button to this popup during Awake.
		foreach(sGUIButton button in registeredButtons)
		{
			button.SetGUI( this );
		}
	}

	protected void Start ()
	{
		base.Start();
		
		if(!pressedMat)
			pressedMat = sGUIMgr.Inst.pressedMat;
		if(!releasedMat)
			releasedMat = sGUIMgr.Inst.releasedMat;
	}
	
	public override void HideGUI()
	{
		sGUIMgr.Inst.guiLocalCamera.enabled = false;

		gameObject.SetActive(false);
	}
	
	public override void ShowGUI()
	{
		sGUIMgr.Inst.guiLocalCamera.transform.position = sGUIMgr.Inst.guiCameraScrolling.GetGUICameraPos().position;
				
		transform.position = sGUIMgr.Inst.guiLocalCamera.transform.position + Vector3.back*50f;
		
		gameObject.SetActive(true);
		
		sGUIMgr.Inst.guiLocalCamera.enabled = true;
		
		ShowButtons();
	
		for(i=0; i< registeredElems.Length; i++)
		{
			registeredElems[i].Show();
		}
	}
	
	
	public override void ResetGUI()
	{
	}
	
	public override void GoBack()
	{
		sGUIMgr.Inst.ShowPrevGUI();
	}
	
	public override bool IsBackReacheable()
	{
		return false;
	}
	
	
	
}
