/*
 * Lets named input buttons trigger the sGUIButton on this object's parent. Each configured name
 * pressed this frame calls the parent's ExecuteButton once, so two names pressed together execute
 * it twice.
 */
using UnityEngine;

public class sGUIPhysButton : MonoBehaviour 
{
	[HideInInspector]
	public MeshRenderer icon = null;
	[HideInInspector]
	public sGUIButton parentButton;
	
	public string[] buttonNames;
	
	private int i;
	
	/* PUBLIC */
	
	void Awake()
	{
		// Requires a parent; the lookup runs only once, here.
		parentButton = transform.parent.gameObject.GetComponent(typeof(sGUIButton)) as sGUIButton;
		
		if (renderer)
			icon = renderer as MeshRenderer;
	}
	
	public void CheckPhysButton()
	{
		if (parentButton && buttonNames.Length > 0)
		{
			for (i=0;i<buttonNames.Length;i++)
			{	
				if (Input.GetButtonDown(buttonNames[i]))
				{
					parentButton.ExecuteButton();
				}
			}
		}
	}
	
	public void Hide()
	{
		// Only the icon renderer is turned off; CheckPhysButton still responds.
		if (icon)
			icon.enabled = false;
	}
}
