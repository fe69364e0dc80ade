/*
 * Passes when the gold cups summed over all related themes reach minGoldCups. With no related
 * themes the sum is 0.
 */
using UnityEngine;

public class GoldCupsAchievement : Achievement {
	
	public int minGoldCups = 0;
	
	public Theme[] relatedThemes;
	
	private int earnedGoldCups = 0;

	protected new void Start () {
		base.Start();
	}

	protected override bool CheckConstraints()
	{	
		earnedGoldCups = 0;
			
		for(i=0; i<relatedThemes.Length; i++)
			earnedGoldCups+= relatedThemes[i].GetAllGoldCups();						
		
		if(earnedGoldCups >= minGoldCups)
			return true;
		else
			return false;
		
	}
	
}
