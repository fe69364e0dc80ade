/*
 * Builds one entry per child TextMesh named by language, keeps only the current language's child
 * active and writes text into it. Start requires the child count to equal the engine's language
 * count, optionally applies per-language fonts, then either fills text from the fieldName lookup
 * or only switches children.
 */
using UnityEngine;
using Translation;

public class TextMeshTransl : MonoBehaviour,ITranslatable {
	[System.Serializable]
	public class Translatable
	{
		public TextMesh textMesh;
		public string language = "en-US";
	}		
	
	public bool setFont = true;
	public Translatable[] items;
	public string fieldName;
	bool wasInactive;
	Bounds bound;

	void Start () {
		items = new Translatable[TranslationEngine.Instance.Trans.Languages.GetCount()];
		
		// Inactive children are included because Translate switches them off; when counts differ
		// Start logs and stops, leaving items full of nulls.
		var temp = gameObject.GetComponentsInChildren<TextMesh> (true);
		int k = 0;
		
		if(temp.Length != items.Length){
			Debug.LogError(this + " MISSING LANGUAGES! Check the inspector...");
			return;
		}
		
		for (int i = 0; i < items.Length; i++) {
			items[i] = new Translatable();
			items[i].language = temp[i].gameObject.name ;
			items[i].textMesh = temp[i];
		}

		foreach (Translatable item in items) {
			foreach (TextMesh text in temp) {
				if(text.name == item.language){
					k++;
					break;
				}
			}
		}
		if (k != items.Length) {
			Debug.LogError(this + " OBJECTS NOT CORRECTLY SET! Check the inspector...");
			return;
		}
		if (setFont) {
			foreach (Translatable it in items) {
				// Every font entry whose language equals the item's tag is applied, so among
				// duplicates the last wins.
				foreach (TranslatorMgr.TranslaFonts fo in GameMgr.Inst.translMgr.fonts) {
					if (fo.language == it.language) {
						it.textMesh.font = fo.font;
						it.textMesh.gameObject.renderer.material = fo.fontMat;
					}
				}
			}
		}
		if(fieldName != string.Empty){

			SetText(TranslationEngine.Instance.Trans[fieldName]);
		}else{
			Translate ();
		}
	}

	public void Translate(){

		string lang = TranslationEngine.Instance.language;
		foreach (Translatable item in items) {

			item.textMesh.gameObject.SetActive(item.language.Equals (lang));
		}
	}

	public void SetText(string text){
		Translate ();

		//object is inactive, need to activate to get ref to TextMesh
		wasInactive = false;
		// Briefly activates the parent when inactive so the active-child test below can find the
		// current language's TextMesh; both exit paths switch it back off.
		if(!gameObject.activeInHierarchy){
			gameObject.SetActive(true);
			wasInactive = true;
		}

		if(text == string.Empty && fieldName != string.Empty){

			foreach (Translatable item in items) {
				if(item.textMesh.gameObject.activeInHierarchy){
					item.textMesh.text = TranslationEngine.Instance.Trans[fieldName];
					break;
				}
			}
			if (wasInactive) {
				gameObject.SetActive(false);
			}
			return;
		}
		foreach (Translatable item in items) {
			if(item.textMesh.gameObject.activeInHierarchy){
				item.textMesh.text = text;
				break;
			}
		}

		if (wasInactive) {
			gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Returns zero when no child is active, for example when no tag matches the language.
	/// </summary>
	public Vector3 GetTextSize(){
		foreach (Translatable item in items) {
			if(item.textMesh.gameObject.activeInHierarchy){

				return item.textMesh.renderer.bounds.size;
			}
		}
		return Vector3.zero;
	}
}
