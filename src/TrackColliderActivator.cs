/*
 * At Start, immediately destroys each side collider whose flag is false. Missing colliders are
 * skipped.
 */
using UnityEngine;

public class TrackColliderActivator : MonoBehaviour {
	
	public Collider leftCollider;
	public Collider rightCollider;
		
	public bool leftOn = false;
	public bool rightOn = false;
		
	void Start () {
		DestroyCollider(leftOn,leftCollider);
		DestroyCollider(rightOn,rightCollider);		
	}
	
	void DestroyCollider(bool colliderOn, Collider coll){
		if(coll && colliderOn == false)
			DestroyImmediate(coll);
	}
	
}
