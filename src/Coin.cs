/*
 * When the cart-tagged collider enters during play, the coin plays its sound and hides itself by
 * disabling its collider and renderer.
 */
using UnityEngine;

public class Coin: MonoBehaviour {
	
	[HideInInspector]
	public bool pickedUp;
	
  void Start () {
    
  }
	
  void OnTriggerEnter ( Collider coll ) {
    if( GameMgr.Inst.ActualGameStatus == GameStatus.Playing ) {
			if( coll.tag == "CartTag" ) {
				Pickup();
			}
		}
  }
	
	void Pickup() {
		audio.Play();
		collider.enabled = false;
		renderer.enabled = false;
	}
	
	public void InitPickedUp() {
		pickedUp = true;
	}
}
