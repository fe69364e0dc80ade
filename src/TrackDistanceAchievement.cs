using UnityEngine;
using System.Collections;

/// <summary>
/// Adds track distance to a shared total once per save cycle; timeThatMustBeReached is compared
/// with the distance.
/// </summary>
public class TrackDistanceAchievement : Achievement {
	
	public float timeThatMustBeReached;
	
	private static float totalTrackDistance;
	private static bool saved = false;
	private static bool updateTotal = false;
	
	protected new void Start () {
		base.Start();
		Init("TotalTrackDistance", AchType.floatType, out totalTrackDistance);
	}

	protected override bool CheckConstraints()
	{
		achievementPassed = false;	
		saved = false;
		
		if(!updateTotal){
			totalTrackDistance += GameMgr.Inst.cartCtrl.GetTrackDistance();
			updateTotal = true;
		}		
		
		//delaying to save to pref to avoid loss of unsaved datas while the path is exploring and not gone back in the menù
		StopCoroutine("DelayedSaveToPrefs");
		StartCoroutine("DelayedSaveToPrefs");
		
		if(totalTrackDistance >= timeThatMustBeReached)
			achievementPassed = true;
		
		return achievementPassed;		
	}
	
	/// <summary>
	/// The write and the updateTotal reset happen together, so distance is added once per saved
	/// cycle.
	/// </summary>
	IEnumerator DelayedSaveToPrefs(){
		yield return new WaitForSeconds(1);
		if(!saved){
			SaveToPrefs(totalTrackDistance);
			saved = true;
			updateTotal = false;
		}		
	}
	
	
}
