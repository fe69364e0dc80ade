using UnityEngine;

/// <summary>
/// Holds the font and font material the texts of each language are shown with.
/// </summary>
public class TranslatorMgr : MonoBehaviour {
	
	[System.Serializable]
	public class TranslaFonts
	{
		public string language;
		public Font font;
		public Material fontMat;
	}
	
	public TranslaFonts[] fonts;
}
