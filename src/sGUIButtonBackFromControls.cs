/*
 * Back button whose override only calls the base and adds nothing.
 */
using UnityEngine;

public class sGUIButtonBackFromControls : sGUIButtonBack {
	public override void ExecuteButton ()
	{		
		base.ExecuteButton ();
	}
}
