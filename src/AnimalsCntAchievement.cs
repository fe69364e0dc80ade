/*
 * Keeps a running count of kicked sheep toward animalsLimitsThatMustBeKicked. Start loads the
 * stored total into a static field that every instance shares. Each check adds the sheep newly
 * reported as hit. A one-second delayed coroutine then writes the total back.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AnimalsCntAchievement : Achievement {
	
	bool animalSetInInspector = false;
	
	public int animalsLimitsThatMustBeKicked;	
	
	private static int totalAnimalsKicked;
	private static bool saved = false;
	private bool animalKicked = false;
	
	protected new void Start () {
		base.Start();
		Init("TotalKickedAnimals", AchType.intType, out totalAnimalsKicked);
	}

	protected override bool CheckConstraints()
	{
		saved = false;		
		achievementPassed = false;		
		animalKicked = false;
		
		// With no SheepMgr in the scene, nothing is counted and the check fails.
		if(FindObjectOfType(typeof(SheepMgr))){
			if(SheepMgr.Inst.allSheep != null){
				for(i = 0; i < SheepMgr.Inst.allSheep.Length; i++) {
					if(SheepMgr.Inst.allSheep[i].GetUniqueCountHit()){
						animalKicked = true;
						totalAnimalsKicked++;
					}	
				}
				
				// Example: a stored total of 8 plus 2 newly hit sheep gives 10, which passes a
				// limit of 10.
				if(totalAnimalsKicked >= animalsLimitsThatMustBeKicked)
					achievementPassed = true;
				
				if(animalKicked){
					//delaying to save to pref to avoid loss of unsaved datas while the path is exploring and not gone back in the menù
					StopCoroutine("DelayedSaveToPrefs");
					// Restarting the coroutine means several checks within one second lead to a
					// single write of the latest total.
					StartCoroutine("DelayedSaveToPrefs");
				}
				
			}
		}
		return achievementPassed;	
	}
	
	IEnumerator DelayedSaveToPrefs(){
		yield return new WaitForSeconds(1);
		if(!saved){
			SaveToPrefs(totalAnimalsKicked);
			saved = true;
		}		
	}
}
