/*
 * Releases the button, then asks the parent GUI to go back.
 */
using UnityEngine;

public class sGUIButtonBack : sGUIButton {
	public override void ExecuteButton ()
	{
		base.ExecuteButton ();
		
		parentGUI.GoBack();
	}
}
