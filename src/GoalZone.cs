/*
 * Drives the finish zone. On start it shows or hides its number labels, scales them, hides their
 * renderers and shows red lights. When the cart-tagged collider enters during play, it starts a
 * new lap. SetGreenLight and SetRedLight swap the paired red and green light objects on both
 * sides.
 */
using UnityEngine;

public class GoalZone : MonoBehaviour {
	
	public bool showNumber = true;
	
	public Mesh greenLight;
	public Mesh redLight;
	
	public TextMesh number;
	public TextMesh numberBG;
	
	public GameObject leftLightRed;
	public GameObject rightLightRed;
	
	public GameObject leftLightGreen;
	public GameObject rightLightGreen;
	
	private float numberScale;
	
	void Start () {
		number.gameObject.SetActive(showNumber);
		numberBG.gameObject.SetActive(showNumber);
		number.transform.rotation = Quaternion.identity;
		numberBG.transform.rotation = Quaternion.identity;
		// Scale follows the overview camera's orthographic size relative to 70, e.g. a size of 140
		// doubles the labels; Abs keeps a negative size from mirroring them.
		numberScale = Mathf.Abs(GameMgr.Inst.sideCamera.overviewCamera.GetOrthographicSize()) / 70.0f;
		SetNumberScale(numberScale);
		HideNumber();
		SetRedLight();
	}
	
	void SetNumberScale ( float scale ) {
		number.transform.localScale *= scale;
		numberBG.transform.localScale *= scale;
		numberBG.transform.position = new Vector3(numberBG.transform.position.x + 0.8f * scale, numberBG.transform.position.y + -0.6f * scale, numberBG.transform.position.z);
	}
	
	public void SetGreenLight() {
		leftLightRed.SetActive(false);
		leftLightGreen.SetActive(true);
		rightLightRed.SetActive(false);
		rightLightGreen.SetActive(true);
	}
	
	public void SetRedLight() {
		leftLightRed.SetActive(true);
		leftLightGreen.SetActive(false);
		rightLightRed.SetActive(true);
		rightLightGreen.SetActive(false);
	}
	
	void OnTriggerEnter ( Collider coll ) {
		if( GameMgr.Inst.ActualGameStatus == GameStatus.Playing ) {
			if( coll.tag == "CartTag" ) {
				TrackMgr.Inst.NewLap();
			}
		}
	}
	
	public void HideNumber () {
		number.renderer.enabled = false;
		numberBG.renderer.enabled = false;
	}
}
