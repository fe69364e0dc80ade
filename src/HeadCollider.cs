using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
public class HeadCollider : MonoBehaviour{
	public AudioSource sound;
	public LayerMask collidingMask;
	public Collider headCollider;
	
	float maxCrashRate = 0.2f;
	float lastCrashTime;
	bool headCollided;
	Collider headTouched;	// the other collider that the head last hit
	int i;	
	
	void Start(){
		GameMgr.Inst.sfxMgr.RegisterSource(sound);
	}
	
	void OnCollisionEnter(Collision col){
		headCollided = false;
		// Only contacts on headCollider count, so a hit on another collider of this body never
		// marks the head as down.
		for(i = 0; i < col.contacts.Length; ++i){
			if(col.contacts[i].thisCollider.Equals(headCollider)){
				headCollided = true;
				break;
			}
		}
		
		if(headCollided){
			headTouched = col.collider;
			GameMgr.Inst.cartCtrl.SetCartOnHead(true);
			// The cart is flagged on its head for any head contact, but the sound plays only for
			// layers in collidingMask and at most once per 0.2 s.
			if(Time.time - lastCrashTime > maxCrashRate && (collidingMask.value & (1 << col.gameObject.layer)) > 0){
				lastCrashTime = Time.time;
				sound.Play();
			}
		}
	}
	
	void OnCollisionExit(Collision col){
		// Only the head leaving what it hit takes the cart off its head.
		if(col.collider == headTouched)
			GameMgr.Inst.cartCtrl.SetCartOnHead(false);
	}
}
