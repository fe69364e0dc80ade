/*
 * Leaderboard info screen that sets a fixed English explanation of the summed Global Time
 * leaderboard once in Awake; showing adds nothing to the base.
 */
using UnityEngine;

public class sGUIScores : sGUIStatic
{	
	protected void Awake()
	{
		base.Awake();
		
		text.text = "Check your Global Time leaderboard!\n\nHow does the Global Time leaderboard works?\nIt sums all your records together, including\nbonus levels records.\n For each level without a record, the default\ntime of *1 hour* will be used.\n\nHave fun beating your friends!";
	}
	
	public override void ShowGUI()
	{
		base.ShowGUI();
		
		
	}
}
