/*
 * On press, moves to the next character when at least one is unlocked and shows its name label.
 * The empty Awake override means the base Awake never runs.
 */
using UnityEngine;

public class sGUIButtonChangeChar : sGUIButton {
	
	
	public GameObject	label;
	
	protected bool	alreadyClicked = false;
	
	
	protected override void Awake () {
	}

	// Use this for initialization
	void Start () {
		base.Start();
		ShowCharName();
	}
	
	
	public override void ExecuteButton () {
		base.ExecuteButton();
		
		if (GameMgr.Inst.charsMgr.AtLeastOneCharIsUnlocked()) {
			GameMgr.Inst.charsMgr.ShowNextChar();
			ShowCharName();
		}
	}
	
	
	private void ShowCharName (){
		label.GetComponent<sGUIElem>().Show();
	}
	
}
