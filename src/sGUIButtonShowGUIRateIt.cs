/*
 * Behaves like sGUIButtonShowGUI; its override only calls the base.
 */
using UnityEngine;

public class sGUIButtonShowGUIRateIt : sGUIButtonShowGUI {


	public override void ExecuteButton () {
		base.ExecuteButton();
	}

}
