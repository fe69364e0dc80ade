/*
 * When the cart's collider enters, the zone emits death particles at the cart's position and
 * passes its kind to the manager, which picks the sound and respawns the cart; any entering sheep
 * is hidden at once instead.
 */
using UnityEngine;

public class DeathZone : MonoBehaviour {
	
	public MeshRenderer laserBeamRenderer;
	public DeathZonesMgr.DeathZoneKind kind = DeathZonesMgr.DeathZoneKind.defaultZone;
	
	public bool showLaserBeam = true;
	private float deathTimeRate = 0.5f;
	
	/// <summary>
	/// Static, so the 0.5 s guard is shared by every death zone: overlapping zones entered within
	/// 0.5 s cause one respawn, not several.
	/// </summary>
	private static float timeLastDead;
	
	private Sheep tmpSheep;
	
	void Awake () {
		if(laserBeamRenderer) {
			laserBeamRenderer.enabled = showLaserBeam;
		}
		if(!showLaserBeam) {
			kind = DeathZonesMgr.DeathZoneKind.defaultZone;
		}
	}
	
	void OnTriggerEnter ( Collider coll ) {
		if( coll.Equals(GameMgr.Inst.cartCollider) ) {		//if has collided with cart
			if( Time.time - timeLastDead > deathTimeRate ) {		//safety for triggering
				timeLastDead = Time.time;
				GameMgr.Inst.EmitDeathParticles(GameMgr.Inst.cartCtrl.GetPosition());
				GameMgr.Inst.deathZonesMgr.DoRespawn(kind);
			}
		} else {
			//search if a sheep was hit
			tmpSheep = coll.GetComponent<Sheep>();
			if(tmpSheep) {
				tmpSheep.HideImmediate();
			}
		}
	}
	
	void OnDrawGizmos () {
		Gizmos.color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
    Gizmos.DrawCube(transform.position, new Vector3(20.0f, 20.0f, 20.0f));
	}
}
