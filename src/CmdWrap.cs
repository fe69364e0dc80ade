/*
 * Thin wrappers exposing Unity's touch count and individual touches by index.
 */
using UnityEngine;

public class CmdWrap : MonoBehaviour{

	public Touch GetTouch(int i){
		return Input.GetTouch (i);
	}

	public Touch touches(int i){
		return Input.touches [i];
	}

	public int TouchCount(){
		return Input.touchCount;
	}
}
