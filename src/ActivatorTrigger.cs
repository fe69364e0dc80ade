using UnityEngine;

public class ActivatorTrigger : MonoBehaviour {
	
	public AInterObj[] interactiveObjs;	//array of registered objects
	public string playerPrefName;		//playerpref to save destruction to
	
	private bool executed;
	private int i;
	private float enterRate = 1.0f;
	private float lastTimeEntered = -2.0f;
	
	void Awake () {
		if( playerPrefName != string.Empty && PlayerPrefs.GetInt(playerPrefName) == 1 ) {
		}
	}
	
	/// <summary>
	/// Fires once until Reset, and only for the cart's collider. Re-entries within enterRate of 1
	/// second are ignored.
	/// </summary>
	void OnTriggerEnter ( Collider coll ) {
		if( executed == false ) {		//if was not yet executed
			if( coll.Equals(GameMgr.Inst.cartCollider) ) {		//if has collided with cart
				if( Time.time - lastTimeEntered > enterRate ) {		//safety for enter
					InformRegisteredObjs();		//inform registered objects to update
					lastTimeEntered = Time.time;
				}
			}
		}
	}
	
	/// <summary>
	/// Every registered object must be non-null or the loop throws. Once it runs, executed stays
	/// set until Reset.
	/// </summary>
	void InformRegisteredObjs ( ) {
		for( i = 0; i < interactiveObjs.Length; i++ ) {
			interactiveObjs[i].ExecuteAction();		//action can be destruction or something else
		}
		executed = true;
	}
	
	public void Reset () {
		for( i = 0; i < interactiveObjs.Length; i++ ) {
			interactiveObjs[i].Reset();		//action can be destruction or something else
		}
		executed = false;
	}
}
