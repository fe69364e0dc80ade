using UnityEngine;

/// <summary>
/// Signs the player in to the game service when not connected yet.
/// </summary>
public class sGUIButtonConnectToGC : sGUIButton {
	
	
	public override void ExecuteButton () {
		base.ExecuteButton();
		if (!GameMgr.Inst.connectedToGC)
			GameMgr.Inst.ConnectToGC();
	}
}
