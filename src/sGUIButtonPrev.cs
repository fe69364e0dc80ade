/*
 * Scrolls the parent page back; the cast throws unless parentGUI is an sGUIScrollPage.
 */
using UnityEngine;

public class sGUIButtonPrev : sGUIButton {
	
	
	public override void ExecuteButton () {
		base.ExecuteButton();
		
		sGUIScrollPage scrollPage = (sGUIScrollPage) parentGUI;
		scrollPage.ScrollToPrev();
	}
	
}
