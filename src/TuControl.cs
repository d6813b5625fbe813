/*
 * CloseTu destroys GrClean, Canhtu1 and Canhtu2 together in one call.
 */
using UnityEngine;

public class TuControl : MonoBehaviour {

	public GameObject Canhtu1,Canhtu2,GrClean;

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}
	
	public void CloseTu(){
		Destroy(GrClean);
		Destroy(Canhtu1);
		Destroy(Canhtu2);
	}

}
