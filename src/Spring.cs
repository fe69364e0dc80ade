/*
 * Launches the cart when it enters the trigger. It optionally starts turbo and a camera offset
 * coroutine, then applies a force along throwDirection's up axis scaled by pushPower. The audio
 * source is registered with the sfx manager while enabled. StartAnimation plays the out clip and
 * schedules the back clip after the out clip's length.
 */
using UnityEngine;

public class Spring : MonoBehaviour {
	
	private string springOutAnimName = "SpringOut";
	private string springBackAnimName = "SpringBack";
	public Transform throwDirection;
	public float pushPower = 200f;
	public bool doActivateTurboStart = true;
	
	void OnEnable(){
		if(GameMgr.Inst != null)
			GameMgr.Inst.sfxMgr.RegisterSource(audio);
	}
	
	void OnDisable(){
		if(GameMgr.Inst)
			GameMgr.Inst.sfxMgr.UnregisterSource(audio);
	}
	
	void OnTriggerEnter(Collider coll){
		if(coll.Equals(GameMgr.Inst.cartCollider)){
			ExecuteSpring();	
		}
	}
	
	void ExecuteSpring(){
		if(doActivateTurboStart){
			StartCoroutine(GameMgr.Inst.CameraScrolling.SetObstacleOffest());
			GameMgr.Inst.cartCtrl.ActivateTurbo();				
		}
			
		// TransformDirection ignores scale, so a pushPower of 200 gives a force of magnitude 200.
		GameMgr.Inst.cartCtrl.SetForce(throwDirection.transform.TransformDirection(Vector3.up) * pushPower);
		if(audio)
			audio.Play();
	}
	
	public void StartAnimation(){
		animation[springOutAnimName].speed = 1;
		animation[springOutAnimName].weight = 1;
		animation[springOutAnimName].enabled = true;
		
		
		if(audio)
			audio.Play();
		
		Invoke("BackAnimation", animation[springOutAnimName].length);
	}
	
	public void BackAnimation(){
		animation[springBackAnimName].speed = 1;
		animation[springBackAnimName].weight = 1;
		animation[springBackAnimName].enabled = true;
	}
	

}
