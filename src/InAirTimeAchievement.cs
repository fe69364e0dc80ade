using UnityEngine;
using System.Collections;

/// <summary>
/// Adds the flying time of this game to a total shared across instances, once per save cycle.
/// </summary>
public class InAirTimeAchievement : Achievement {
	
	public float timeThatMustBeReached;
	
	private static float totalFlyTime;
	private static bool saved = false;
	private static bool updateTotal = false;
	
	protected new void Start () {
		base.Start();
		Init("TotalFlyingTime", AchType.floatType, out totalFlyTime);
	}

	protected override bool CheckConstraints()
	{
		saved = false;
		achievementPassed = false;		
		
		if(!updateTotal){
			totalFlyTime += GameMgr.Inst.cartCtrl.GetFlyTime();
			updateTotal = true;
		}		
		
		//delaying to save to pref to avoid loss of unsaved datas while the path is exploring and not gone back in the menù
		StopCoroutine("DelayedSaveToPrefs");
		StartCoroutine("DelayedSaveToPrefs");
		
		if(totalFlyTime >= timeThatMustBeReached)
			achievementPassed = true;
		
		return achievementPassed;		
	}
	
	/// <summary>
	/// After one quiet second the total is written and the next check may add flying time again.
	/// </summary>
	IEnumerator DelayedSaveToPrefs(){
		yield return new WaitForSeconds(1);
		if(!saved){
			SaveToPrefs(totalFlyTime);
			saved = true;
			updateTotal = false;
		}		
	}
	
	
}
