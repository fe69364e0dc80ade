using UnityEngine;

/// <summary>
/// Sizes and places the texture as fractions of the screen, read once at Start.
/// </summary>
[RequireComponent (typeof (GUITexture))]
public class GUITexResInd : MonoBehaviour {
	public float horizontalOffsetPct;	// Relative horizontal offset on screen
	public float verticalOffsetPct;	// Relative vertical offset on screen
	/// <summary>
	/// 1 means full screen width; with offset 0.25 on a 1024 wide screen, x is 256.
	/// </summary>
	public float widthPct = 1;	// Relative width
	public float heightPct = 1;	// Relative height
		
	void Start ()	{
		guiTexture.pixelInset = new Rect(Screen.width*horizontalOffsetPct, Screen.height*verticalOffsetPct, Screen.width*widthPct, Screen.height*heightPct);
	}
}
