/*
 * Moves its object between the position captured in Awake and the configurable posNew, using
 * HOTween. Moving back can destroy the object when the tween ends, as decided by the destroy flag
 * stored before that tween starts.
 */
using UnityEngine;
using Holoville.HOTween;

public class TweenManager : MonoBehaviour {
	
	public Vector3 posNew;
	private Vector3 posDf;
	bool destroy;
	
	// Use this for initialization
	
	void Awake(){
		// Captured in Awake, before any Start runs, so the default is the object's scene position.
		posDf = transform.position;
	}
	void Start () {
		
	}
	
	
	// Update is called once per frame
	void Update () {
		
		
	}
	
	public void MoveToNewPosition(){
		
		TweenParms o = new TweenParms();
		o.Prop("position",posNew);
		
		HOTween.To(transform,1,o);
	}
	
	
	public void MoveToPositionDefault(bool des){
		// move to pos default
		destroy =des;
		TweenParms o = new TweenParms();
		o.Prop("position",posDf);
		HOTween.To(transform,1.5f,o).ApplyCallback(Holoville.HOTween.CallbackType.OnComplete,Kill);
	}

	void Kill(){
		if(destroy){
			Destroy(gameObject);
		}
	}
	
	public void SetPositionDefault(){
		transform.position = posDf;
	}
}
