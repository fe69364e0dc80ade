using UnityEngine;
using System.Collections;

/// <summary>
/// Sheep that starts its hide sequence timerTime seconds after StartExplode is called, which
/// happens automatically at Start when startOnPlay is set.
/// </summary>
public class SheepSelfExploding : Sheep {

	public float timerTime = 1.5f;
	public bool startOnPlay = false;
	
	protected void Start () {
		base.Start();
		if(startOnPlay) {
			StartExplode();
		}
	}
	
	public void StartExplode () {
		StartCoroutine(TimedExplode());
	}
	
	IEnumerator TimedExplode () {
		yield return new WaitForSeconds(timerTime);
		StartCoroutine("HideSheep");	
	}
}
