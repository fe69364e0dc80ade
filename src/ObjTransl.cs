/*
 * Shows only the child object named after the current language, falling back to the child named
 * after the engine's default language.
 */
using UnityEngine;
using Translation;


public class ObjTransl : MonoBehaviour,ITranslatable {
	
	[System.Serializable]
	public class Translatable
	{
		public GameObject obj;
		public string language = "en-US";
		
	}	

	public Translatable[] items;
	bool notAllLangSet;
	bool langSet;
	Translatable itemDefLang;

	/// <summary>
	/// Replaces any inspector-set items with one entry per Renderer under this object, tagged with
	/// its GameObject's name; children already inactive here are not collected.
	/// </summary>
	void Start () {
		//find and define language
		var temp = gameObject.GetComponentsInChildren<Renderer> ();
		items = new Translatable[temp.Length];

		if(temp.Length != items.Length){
			Debug.LogError(this + " MISSING LANGUAGES! Check the inspector...");
			return;
		}

		for (int i = 0; i < items.Length; i++) {
			items[i] = new Translatable();
			items[i].language = temp[i].gameObject.name ;
			items[i].obj = temp[i].gameObject;
		}

	
		// If several names equal the default language, the last one found is kept.
		foreach (Translatable item in items) {
			if(item.language.Equals (TranslationEngine.Instance.defaultLanguage)){

				itemDefLang = item;
			}
		}

		if(itemDefLang == null){
			Debug.LogError(this + " NO DEFAULT LANGAGE SET!!!");
			return;
		}

		Translate ();
	}
	
	public void Translate(){
		string lang = TranslationEngine.Instance.language;
		langSet = false;
		foreach (Translatable item in items) 
		{
			if(item.language.Equals (lang)){
				langSet = true;
			}
			item.obj.SetActive(item.language.Equals (lang));
		}

		if(!langSet){

			// Runs after the loop has switched every item off, so with no matching name the
			// default child ends up as the only one shown.
			itemDefLang.obj.SetActive(true);
		}
	}
}
