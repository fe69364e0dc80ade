/*
 * Shows or hides the character's head, cart and both wheel renderers together, and swaps the
 * head's main texture between two assigned textures; enabling the component shows all four.
 */
using UnityEngine;

public class jAggyRender : MonoBehaviour {

	public MeshRenderer jAggyHeadRend;
	public MeshRenderer jAggyCartRend;
	public MeshRenderer jAggyWheelsBackRend;
	public MeshRenderer jAggyWheelsFrontRend;

	public Texture2D jAggyOriTex;
	public Texture2D jAggyHalloweenTex;

	void Awake () {


	}

	void Start () 
	{

	}

	void OnEnable(){
		ShowjAggy ();
	}

	public void HidejAggy(){
		jAggyHeadRend.enabled = false;
		jAggyCartRend.enabled = false;
		jAggyWheelsBackRend.enabled = false;
		jAggyWheelsFrontRend.enabled = false;

	}

	public void ShowjAggy(){
		jAggyHeadRend.enabled = true;
		jAggyCartRend.enabled = true;
		jAggyWheelsBackRend.enabled = true;
		jAggyWheelsFrontRend.enabled = true;	
	}

	public void SetjAggyOriTex(){

		// Renderer.material gives this head its own material instance, so other objects sharing
		// the original material keep their texture.
		jAggyHeadRend.material.mainTexture = jAggyOriTex;
	}
	
	public void SetjAggyHalloweenTex(){
		
		jAggyHeadRend.material.mainTexture = jAggyHalloweenTex;
	}

}
