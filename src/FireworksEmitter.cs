/*
 * Runs a particle firework effect for a GUI screen. In main mode ShowFireworks moves the emitter
 * to a random spot, plays a sound, waits 0.2 to 0.9 seconds and starts itself again for as long as
 * sGUIMgr still shows the calling GUI, then stops emission and audio. Otherwise it emits one burst
 * and hands off to StopFireworks, which checks every half second whether emission is on and the
 * GUI has changed.
 */
using UnityEngine;
using System.Collections;

public class FireworksEmitter : MonoBehaviour {
	public ParticleEmitter fireworksEmitter;
	private ParticleRenderer fireworksRenderer;
	public AudioClip[] fireworksSounds;
	public bool loopSound;
	
	private void Awake(){
		fireworksEmitter = GetComponent<ParticleEmitter>();
		fireworksRenderer = GetComponent<ParticleRenderer>();
		// Emission starts off so nothing shows until ShowFireworks turns it on.
		fireworksEmitter.emit = false;
	}
	
	void Start () {
		GameMgr.Inst.sfxMgr.RegisterSource(audio);
	}
	
	void OnEnable(){
		fireworksEmitter.emit = false;
	}
	
	public IEnumerator ShowFireworks(sGUI calleeGUI, bool main){
		// Resets the tint to white before each burst.
		fireworksRenderer.material.SetColor("_TintColor",Color.white);
		
		fireworksEmitter.emit = true;
		fireworksEmitter.Emit();
		
		if(main){
			// Local x falls in 0 to 180 and y in -80 to 80, and z is kept.
			fireworksEmitter.transform.localPosition = new Vector3(Random.Range(0f,180f),Random.Range(-80f,80f),	fireworksEmitter.transform.localPosition.z);
			PlayFireworkSound();
			yield return new WaitForSeconds(Random.Range(0.2f,0.9f));
			
			if(sGUIMgr.Inst.actualGUI == calleeGUI){
				StartCoroutine(ShowFireworks(calleeGUI, main));
			}
			else{
				fireworksEmitter.emit = false;
				audio.Stop();
			}
		}
		else{
			StartCoroutine(StopFireworks(calleeGUI));
		}
	}
	
	IEnumerator StopFireworks(sGUI calleeGUI){
		yield return new WaitForSeconds(0.5f);
		
		if(fireworksEmitter.emit && sGUIMgr.Inst.actualGUI != calleeGUI){
			fireworksEmitter.emit = false;
		}
		else{
			StartCoroutine(StopFireworks(calleeGUI));
		}
	}
	
	
	private void PlayFireworkSound(){
		
		// With an empty array no sound plays, even when loopSound is set.
		if(fireworksSounds.Length > 0){
			if(loopSound){
				// Looping plays the AudioSource's own clip, not one taken from fireworksSounds.
				audio.Play();
			}
			else{
				audio.PlayOneShot(fireworksSounds[Random.Range(0,fireworksSounds.Length)]);
			}
		}
	}
}
