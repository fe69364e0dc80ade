/*
 * Singleton, found by the SheepMgr tag, that collects every Sheep and sends moved-versus-total
 * counts to the HUD animal indicator. It also plays random animal sounds through the game
 * manager's shared audio source.
 */
using UnityEngine;

public class SheepMgr : MonoBehaviour {
	
	private static SheepMgr instance;
	
	public AudioClip[] sheepSounds;
	
	public Sheep[] allSheep;
	
	private bool sheepPresent = false;
	private int totalAnimalsKicked;
	private int i;
	private int tmp;
	
	public static SheepMgr Inst {
		get {
			// Returns null when no object has the tag and tries the lookup again on the next
			// access.
			if( SheepMgr.instance == null ) {
				GameObject tmpObj = GameObject.FindGameObjectWithTag("SheepMgr");
				if(tmpObj) {
				   	instance = tmpObj.GetComponent<SheepMgr>();
				} else {
					return null;
				}
			}
			return SheepMgr.instance;
		}
	}
	
	public void FindAllSheepInScene () {
		// Only active Sheep are found, so the total covers those present when this runs.
		allSheep = FindObjectsOfType(typeof(Sheep)) as Sheep[];
		if(allSheep != null) {
			HUDMgr.Inst.sheepInd.Init(0, GetTotSheep());
		}
	}
	
	public int GetTotSheep () {
		if(allSheep != null) {
			return allSheep.Length;
		} else {
			return 0;
		}
	}
	
	public int GetMovedSheep () {
		tmp = 0;
		for(i = 0; i < allSheep.Length; i++) {
			if(allSheep[i].wasMoved) {
				tmp++;
			}
		}
		return tmp;
	}
	
	public void UpdateHUD () {
		HUDMgr.Inst.sheepInd.Show(GetMovedSheep(), GetTotSheep());
	}
	
	public void PlayAudio ( float volume, float pitch ) {
		GameMgr.Inst.sheepAudioSource.volume = volume;
		GameMgr.Inst.sheepAudioSource.pitch = pitch;
		GameMgr.Inst.sheepAudioSource.PlayOneShot( sheepSounds[Random.Range(0, sheepSounds.Length)] );
	}
}
