using UnityEngine;

/// <summary>
/// Shows the game service's achievements.
/// </summary>
public class sGUIButtonGCAchievements : sGUIButton {
	
	
	public override void ExecuteButton () {
		base.ExecuteButton();
		Social.ShowAchievementsUI();
	}
	
}
