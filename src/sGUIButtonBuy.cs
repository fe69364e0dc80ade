using UnityEngine;

/// <summary>
/// Buy button that starts hidden and is only shown from code.
/// </summary>
public class sGUIButtonBuy : sGUIButton {
	
	
	void Awake () {
		base.Awake();
		
		// Buy buttons are not shown as a GUIButton, but programmatically
		gameObject.SetActive(false);
	}
	
}
