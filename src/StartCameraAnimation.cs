/*
 * Plays the attached animation once, on the first A key press.
 */
using UnityEngine;

public class StartCameraAnimation : MonoBehaviour {

	bool started = false;

	void Update()
	{
		if(!started && Input.GetKeyDown(KeyCode.A))
		{
			animation.Play();
			started = true;

		}
	}
}
