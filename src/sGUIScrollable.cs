/*
 * A menu screen made of several sGUIStatic pages, where actualGuiId picks the page that is shown
 * and receives touch, mouse and physical-button checks. ScrollToPrev and ScrollToNext move the
 * index within bounds and show the new page directly, so the manager's current screen stays this
 * scrollable. With inactiveWhenUnused, the pages are active only while the screen is open.
 */
using UnityEngine;
using System.Collections;

public class sGUIScrollable : sGUI
{
	public bool isBackReacheable = false;
	public bool alwaysShowFirstGUI = false;
	public bool inactiveWhenUnused = false;
	
	public sGUIStatic[] guis;
	
	protected int actualGuiId;
	
	/* PUBLIC */
	
    new protected void Awake()
    {
		base.Awake();
		
		
		// Adopts the current page's camera target, which needs guis to hold at least one page.
		cameraPos = guis[actualGuiId].cameraPos;
	}
	
    protected void Start()
    {
		if (inactiveWhenUnused)
		{
			foreach(sGUIStatic gui in guis)
				gui.gameObject.SetActive(false);
		}
	}
	
    public override void HideGUI()
    {

    }

    public override void ShowGUI()
    {
		if (inactiveWhenUnused)
		{
			// Cancels a deactivation still pending from a recent GoBack, which would otherwise
			// switch the pages off after they were reopened.
			StopCoroutine("DeactivateGUIs");
			foreach(sGUIStatic gui in guis)
				gui.gameObject.SetActive(true);
		}
		
		guis[actualGuiId].ShowGUI();
		
    }

    public override bool CheckMousePos(Collider coll)
    {
		return guis[actualGuiId].CheckMousePos(coll);
    }

    public override bool CheckTouch(Collider coll, Touch actualTouch)
    {
		return guis[actualGuiId].CheckTouch(coll, actualTouch);
    }
	
	public int GetActualGUIId()
	{
		return actualGuiId;
	}
	
	public int GetTotalGUIs()
	{
		// Returns the last valid index, not the count: 3 pages give 2.
		return guis.Length - 1;
	}
	
	public void ScrollToPrev()
	{
		if (actualGuiId > 0)
		{
			actualGuiId--;
			guis[actualGuiId].ShowGUI();
		}
	}
	
	public void ScrollToNext()
	{
		if (actualGuiId < guis.Length-1)
		{
			actualGuiId++;
			guis[actualGuiId].ShowGUI();
		}
	}
	
	public override void ResetGUI()
	{
		// Without alwaysShowFirstGUI, reopening the screen keeps the last page shown.
		if (alwaysShowFirstGUI)
		{
			actualGuiId = 0;
		}
	}
	
	public override void GoBack()
	{
		ResetGUI();
		sGUIMgr.Inst.ShowPrevGUI();
		
		// Started by name so that ShowGUI can stop it with StopCoroutine("DeactivateGUIs").
		if (inactiveWhenUnused)
			StartCoroutine("DeactivateGUIs");
	}
	
	IEnumerator DeactivateGUIs()
	{
		yield return new WaitForSeconds(.3f);
		
		foreach(sGUIStatic gui in guis)
			gui.gameObject.SetActive(false);
	}
	
	public override bool IsBackReacheable()
	{
		return isBackReacheable;
	}
	
	public override void CheckPhysicalButtons()
	{
		guis[actualGuiId].CheckPhysicalButtons();
	}
		
}
