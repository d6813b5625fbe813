/*
 * A sound object that survives scene loads. It plays the intro clip, and after 5 s starts the
 * background music and loads Home. Every left mouse press on any screen spawns touch particles at
 * the world point under the cursor.
 */
using UnityEngine;

public class Sound : MonoBehaviour {
   
	public AudioSource audioBG;
	public AudioSource audioClick;
	public AudioSource audio_NPT;
	public GameObject particlesTouch;
	
	void Awake(){
		DontDestroyOnLoad(gameObject);
	}
	
	// Use this for initialization
	void Start () {
		if(PlayerPrefs.GetInt("IsSound")==0){
			audio_NPT.Play();
		}
		
		Invoke("NextScreen",5);
	}
	
	void NextScreen(){
		PlayAudioBG();
		Application.LoadLevel("Home");
	}
	
	// Update is called once per frame
	void Update () {
	
		if(Input.GetMouseButtonDown(0)){         
			Vector3 camerapos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			// z is forced to 0 so particles sit on the 2D plane whatever the camera depth.
			Instantiate(particlesTouch,new Vector3(camerapos.x,camerapos.y,0),Quaternion.identity);
		}
	}
	
	public void PlayAudioClick(){
		if(PlayerPrefs.GetInt("IsSound")==0){
			audioClick.Play();
			
		}
	}
	
	public void PlayAudioBG(){
		if(PlayerPrefs.GetInt("IsSound")==0){
			audioBG.Play();
		}
	}
	
	public void TurnoffSoundBG(){
		audioBG.Stop();
	}
	

	
}
