/*
 * Destroys its GameObject Time seconds after Start, giving spawned effects a fixed lifespan.
 */
using UnityEngine;

public class Timelife : MonoBehaviour {
	public float Time; // thoi gian song
	
	// Use this for initialization
	void Start () {
		
		Invoke("Kill",Time);
	}
	
	void Kill(){ // huy gameobject
		Destroy(gameObject); 
	}
	
	// Update is called once per frame
	void Update () {
		
		
	}
}
