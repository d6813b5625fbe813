/*
 * Plays this object's AudioSource 1.5 seconds after the scene starts.
 */
using UnityEngine;

public class intro : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
		AudioSource source = GetComponent<AudioSource>();
		source.PlayDelayed(1.5f);
		
	}

	// Update is called once per frame
	void Update () {
	
	}
}
