/*
 * Counts trigger contacts with layers in collidingMask. While any remain, the head and front
 * colliders use high friction and the cart is marked as on its head.
 */
using UnityEngine;

public class HeadFriction : MonoBehaviour{
	public LayerMask collidingMask;
	public PhysicMaterial highFriction;
	public PhysicMaterial normalFriction;
	public Collider headCollider;
	public Collider frontCollider;
	
	/// <summary>
	/// Static, so every HeadFriction instance shares one count.
	/// </summary>
	static int collidersTouching;
	
	void OnTriggerEnter(Collider col){
		// Only layers in collidingMask are counted, on enter and on exit alike.
		if((collidingMask.value & (1 << col.gameObject.layer)) > 0){			
			collidersTouching++;		
			GameMgr.Inst.cartCtrl.SetCartOnHead(true);
			headCollider.material = highFriction;
			frontCollider.material = highFriction;
		}
	}
	
	void OnTriggerExit(Collider col){
		if((collidingMask.value & (1 << col.gameObject.layer)) == 0)
			return;
		collidersTouching--;
		// Clamped back to zero, so extra exits can't leave a negative count that would delay the
		// next reset.
		if(collidersTouching <= 0){
			headCollider.material = normalFriction;
			frontCollider.material = normalFriction;		
			GameMgr.Inst.cartCtrl.SetCartOnHead(false);
			collidersTouching = 0;
		}
	}
}
