using UnityEngine;

/// <summary>
/// An element of a GUI screen that refreshes itself when the screen shows it.
/// </summary>
public abstract class sGUIElem : MonoBehaviour {
	
	public abstract void Show();
}
