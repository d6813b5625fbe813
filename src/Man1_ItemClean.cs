/*
 * Handles one rubbish item: touching the bin-mouth trigger plays a sound and particles, spins the
 * item into the bin and settles it at a random spot inside. Once no item named or tagged ItemClean
 * remains, it closes the bin, slides it away and starts the next step on the Control object. The
 * steps are chained through HOTween completion callbacks and Invoke calls that name their methods
 * by string.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class Man1_ItemClean : MonoBehaviour {
	public GameObject NextControl;
	public bool Cleaned;
	public GameObject TargetOJ;
	public Transform TargetOJLeft;
	public Transform TargetOJRight;
	
	public GameObject ParticlesEff;

	public GameObject help1,help2;
	
	public GameObject thungrac;

	int c;

	bool PlayAudioFinishAction;
	
	// Use this for initialization
	void Start () {
		
	}
	// Update is called once per frame
	void Update () {
			
	}
	
	void OnTriggerEnter2D(Collider2D other){
		
		// Ignores contacts while the game is paused with timeScale at zero.
		if(Time.timeScale==0) return;
		if(other.gameObject.name=="Napthungrac"){
			
			GameObject.Find("BG").GetComponent<SoundEffect>().PlayAudioItemClean();
			
			Instantiate(ParticlesEff);
			// Renaming removes this item from GameObject.Find("ItemClean") at once, so the check
			// just below only sees items still waiting.
			gameObject.name = "Untagged";

			if(GameObject.Find("ItemClean")==null){
				Destroy(help1);
			}

			help2.SetActive(false);

			Cleaned=true;
			MoveObjectToTarget();
		}
	}
	
	void MoveObjectToTarget(){
		renderer.sortingOrder = 4;  // Add Sorting to Tra
		collider2D.enabled = false;
		TweenParms o =  new TweenParms();
		o.Prop("position",TargetOJ.transform.position + new Vector3(0,1.5f,0));
		// The true flag makes the 720 degrees relative, giving two full turns during the
		// one-second move.
		o.Prop("rotation",new Vector3(0,0,720),true);
		o.Prop("localScale",new Vector3(1.1f,1.1f,1));
		HOTween.To(transform,1,o).ApplyCallback(CallbackType.OnComplete,MoveObjectInTarget);
	}
	
	void MoveObjectInTarget(){
		// The tag is cleared only after the first tween, so the tag search in CheckFinishScreen
		// stays non-null while any item is still flying in.
		gameObject.tag = "Untagged";
		TweenParms o =  new TweenParms();
		// Lands at a random x between the two marker transforms, 0.2 below the bin's y, keeping
		// the item's own z.
		o.Prop("position",
		       new Vector3(Random.Range(TargetOJLeft.transform.position.x,TargetOJRight.transform.position.x),TargetOJ.transform.position.y - 0.2f,transform.position.z));
		o.Prop("rotation",new Vector3(0,0,0));
		o.Prop("localScale",new Vector3(0.8f,0.8f,1f));
		HOTween.To(transform,1,o);
		
		// Two seconds leaves time for the one-second landing tween to end first.
		Invoke("CheckFinishScreen",2);
	}

	void CheckFinishScreen(){
		if(GameObject.Find("ItemClean")!=null){
			if(help1!=null){
				help1.SetActive(true);
				help1.transform.position = GameObject.Find("ItemClean").transform.position + new Vector3 (0.15f,0.6f,0);
			}
		}else{
			if(GameObject.FindGameObjectWithTag("ItemClean")==null){
				Invoke("CloseThungrac",0.1f);
			}
		}

	}

	void CloseThungrac(){
		
		if(!PlayAudioFinishAction){
			PlayAudioFinishAction = true;
			
			GameObject.Find("BG").GetComponent<SoundEffect>().PlayAudioFinishAction();
		}
		
		thungrac.GetComponent<Animator>().SetInteger("state",2);
		Invoke("RemoveThungrac",2);
	}
	
	void RemoveThungrac(){
		thungrac.GetComponent<TweenManager>().MoveToNewPosition();
		GameObject.Find("Control").GetComponent<DragItemToClean>().ActiveChoilau();
	}
}
