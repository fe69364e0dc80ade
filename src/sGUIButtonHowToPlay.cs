using UnityEngine;

/// <summary>
/// Opens the tutorials and marks the first-time tutorial as done.
/// </summary>
public class sGUIButtonHowToPlay : sGUIButton {
	
	
	public sGUI		tutorialsGUI;
	
	
	
	public override void ExecuteButton () {
		base.ExecuteButton();
		
		sGUIMgr.Inst.PushGUI (tutorialsGUI);
		
		// avoid doing this tutorial in the future
		PlayerPrefs.SetInt ("ShowTutorialFirstTime", 1);
		PlayerPrefs.Save();
	}
	
}
