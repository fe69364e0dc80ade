/*
 * Every 2 s the animal shows the hit texture for 1 to 1.5 s and then the normal one, restarting
 * the swap each time; it plays no sound and does not react to collisions.
 */
using UnityEngine;
using System.Collections;

public class Sheep1 : MonoBehaviour {
	
	public Vector2 normalTexOffset = new Vector2( 0, 0 );
	public Vector2 hitTexOffset = new Vector2( 0.5f, 0 );
	
	private float lastTime;
	private float hitTime;

    void Start () {
		renderer.material.mainTextureOffset = hitTexOffset;
	}
	
	void Update () {
		if( Time.time - lastTime > 2.0f ) {
			PlaySheep(false);
			lastTime = Time.time;
		}
	}

	void PlaySheep ( bool doPlaySound ) {
		StopCoroutine("ChangeTex");
		StartCoroutine("ChangeTex");
	}
	
	private IEnumerator ChangeTex () {
		renderer.material.mainTextureOffset = hitTexOffset;
		hitTime = Random.Range( 1.0f, 1.5f );
		yield return new WaitForSeconds( hitTime );
		renderer.material.mainTextureOffset = normalTexOffset;
	}
}
