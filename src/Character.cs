/*
 * Holds one selectable character's head, kart, smoke and wheel objects. Awake translates the name,
 * caches the mesh filters and renderers of the head and kart, and then hides all of these objects,
 * so other code reads the cached components through the getters and shows only what it needs.
 * IsAvailable decides whether the character is unlocked.
 */
using UnityEngine;

public class Character : MonoBehaviour {
public SexType sex = SexType.Woman;
public CharsMgr.CharName charName;
public Theme theme;
public int unlockerTrack;
public GameObject head;
MeshFilter headMesh;
Renderer headRend;
public GameObject kart;
MeshFilter kartMesh;
Renderer kartRend;
public GameObject nameTex;
public TextMeshTransl nameTextTransl;
public GameObject smoke;
public GameObject backWheels;
public GameObject frontWheels;
public AudioClip wheelSound;
void Awake () {
	nameTextTransl.Translate();
	headMesh = (head.GetComponent ("MeshFilter") as MeshFilter);
	headRend = (head.GetComponent ("Renderer") as Renderer);
	kartMesh = (kart.GetComponent ("MeshFilter") as MeshFilter);
	kartRend = (kart.GetComponent ("Renderer") as Renderer);
	head.SetActive(false);
	kart.SetActive(false);
	smoke.SetActive(false);
	frontWheels.SetActive(false);
	backWheels.SetActive(false);
}

public MeshFilter GetHeadMesh () {
	return headMesh;
}

public MeshFilter GetKartMesh () {
	return kartMesh;
}

public Renderer GetHeadRend () {
	return headRend;
}

public Renderer GetKartRend () {
	return kartRend;
}

/// <summary>
/// With a theme, the character unlocks once the unlocker track's best cup is above 0. Without a
/// theme, it is available.
/// </summary>
public bool IsAvailable () {
	if (theme){
		if(theme.tracks[unlockerTrack].GetBestCup() > 0){
			return true;
		} else {
			return false;
		}
	}
	return true;
}

public void HideNameTex () {
	nameTex.SetActive(false);
}

public void ShowNameTex () {
	nameTex.SetActive(true);
	// Empty text refills the name from the translation table, in the current language.
	nameTextTransl.SetText(string.Empty);
}

}
