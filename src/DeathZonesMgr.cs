/*
 * Counts deaths and handles respawns. During play it plays a sound for the zone kind, stops the
 * cart and updates particles and the side camera offset. In any status it then respawns the cart
 * at the last checkpoint's spawn point.
 */
using UnityEngine;

public class DeathZonesMgr : MonoBehaviour {
	
	public enum DeathZoneKind {
		defaultZone,
		blade,
		laser
	};
	
	public AudioClip defaultAudio;
	public AudioClip bladeAudio;
	public AudioClip laserAudio;

	private int totalDeaths;
	
	void Start () {
		GameMgr.Inst.sfxMgr.RegisterSource(audio);
	}

	public void DoRespawn ( DeathZoneKind kind ) {
		if( GameMgr.Inst.ActualGameStatus == GameStatus.Playing ) {
			totalDeaths++;
			PlaySound(kind);
			GameMgr.Inst.cartCtrl.rigidbody.velocity = Vector3.zero;
			GameMgr.Inst.cartCtrl.SetActualVelocity();
			GameMgr.Inst.charsMgr.UpdateParticles();
			GameMgr.Inst.sideCamera.SetSpecOffset(-300.0f, 1.0f, true);
		}
		GameMgr.Inst.SpawnCart(TrackMgr.Inst.raceCPMgr.GetLastSpawnPoint(),false,true);
	}
	
	int totalDeathsTmp;
	/// <summary>
	/// Returns the deaths counted since the previous call and resets the count to zero, so each
	/// death is reported once.
	/// </summary>
	public int GetTotalDeaths() {
		totalDeathsTmp = totalDeaths;
		totalDeaths = 0;
		return totalDeathsTmp;
	}
	
	void PlaySound ( DeathZoneKind kind ) {
		switch(kind) {
		case DeathZoneKind.defaultZone:
			audio.PlayOneShot(defaultAudio);
			break;
		case DeathZoneKind.blade:
			audio.PlayOneShot(bladeAudio);
			break;
		case DeathZoneKind.laser:
			audio.PlayOneShot(laserAudio);
			break;
		}
	}
}
