/*
 * Runs one race checkpoint. It starts red with its container hidden. The first time the cart's
 * collider enters during play, it turns blue, notifies the checkpoint manager, fires its signs and
 * becomes the respawn point. Reset and InformRegisteredObjs use reverseSigns on a reversed track
 * and signs otherwise. ActivateCheckPoint shows or hides the container and re-enables the trigger
 * collider.
 */
using UnityEngine;

public class RaceCheckPoint : MonoBehaviour {
	
	private bool activated;
	public GameObject container;
	public SpawnPoint spawnPoint;
	
	public GameObject blueLight;
	public GameObject redLight;
	
	public TextMesh number;
	public TextMesh numberBG;
	
	public InterObjToggle[] signs;
	public InterObjToggle[] reverseSigns;
	public GameObject signsFolder;
	
	private int i;
	
	void Awake () {
		SetRedLight();
		container.SetActive(false);
		number.gameObject.SetActive(true);
		numberBG.gameObject.SetActive(true);
		number.transform.rotation = Quaternion.identity;
		numberBG.transform.rotation = Quaternion.identity;
		if(signsFolder) {
			// With a folder set, the inspector's signs list is replaced by the active
			// InterObjToggle components found under it.
			signs = signsFolder.GetComponentsInChildren<InterObjToggle>();
		}
	}

	void Start () {
	}
	
	void OnTriggerEnter ( Collider coll ) {
		if( GameMgr.Inst.ActualGameStatus == GameStatus.Playing ) {
			if( coll.Equals(GameMgr.Inst.cartCollider) && !activated ) {
				// Set before the calls below, so the checkpoint fires only once until Reset clears
				// it.
				activated = true;
				SetBlueLight();
				TrackMgr.Inst.raceCPMgr.EnterFirstTime();
				InformRegisteredObjs();
				TrackMgr.Inst.raceCPMgr.UpdateSpawnPoint(spawnPoint);
			}
		}
	}
	
	public void Reset () {
		activated = false;
		SetRedLight();
		container.SetActive(false);
		if(TrackMgr.Inst.reverseTrack) {
			for( i = 0; i < reverseSigns.Length; i++ ) {
				reverseSigns[i].Reset();
			}
		} else {
			for( i = 0; i < signs.Length; i++ ) {
				signs[i].Reset();
			}
		}
	}
	
	public void InformRegisteredObjs() {
		if(TrackMgr.Inst.reverseTrack) {
			for( i = 0; i < reverseSigns.Length; i++ ) {
				reverseSigns[i].ExecuteAction();
			}
		} else {
			for( i = 0; i < signs.Length; i++ ) {
				signs[i].ExecuteAction();
			}
		}
	}
	
	public void SetNumber( int num ) {
		number.text = num.ToString();
		numberBG.text = number.text;
	}
	
	public void HideNumber () {
		number.renderer.enabled = false;
		numberBG.renderer.enabled = false;
	}
	
	public void SetNumberScale ( float scale ) {
		number.transform.localScale *= scale;
		numberBG.transform.localScale *= scale;
		// Moves the background label right by 0.8 × scale and down by 0.6 × scale, e.g. scale 2
		// moves it by (1.6, -1.2). localScale is multiplied, so repeated calls compound.
		numberBG.transform.position = new Vector3(numberBG.transform.position.x + 0.8f * scale, numberBG.transform.position.y + -0.6f * scale, numberBG.transform.position.z);
	}
	
	void SetBlueLight () {
		blueLight.SetActive(true);
		redLight.SetActive(false);
	}
	
	void SetRedLight () {
		blueLight.SetActive(false);
		redLight.SetActive(true);
	}
	
	public void ActivateCheckPoint ( bool status ) {
		container.SetActive(status);
		collider.enabled = true;
		if( status ) {
			SetRedLight();
		}
	}
}
