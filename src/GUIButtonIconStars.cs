/*
 * Shows at most one of three star objects, chosen from a cup value; all three are hidden on Awake.
 */
using UnityEngine;

public class GUIButtonIconStars : GUIButtonIcon {
	public GameObject threeStars;
	public GameObject twoStars;
	public GameObject oneStar;
	
	private void Awake(){
		threeStars.SetActive(false);
		twoStars.SetActive(false);
		oneStar.SetActive(false);
	}
	
	/// <summary>
	/// The mapping is inverted: cup 3 shows oneStar and cup 1 shows threeStars, while any other
	/// value, such as 0 or 4, hides all three.
	/// </summary>
	public void SetCup(int cup){
		if(cup == 3){
			oneStar.SetActive(true);
			twoStars.SetActive(false);
			threeStars.SetActive(false);
		}
		else if(cup == 2){
			oneStar.SetActive(false);
			twoStars.SetActive(true);
			threeStars.SetActive(false);
		}
		else if(cup == 1){
			oneStar.SetActive(false);
			twoStars.SetActive(false);
			threeStars.SetActive(true);
		}
		else{
			oneStar.SetActive(false);
			twoStars.SetActive(false);
			threeStars.SetActive(false);
		}
	}
}
