/*
 * Swaps the renderer's shared material unless dontChangeMat is set.
 */
using UnityEngine;

public class TrackMatChanger : MonoBehaviour {
	
	public bool dontChangeMat = false;
	
	public void SetSharedMaterial(Material newMat){
		if(dontChangeMat)
			return;
		
		renderer.sharedMaterial = newMat;	
		
	}
}
