/*
 * A hit by the cart marks the animal hit and moved; a hit during play by an object outside
 * collidingMask marks it moved only. Either one plays a rate-limited sound, shows the hit texture
 * and starts a coroutine chain that ends in hiding and deactivating the object. Moved animals make
 * SheepMgr refresh the HUD count.
 */
using UnityEngine;
using System.Collections;

public class Sheep : MonoBehaviour {
	
	private float collisionRate = 1.5f;
	private float hitTime;
	private float lastTimeCollided;	//last time one of the sheeps has collided

	public Vector2 normalTexOffset = new Vector2( 0, 0 );
	public Vector2 hitTexOffset = new Vector2( 0.5f, 0 );
	
	[HideInInspector]
	public bool wasHit;
	[HideInInspector]
	public bool wasMoved;
	
	public AudioClip[] animalSounds;
	public LayerMask collidingMask;
	
	private bool counted;
	private float audioPitch;
	private ParticleSystem disappearParticleSystem;

    [HideInInspector]
    private new AudioSource audio;
    [HideInInspector]
    private new Renderer renderer;
    [HideInInspector]
    private new Collider collider;

    #region UnityFunctions
    private void Awake()
    {
        audio = GetComponent<AudioSource>();
        renderer = GetComponent<Renderer>();
        collider = GetComponent<Collider>();
    }

    protected void Start () {
        disappearParticleSystem = gameObject.GetComponentInChildren<ParticleSystem>();
        audioPitch = Random.Range(audio.pitch - 0.25f, audio.pitch + 0.5f);
    }

    private void OnEnable () {
	}
	
	private void OnDisable () {
	}
	
	void OnCollisionEnter ( Collision coll ) {
		if(GameMgr.Inst.ActualGameStatus == GameStatus.Playing) {
			if( coll.gameObject.Equals(GameMgr.Inst.cart) ) {
				wasHit = true;
				wasMoved = true;
				PlaySheep(true);
			} else if(!(collidingMask.value == (collidingMask.value | (1 << coll.gameObject.layer)))) {
				wasMoved = true;
				PlaySheep(true);
			}
		
			if(wasMoved) {
				SheepMgr.Inst.UpdateHUD();
			}
		}
	}
    #endregion

    int tmp;
    public void PlayAudio(float volume, float pitch)
    {
		audio.volume = volume;
		audio.pitch = pitch;
		tmp = Random.Range(0, animalSounds.Length);
		audio.PlayOneShot(animalSounds[tmp]);
	}
	
	void PlaySheep ( bool doPlaySound ) {
		// Sound plays at most once per 1.5 s per animal, but the texture coroutine restarts on
		// every collision.
		if( Time.time - lastTimeCollided > collisionRate ) {
			lastTimeCollided = Time.time;
			if(doPlaySound) {
				PlayAudio(audio.volume, audioPitch);
			}
		}
		StopCoroutine("ChangeTex");
		StartCoroutine("ChangeTex");
	}

	/// <summary>
	/// Chain: hit texture for 0.8 to 1.3 s, then the normal texture, then 1.4 s later particles and
	/// hiding, then deactivation once the particle lifetime has passed.
	/// </summary>
	private IEnumerator ChangeTex () {
		renderer.material.mainTextureOffset = hitTexOffset;
		hitTime = Random.Range( 0.8f, 1.3f );
		yield return new WaitForSeconds( hitTime );
		renderer.material.mainTextureOffset = normalTexOffset;
		StartCoroutine("HideSheep");
	}
		
	protected IEnumerator HideSheep () {
		yield return new WaitForSeconds(1.4f);
		disappearParticleSystem.Play();
		renderer.enabled = false;
		collider.enabled = false;
		StartCoroutine("DeactivateSheep");
	}
	
	public void HideImmediate () {
		// Stops any running texture or hide chain so it cannot change the texture or hide the
		// animal again afterwards.
		StopAllCoroutines();
		disappearParticleSystem.Play();
		renderer.enabled = false;
		collider.enabled = false;
		StartCoroutine("DeactivateSheep");
	}
	
	private IEnumerator DeactivateSheep () {
		yield return new WaitForSeconds(disappearParticleSystem.startLifetime);
		gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Returns true only the first time the animal is found hit or moved, so each animal is counted
	/// once.
	/// </summary>
	public bool GetUniqueCountHit () {
		if(!counted) {
			if(wasHit || wasMoved) {
				counted = true;
				return true;
			}
		}
		return false;
	}
}
