/*
 * A tap target that puts out fires. It removes the help button, plays its own animation and sets
 * every fire animator to state 1. Two seconds later it plays a sound, destroys the fires and
 * itself, and calls control.BeginClean.
 */
using UnityEngine;

public class TurnoffFire : MonoBehaviour {

	public Animator[] fires;

	public Control3 control;

	public GameObject btHelp;
	// Use this for initialization
	void Start () {

		btHelp.SetActive(true);
	}

	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseUpAsButton(){
		if(Time.timeScale==0) return;
		Destroy(btHelp);

		// Disabling the collider first stops a second tap from restarting the sequence.
		collider2D.enabled = false;

		transform.localScale = new Vector3(1,1,1);

		GetComponent<Animator>().SetInteger("state",1);

		transform.localScale = new Vector3(1,1,1);

		foreach(Animator fire in fires){
			fire.SetInteger("state",1);
		}
		
		Invoke("Des",2);
	}

	void Des(){
		
		GameObject.Find("BG").GetComponent<SoundEffect>().PlayAudioFinishAction();

		foreach(Animator fire in fires){
			Destroy(fire.gameObject);
		}

		control.BeginClean();
		Destroy(gameObject);
	}
	
	void OnMouseEnter(){
		transform.localScale = new Vector3(1.1f,1.1f,1);
	}
	
	
	void OnMouseExit(){
		transform.localScale = new Vector3(1,1,1);
	}
}
