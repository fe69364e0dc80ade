/*
 * At start, puts tutImg on this renderer's own material instance.
 */
using UnityEngine;

public class TutorialImage : MonoBehaviour
{
	public Texture tutImg;
	
    void Start()
    {
        renderer.material.mainTexture = tutImg;
    }
	
}
