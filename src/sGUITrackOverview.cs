/*
 * Shows the page like any static page, then starts the tap text of GameMgr's readyGoGUI.
 */
using UnityEngine;

public class sGUITrackOverview : sGUIStatic
{
    public override void ShowGUI()
	{
		base.ShowGUI();
		
		GameMgr.Inst.readyGoGUI.StartTapText();
	}
}
