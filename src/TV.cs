/*
 * When tapped outside a pause, the TV plays two sounds, switches its animator to state 2 and
 * spawns particles. It then enables the next-button animator and disables its own collider, so it
 * reacts only once.
 */
using UnityEngine;

public class TV : MonoBehaviour {

	public Animator btNext;

	public GameObject particles;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseUpAsButton(){
		if(Time.timeScale==0) return;
		GameObject.Find("BG").GetComponent<SoundEffect>().PlayAudioFinishAction();
		GameObject.Find("BG").GetComponent<SoundEffect>().PlayAudioFinishScreen();
		GetComponent<Animator>().SetInteger("state",2);
		Instantiate(particles);
		btNext.enabled=true;
		collider2D.enabled=false;
	}
}
