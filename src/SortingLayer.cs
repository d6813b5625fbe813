/*
 * Sets the renderer's sorting order from Layer once at Start; changing Layer later has no effect.
 */
using UnityEngine;

public class SortingLayer : MonoBehaviour {
	
	public int Layer;
	// Use this for initialization
	void Start () {

		renderer.sortingOrder = Layer;
	}
	
	// Update is called once per frame
	void Update () {
		
		
	}
	
	
}
