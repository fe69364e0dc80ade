using UnityEngine;

/// <summary>
/// A trail mark that shows the cart's displayed speed at the moment it was dropped.
/// </summary>
public class TrailElem : MonoBehaviour {
	
	public void SetActualSpeed() {
		GetComponentInChildren<TextMesh>().text = GameMgr.Inst.cartCtrl.GetActualSpeed().ToString("F0");
	}
}
