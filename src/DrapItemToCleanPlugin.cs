/*
 * Lets the player drag an item onto TargetOJ and, on contact, animates it into the target.
 * Dragging shares the EnableDrap_a flag on Control4: the item follows the mouse and snaps back on
 * release unless it has hit the target. A hit sets Cleaned and runs a one-second fly-up tween,
 * then a one-second settle tween. About 1.2 seconds after the settle starts, it checks the
 * remaining items: it either points help1 at the next one or plays the finish sound and sends
 * SendMessWhenCleanFinish to ObjectSendmess.
 */
using UnityEngine;
using Holoville.HOTween;

public class DrapItemToCleanPlugin : MonoBehaviour {

	public Control4 ControlScreen;
	public string NameObject;
	public GameObject help1;
	public GameObject help2;
	public GameObject TargetOJ;
	public Transform TargetOJLeft;
	public Transform TargetOJRight;
	public float DistanceFadeOutEffect;
	public bool FixPosInTarget;
	public Transform PosInTarget;

	public int layerDrap;
	public int layerInTarget;

	public float ScaleOutTarget;
	public float ScaleInTarget;

	public GameObject ParticlesEff;

	public GameObject ObjectSendmess;
	public string SendMessWhenCleanFinish;

	bool Cleaned;
	Vector3 PositionGameOjectMoveDefault;
	bool move;
	int layerDefault;

	void Start(){

	}
	// Update is called once per frame
	void Update () {
        if (Time.timeScale == 0)
        {
            return;
        }
        if (Input.GetMouseButtonDown(0))
        {
            Vector3 p = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            if(GetComponent<Collider2D>().OverlapPoint(new Vector2(p.x,p.y)) && !move && ControlScreen.EnableDrap_a)
            {
                ControlScreen.EnableDrap_a = false;
                // Renaming to Untagged hides the held item from GameObject.Find(NameObject), so
                // the completion check only sees items still waiting.
                gameObject.name = "Untagged";
                help1.SetActive(false);
                help2.SetActive(true);
                PositionGameOjectMoveDefault = gameObject.transform.position;
                move = true;


                layerDefault = gameObject.GetComponent<SpriteRenderer>().sortingOrder;
                gameObject.GetComponent<SpriteRenderer>().sortingOrder = layerDrap;
                return;
            }
        }
        if (move)
        {
            if (!Cleaned)
            {
                Vector3 MousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                transform.position = new Vector3(MousePos.x, MousePos.y, transform.position.z);
            }
            else
                move = false;
        }

        // After a hit, the next Update clears move first, so a release no longer snaps the item
        // back.
        if (Input.GetMouseButtonUp(0) && move)
        {
            if (!Cleaned)
            {
                gameObject.name = NameObject;
                help1.SetActive(true);
                help2.SetActive(false);
                RestorePosition();
            }
        }

	}

	void RestorePosition(){
		transform.position = Vector3.Lerp(transform.position,PositionGameOjectMoveDefault,1.0f);
		move = false;
		PositionGameOjectMoveDefault = Vector3.zero;

		GetComponent<SpriteRenderer>().sortingOrder = layerDefault;

		ControlScreen.EnableDrap_a = true;
	}

	void OnTriggerEnter2D(Collider2D other) {
		if (Time.timeScale == 0) {
			return;
		}
		// Matches by name only, so any object named like TargetOJ counts. Disabling the collider
		// stops repeat hits, and EnableDrap_a is released here because RestorePosition will not
		// run.
		if(other.gameObject.name == TargetOJ.name){
			GameObject.Find ("BG").GetComponent<SoundEffect>().PlayAudioItemClean();
			gameObject.name = "Untagged";
			GetComponent<BoxCollider2D>().enabled = false;
			ControlScreen.EnableDrap_a = true;
			help2.SetActive(false);
			Cleaned = true;
			MoveObjectToTarget();
			Instantiate(ParticlesEff);
		}
	}

	void MoveObjectToTarget(){
		TweenParms param = new TweenParms();
		param.Prop("position", new Vector3(TargetOJ.transform.position.x,TargetOJ.transform.position.y,transform.position.z) + new Vector3(0f,DistanceFadeOutEffect,0f));
		// A relative rotation of 720 degrees spins the item twice.
		param.Prop("rotation", new Vector3(0,0,720), true);
		param.Prop("localScale", new Vector3(ScaleOutTarget,ScaleOutTarget,0));
		HOTween.To( transform, 1f, param).ApplyCallback(CallbackType.OnComplete, MoveObjectInTarget);
	}

	void MoveObjectInTarget(){
		this.GetComponent<SpriteRenderer>().sortingOrder = layerInTarget;
		TweenParms param = new TweenParms();
		if(!FixPosInTarget){
			// Lands at a random x between the two marker transforms, at the target's y and the
			// item's own z.
			param.Prop("position", new Vector3(Random.Range(TargetOJLeft.transform.position.x,TargetOJRight.transform.position.x),TargetOJ.transform.position.y,transform.position.z));
			param.Prop("rotation", new Vector3(0,0,0));
			param.Prop("localScale", new Vector3(ScaleInTarget,ScaleInTarget,0));
			HOTween.To( transform, 1f, param);
		} else {
			param.Prop("position", PosInTarget.position);
			param.Prop("rotation", new Vector3(0,0,0));
			param.Prop("localScale", new Vector3(ScaleInTarget,ScaleInTarget,0));
		}
		HOTween.To( transform, 1f, param);
		Invoke("CheckFinishScreen",1.2f);
	}

	void CheckFinishScreen(){
		// Clearing the tag lets FindGameObjectWithTag(NameObject) ignore this settled item.
		// NameObject must be a defined tag, or that call throws.
		gameObject.tag = "Untagged";
		CheckFinishActionClean ();
	}

	void CheckFinishActionClean(){
		if(GameObject.Find(NameObject) != null){
			help1.SetActive(true);
			// The hint sits 0.15 to the right of and 0.6 above the next item.
			help1.transform.position = GameObject.Find(NameObject).transform.position + new Vector3(0.15f,0.6f,0);
		} else if(GameObject.FindGameObjectWithTag(NameObject) == null){
			GameObject.Find ("BG").GetComponent<SoundEffect>().PlayAudioFinishAction();
			ObjectSendmess.SendMessage(SendMessWhenCleanFinish,SendMessageOptions.DontRequireReceiver);
		}
	}
}
