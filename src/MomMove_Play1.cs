/*
 * Runs the parent's entrance. The parent tweens in over 1.5 s, then shows the mouth object and
 * plays the start sound. After 3 s it tweens out to the left, and on arrival sets the bin animator
 * to state 1 and enables the control object. Each step starts from the completion callback or
 * Invoke of the step before.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class MomMove_Play1 : MonoBehaviour {

	public GameObject Thungrac,MyControl,Mieng;
	
	// Use this for initialization
	void Start () {
		
		MoveInScreen();
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void MoveInScreen(){
		TweenParms p = new TweenParms();
		p.Prop("position",new Vector3(0,-1,0));
		HOTween.To(transform,1.5f,p).ApplyCallback(CallbackType.OnComplete,FinishMoveIn);
	}
	
	void FinishMoveIn(){
		Mieng.SetActive(true);
		
		GameObject.Find("BG").GetComponent<SoundEffect>().PlayAudioStart();
		Invoke("MoveOut",3);
	}
	
	void MoveOut(){
		Mieng.SetActive(false);
		TweenParms p = new TweenParms();
		p.Prop("position",new Vector3(-5,-1,0));
		HOTween.To(transform,1.5f,p).ApplyCallback(CallbackType.OnComplete,FinishMoveOut);
	}
	
	void FinishMoveOut(){
		Thungrac.GetComponent<Animator>().SetInteger("state",1);
		MyControl.SetActive(true);
	}

}
