/*
 * Drives the object's AudioSource for background music. The volume is baseVolume times a factor
 * set by SetVolume, and one halving by DecreaseVolume can be undone once by IncreaseVolume.
 */
using UnityEngine;

public class BgMusicMgr : MonoBehaviour {

	[HideInInspector] public float baseVolume;
	
	private bool volumeDecreased = false;
	private float volumeFac = 1f;
	
	[HideInInspector]
	public void Awake () {
		baseVolume = audio.volume;
	}
	
	public float GetActualBaseVolume(){
		return baseVolume * volumeFac;	
	}
		
	/// <summary>
	/// Replaces the whole factor; a volume halved earlier is overwritten and no longer doubled back.
	/// </summary>
	public void SetVolume(float inVolumeFac){
		volumeFac = inVolumeFac;
		volumeDecreased = false;
		audio.volume = baseVolume * volumeFac;
	}
		
	public void PlayBgMusic(){
			// Stopping before playing restarts the clip from its beginning.
			audio.Stop();
			audio.Play();
	}
	
	public void PauseBgMusic(){
		audio.Pause();	
	}
	public void StopBgMusic(){
		audio.Stop();	
	}
	
	public void ResumeBgMusic(){
		audio.Play();	
	}
	
	public void DecreaseVolume(){
		audio.volume *= 0.5f;
		volumeDecreased = true;
	}
	
	public void IncreaseVolume(){
		// Only a single halving is undone. Two DecreaseVolume calls take 1 to 0.25, and
		// IncreaseVolume then gives 0.5.
		if(volumeDecreased){
			audio.volume *= 2;
			volumeDecreased = false;
		}
	}
	
	public void SetClip(AudioClip newClip){
		audio.clip = newClip;
	}
}
