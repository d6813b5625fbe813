/*
 * NextControlClean tweens this object back to its default position, destroys it on arrival, and
 * activates NextControl at once.
 */
using UnityEngine;

public class Thungson : MonoBehaviour {
	public GameObject NextControl;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}	

	void NextControlClean(){
		GetComponent<TweenManager>().MoveToPositionDefault(true);
		NextControl.SetActive(true);
	}
}
