/*
 * On start it vibrates the device, then after 3.5 s plays audio1 once through the BG object's
 * SoundEffect. Begin1 to Begin3 each switch on one effect's animator.
 */
using UnityEngine;

public class effctrl : MonoBehaviour {

	public GameObject eff1,eff2,eff3;

	public AudioClip audio1;

	// Use this for initialization
	void Start () {

		Handheld.Vibrate();

		Invoke("PlayAudioNext",3.5f);
	}

	void PlayAudioNext(){
		GameObject.Find("BG").GetComponent<SoundEffect>().PlayAudioStep(audio1,false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void Begin1(){
		eff1.GetComponent<Animator>().enabled=true;
	}

	void Begin2(){
		eff2.GetComponent<Animator>().enabled=true;
	}
	
	void Begin3(){
		eff3.GetComponent<Animator>().enabled=true;
	}
}
