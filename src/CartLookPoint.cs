/*
 * Moves this point toward a spot ahead of the cart each frame, smoothed by a lerp with t =
 * deltaTime*lerpFac. Outside a gravity zone the spot leads along velocity. Inside one it leads
 * along the cart's local right, scaled by speed, with the sign set by the direction flags, and it
 * stays put when the cart is neither moving forward nor backward.
 */
using UnityEngine;

public class CartLookPoint : MonoBehaviour {
public float distFac = 0.100f;
public float lerpFac = 2.000f;

void Start () {

}

void Update () {
	if (!GameMgr.Inst.gravityMgr.isInGravityZone) {
		transform.position = Vector3.Lerp(transform.position,(GameMgr.Inst.cartCtrl.transform.position + GameMgr.Inst.cartCtrl.rigidbody.velocity * distFac),Time.deltaTime*lerpFac);
	} else {
		if (GameMgr.Inst.cartCtrl.isMovingForward) {
			transform.position = Vector3.Lerp(transform.position,(GameMgr.Inst.cartCtrl.transform.position + GameMgr.Inst.cartCtrl.transform.right * GameMgr.Inst.cartCtrl.GetActualVel() * distFac),Time.deltaTime*lerpFac);
		} else if (GameMgr.Inst.cartCtrl.isMovingBackward) {
			transform.position = Vector3.Lerp(transform.position,(GameMgr.Inst.cartCtrl.transform.position + GameMgr.Inst.cartCtrl.transform.right * GameMgr.Inst.cartCtrl.GetActualVel() * -distFac),Time.deltaTime*lerpFac);
		}
	}
}

/// <summary>
/// Draws the cart's forward axis, 3 units long, in the editor.
/// </summary>
void OnDrawGizmos () {
	Gizmos.color = Color.yellow;
	Gizmos.DrawLine(GameMgr.Inst.cartCtrl.transform.position,GameMgr.Inst.cartCtrl.transform.position + GameMgr.Inst.cartCtrl.transform.right*3.000f);
}

}
