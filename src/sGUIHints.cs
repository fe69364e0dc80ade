/*
 * Local popup that cycles its background through hintsMats on each show, with a counter saved in
 * PlayerPrefs under the object's name.
 */
using UnityEngine;

public class sGUIHints : sGUILocal
{
	public Renderer bgRenderer;
	
	public Material[] hintsMats;
	
	private int counter;
	
	protected void Awake()
	{
		base.Awake();
		
		counter = PlayerPrefs.GetInt(name);
	}
	
	public override void ShowGUI()
	{
		base.ShowGUI();
		
		if(hintsMats.Length > 0)
			bgRenderer.material = hintsMats[counter % hintsMats.Length];
		
		counter++;
		PlayerPrefs.SetInt(name, counter);
		PlayerPrefs.Save();
	}
	
}
