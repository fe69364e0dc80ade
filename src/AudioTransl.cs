/*
 * Picks the audio clip whose language tag matches the translation engine's current language, then
 * plays it or loads it into this object's AudioSource; the Translate hook here does nothing.
 */
using UnityEngine;
using Translation;

public class AudioTransl : MonoBehaviour,ITranslatable {

	[System.Serializable]
	public class Translatable
	{
		public  AudioClip translatable;
		public string language = "en-US";

	}	
	public Translatable[] items;
	
	void Start () {
		
	}
	
	void Update () {
		
	}
	
	/// <summary>
	/// Languages are compared with exact, case-sensitive equality and the first match wins; null
	/// means no item carries the current language.
	/// </summary>
	public AudioSource GetAudioSource(){
		string lang = TranslationEngine.Instance.language;
		foreach (Translatable item in items) {
			if(item.language.Equals (lang)){
				
				audio.clip = item.translatable;
				return audio;
			}
		}
		
		return null;
	}
	
	public AudioClip GetAudioClip(){
		
		string lang = TranslationEngine.Instance.language;
		foreach (Translatable item in items) {
			if(item.language.Equals (lang)){
				return item.translatable;
			}
		}
		return null;
	}
	
	/// <summary>
	/// PlayOneShot leaves the AudioSource's assigned clip unchanged.
	/// </summary>
	public void Play(){
		AudioClip clip = GetAudioClip();
		if (clip != null) {
			audio.PlayOneShot(clip);
		}
	}

	public void Translate(){
		
	}
}
