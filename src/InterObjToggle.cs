/*
 * Each action flips its object's active state; Start and Reset restore startEnabled.
 */
using UnityEngine;

public class InterObjToggle : AInterObj {
	
	public bool startEnabled = true;
	
	public override void ExecuteAction () {
		gameObject.SetActive( !gameObject.activeSelf );
	}
	
	void Start () {
		Reset();
	}
	
	public override void Reset () {
		gameObject.SetActive(startEnabled);
	}
}
