using UnityEngine;

/// <summary>
/// Steps through the available languages and shows the current language title.
/// </summary>
public class sGUIButtonChangeLang : sGUIButton {
	
	
	protected override void Start () {
		base.Start();
		
		// all GUIElems are enabled when start() is called
		// however, since all the gameobject were involved in a coroutine to set the text to ___, the ___ text mesh was left disabled
		// we need to wait for it to be enabled before setting the lang text
		Invoke ( "DelayedStart", 0 );
	}
	
	
	private void DelayedStart (){
		buttonTextTransl.SetText (TranslationEngine.Instance.Trans.LangTitle);
	}
	
	
	public override void ExecuteButton () {
		base.ExecuteButton();
		
		TranslationEngine.Instance.SelectNextLanguage();
		
		buttonTextTransl.SetText (TranslationEngine.Instance.Trans.LangTitle);
		// Reshowing the parent GUI refreshes its texts in the new language.
		parentGUI.ShowGUI();
	}
	
}
