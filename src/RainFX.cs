/*
 * Registers its audio with the sfx manager while enabled and registers itself with the pause
 * manager; pausing stops the rain sound and unpausing plays it again.
 */
using UnityEngine;

public class RainFX : MonoBehaviour{
	
	void OnEnable(){
		GameMgr.Inst.sfxMgr.RegisterSource(audio);
		GameMgr.Inst.pauseMgr.RegisterPauseScript(this);
	}
	
	void OnDisable(){
		if(GameMgr.Inst){
			GameMgr.Inst.sfxMgr.UnregisterSource(audio);
		}
	}
	
	void Start(){
		GameMgr.Inst.pauseMgr.RegisterPauseScript(this);		
	}
	
	public void PauseGame(){
		audio.Stop();
	}
	
	public void UnpauseGame(){
		audio.Play();
	}
}
