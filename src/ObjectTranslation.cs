/*
 * Toggles each listed object so only those tagged with the current language are active, applied on
 * Start and again whenever Translate is called.
 */
using UnityEngine;
using Translation;

public class ObjectTranslation : MonoBehaviour, ITranslatable {


	public enum TranslationType{
		ObjectActivation,

	}	

	[System.Serializable]
	public class Translatable
	{
		public GameObject translatable;
		public string language = "en-US";
	}		

	public TranslationType mode;
	public Translatable[] items;
	
	// Use this for initialization
	void Start () {
		Translate ();
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void Translate(){
		string lang = TranslationEngine.Instance.language;
		foreach (Translatable item in items) 
		{
			if(mode == TranslationType.ObjectActivation){
				
				// There is no fallback: if no tag matches, every listed object ends up inactive.
				item.translatable.SetActive (item.language.Equals (lang));
			}
		}
	}
}
