/*
 * Passes only when the theme's base cup count is exactly 5. Without a theme, the last count is
 * used, starting at 0.
 */
using UnityEngine;

public class ThemeCompletionAchievement : Achievement {
	
	public Theme theme = null;
	
	private int earnedCups = 0;

	protected new void Start () {
		base.Start();
	}

	protected override bool CheckConstraints()
	{	
		if(theme)
			earnedCups = theme.GetBaseCups();
		
		if(earnedCups == 5) //checks if all the tracks are explored
			return true;
		else
			return false;
		
	}
	
}
