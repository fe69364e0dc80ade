/*
 * Runs in the editor as well as in play mode, forcing the world rotation of this object and each
 * descendant cached on enable to the rotation field's Euler angles.
 */
using UnityEngine;
using System.Collections;

[ExecuteInEditMode] 
public class TransformChildren : MonoBehaviour {
	public Vector3 rotation;
	Transform[] ts;
	Transform[] oriTs;
	Vector3[] oriPos;
	Quaternion[] oriRot;
	Vector3[] oriScale;


	
	ArrayList actualPosition;
	ArrayList actualRotation;
	ArrayList actualScale;
	int i;

	void OnEnable() 
	{
		ts = GetComponentsInChildren <Transform>();
	}

	void Update () {

		foreach (Transform t in ts) {
			t.rotation = Quaternion.Euler(rotation);
		}
	}
}
