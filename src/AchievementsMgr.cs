using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Gathers every Achievement in the scene at start and runs their checks.
/// </summary>
public class AchievementsMgr : MonoBehaviour {

	private List<Achievement> achievementsToBeShown;
	private Achievement[] allAchievements;
	
	private int actualAch = 0;
	
	void Start () {
		achievementsToBeShown = new List<Achievement>();
		allAchievements = FindObjectsOfType(typeof(Achievement)) as Achievement[];
	}
		
	public void ReportAchievement(Achievement achievement, float percentage)
	{		
		Social.ReportProgress(achievement.achievementID, percentage, success => { if (success) achievement.achievementPosted = true; });
	}
	
	/// <summary>
	/// markedToBeShown keeps an achievement from entering the show list twice.
	/// </summary>
	private void AddAchievementToBeShown(Achievement achievement)
	{
		if(!achievement.markedToBeShown)
		{
			achievementsToBeShown.Add(achievement);	
			achievement.markedToBeShown = true;
		}
	}
	
	/// <summary>
	/// Checks the achievements whose trackSpecific matches the loaded scene name, then the general
	/// ones at the end of the frame; a null trackSpecific would throw here.
	/// </summary>
	public void CheckTrackSpecificAchievements(){
		StartCoroutine(DoCheckAchievements());
		for(actualAch = 0; actualAch < allAchievements.Length; actualAch++)
			if(allAchievements[actualAch].trackSpecific.Equals(Application.loadedLevelName))
				allAchievements[actualAch].CheckAchievement();	//now since this is only for tracks specific (InAirAchievement for examaple) only 
	}
	
	/// <summary>
	/// Waits until the end of the frame so values set during this frame are counted; checks the
	/// achievements bound to no track.
	/// </summary>
	IEnumerator DoCheckAchievements(){
		yield return new WaitForEndOfFrame();
		for(actualAch = 0; actualAch < allAchievements.Length; actualAch++)
			if(string.IsNullOrEmpty(allAchievements[actualAch].trackSpecific))
				allAchievements[actualAch].CheckAchievement(); 
	}
	
	public Achievement GetAchievementByID(string id){
		for(int i=0; i<allAchievements.Length;i++){
			if(allAchievements[i].achievementID.Equals(id))
				return allAchievements[i];	
		}		
		return null;
	}
	
	/// <summary>
	/// Looks up the form built in Achievement.Start; returns null if nothing matches.
	/// </summary>
	public Achievement GetAchievementByIDNoUnderscore(string id){
		for(int i=0; i<allAchievements.Length;i++){
			if(allAchievements[i].achievementIDNoUnderscore == id)
				return allAchievements[i];	
		}		
		return null;
	} 
}
