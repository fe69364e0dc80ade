using UnityEngine;

public class CmdWrap : MonoBehaviour{

	public void GetTouch(int i){
		Input.GetTouch (i);
	}

	/// <summary>
	/// i must be below TouchCount(), or the array access throws.
	/// </summary>
	public Touch touches(int i){
		return Input.touches [i];
	}

	public int TouchCount(){
		return Input.touchCount;
	}
}
