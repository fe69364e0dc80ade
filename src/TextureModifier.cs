using UnityEngine;

public class TextureModifier : MonoBehaviour {
	
	//array containing the textures for the title
	public Texture2D[] textures;
	
	//delay time between two texture cycles
	private float minTime = 0.05f;
	
	//actual time
	private float time = 0;
	
	//for counting through the textures
	private int i = 0;
	
	//offset for the texture
	private Vector2 texOffset = new Vector2(0.05f,0);
	
	//steps of offset for the texture
	public float texOffsetStepX = 0.001f;
	public float texOffsetStepY = 0.001f;
	
	void Start () {
		
	}
	
	/// <summary>
	/// Enables the component again when a kart touches it, so scrolling can start only on contact
	/// if the component begins disabled.
	/// </summary>
	void OnCollisionEnter(Collision coll){		
      	if(coll.gameObject.GetComponent<CartController>())
        	enabled = true;
	}
	
	void Update () {	
		// Each step advances the texture index and the offset by one tick; with texOffsetStepX =
		// 0.001 the x offset goes from 0.05 to 1 in 950 steps and then wraps to 0.
		if(Time.time-time>minTime){
			if(textures.Length>0)
				renderer.material.SetTexture("_MainTex", textures[i++%textures.Length]);
			
			texOffset.x += texOffsetStepX;
			if(texOffset.x >= 1f)
				texOffset.x = 0;
			texOffset.y += texOffsetStepY;
			if(texOffset.y >= 1f)
				texOffset.y = 0;
			renderer.material.SetTextureOffset("_MainTex", texOffset);
			
			time = Time.time;
		}
			
	}
}
