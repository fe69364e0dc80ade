/*
 * Every rateTime seconds while active, drops a copy of the chosen trail prefab at the cart's pose,
 * tints it and parents it under one shared container, optionally adding a mark showing the game
 * timer. Spawned objects are tracked so that setting clear destroys them and the container. Start
 * also gives each object tagged TrailTag the chosen prefab's material.
 */
using System.Collections;
using UnityEngine;


public class Trailer : MonoBehaviour
{
	public enum TrailType{
		Little,
		Big
	};

	public bool trailIsActive = true;
	public TrailType trailType;
	public float rateTime = 0.2f;
	public GameObject littleTrailElem;
	public GameObject bigTrailElem;
	public GameObject timeTrailElem;
	GameObject actualTrailElem;
	ArrayList instantiatedElems;

	Transform cartTransform;
	public bool clear;
	float lastTime;

	TrailElem trailElem;
	GameObject container;

	void Start(){
		trailElem = bigTrailElem.GetComponent <TrailElem>();

		if(trailType == TrailType.Little){
			actualTrailElem = littleTrailElem;
		}else if(trailType == TrailType.Big){
			actualTrailElem = bigTrailElem;
		}
		instantiatedElems = new ArrayList();
		
		cartTransform = GameObject.FindGameObjectWithTag("CartTag").GetComponent <Transform>();
		
		GameObject[] fixedTrails = GameObject.FindGameObjectsWithTag("TrailTag");
		foreach (GameObject fixedTrail in fixedTrails) {
			fixedTrail.GetComponent <MeshRenderer>().material = actualTrailElem.GetComponent <MeshRenderer>().material;
		}
	}

	float r;
	void FixedUpdate () {
		// physical trail

		if (trailIsActive && Time.time - lastTime > rateTime) {

			if(container == null){
				container = new GameObject("TrailElems");
			}

			// Re-picked on each spawn, so changing trailType at runtime switches the prefab for
			// later elements.
			if(trailType == TrailType.Little){
				actualTrailElem = littleTrailElem;
			}else if(trailType == TrailType.Big){
				actualTrailElem = bigTrailElem;
			}


			GameObject newTrail = (GameObject)Instantiate (actualTrailElem, cartTransform.position, cartTransform.rotation);
			
			newTrail.GetComponent<Renderer>().material.SetColor("_Color", new Color(r,r,1,0.5f));
			lastTime = Time.time;
			// r steps by 0.03 and wraps into [0,1): 0.99 becomes 1.02, then 0.02, cycling the tint
			// between blue and white at half alpha.
			r+=0.03f;
			r = Mathf.Repeat(r,1);
			
			newTrail.transform.parent = container.transform;
			instantiatedElems.Add(newTrail);

			trailElem = newTrail.GetComponent <TrailElem>();
			trailElem.SetActualSpeed();


			// timer
			if(timeTrailElem){
				GameObject newTimeMark = (GameObject)Instantiate (timeTrailElem, cartTransform.position, Quaternion.Euler(new Vector3(0,0,90)));
				TextMesh textSpeed = newTimeMark.GetComponent<TextMesh>();
				textSpeed.text = GameMgr.Inst.gameTimer.GetTimeStr();
				

				
				
				if(newTimeMark){
					newTimeMark.transform.parent = container.transform;
					instantiatedElems.Add(newTimeMark);
				}
			}
		}
		// clear is not reset here, so while it stays true every physics step destroys all tracked
		// elements; the container is recreated on the next spawn.
		if (clear) {
			foreach (GameObject e in instantiatedElems) {
				DestroyImmediate(e);

			}
			instantiatedElems.Clear();
			DestroyImmediate(container);
		}
	}
}
