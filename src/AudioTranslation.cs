/*
 * Keeps one audio clip per language tag and returns, assigns or plays the one tagged with the
 * translation engine's current language; Translate, Start and Update are empty.
 */
using UnityEngine;
using Translation;



public class AudioTranslation : MonoBehaviour,ITranslatable {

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
	/// The matched clip is written into this object's AudioSource before the source is returned;
	/// with no exact tag match the source's clip is left untouched and null comes back.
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

	public void Play(){
		AudioClip clip = GetAudioClip();
		if (clip != null) {
			audio.PlayOneShot(clip);
		}
	}

	public void Translate(){
		
	}
}
