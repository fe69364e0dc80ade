using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The deaths from this game are added once per save cycle; updateTotal blocks double counting
/// until the delayed save clears it.
/// </summary>
public class DeathsAchievement : Achievement {
	
	public int deathsThatMustBeReached;
	
	private static int totalDeaths;
	private static bool saved = false;
	private static bool updateTotal = false;
	
	protected new void Start () {
		base.Start();
		Init("TotalDeaths", AchType.intType, out totalDeaths);
	}

	protected override bool CheckConstraints()
	{
		saved = false;
		achievementPassed = false;
		if(!updateTotal){
			totalDeaths+= GameMgr.Inst.deathZonesMgr.GetTotalDeaths(); // Added to the achievements total of the current game
			updateTotal = true;
		}
		
		//delaying to save to pref to avoid loss of unsaved datas while the path is exploring and not gone back in the menù
		StopCoroutine("DelayedSaveToPrefs");
		StartCoroutine("DelayedSaveToPrefs");
		
		if(totalDeaths >= deathsThatMustBeReached)
			achievementPassed = true;
		
		return achievementPassed;
	}
	
	/// <summary>
	/// Saving clears updateTotal, so a check after the save adds the deaths counter again.
	/// </summary>
	IEnumerator DelayedSaveToPrefs(){
		yield return new WaitForSeconds(1);
		if(!saved){
			SaveToPrefs(totalDeaths);
			saved = true;
			updateTotal = false;
		}		
	}
}
