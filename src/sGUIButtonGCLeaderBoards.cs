using UnityEngine;

/// <summary>
/// Shows the game service's leaderboards.
/// </summary>
public class sGUIButtonGCLeaderBoards : sGUIButton {
	
	
	
	public override void ExecuteButton () {
		base.ExecuteButton();
		Social.ShowLeaderboardUI();
	}
	
}
