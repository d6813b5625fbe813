/*
 * A sound on/off button that keeps its state in the IsSound preference (0 on, 1 off) and shows the
 * matching sprite. Clicking flips the preference and starts or stops the background music through
 * the persistent Sound object, when that object exists.
 */
using UnityEngine;

public class SoundSetting : MonoBehaviour {
	public Sprite sprite_music;
	public Sprite sprite_nomusic;
	
	SpriteRenderer render;
	// Use this for initialization
	void Start () {
		render = GetComponent<SpriteRenderer>();
		// GetInt returns 0 for a key that was never saved, so a first launch shows sound as on.
		if(PlayerPrefs.GetInt("IsSound")==0){
			
			render.sprite = sprite_music;
			
		}else{
			render.sprite = sprite_nomusic;
			
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnMouseEnter(){
		transform.localScale = new Vector3(1.1f,1.1f,1);
	}
	
	
	void OnMouseUpAsButton(){
		transform.localScale = new Vector3(1,1,1);
		// The click sound plays before Setting flips the flag, so turning sound off still clicks
		// once.
		if(GameObject.Find("Sound")!=null)	GameObject.Find("Sound").GetComponent<Sound>().PlayAudioClick();
		Setting();
		
	}
	
	void OnMouseExit(){
		transform.localScale = new Vector3(1,1,1);
	}

	
	
	void Setting(){
		if(PlayerPrefs.GetInt("IsSound")==0){
			
			render.sprite = sprite_nomusic;
			PlayerPrefs.SetInt("IsSound",1);
			
			if(GameObject.Find("Sound")!=null)	GameObject.Find("Sound").GetComponent<Sound>().TurnoffSoundBG();
		}else{
			render.sprite = sprite_music;
			
			
			PlayerPrefs.SetInt("IsSound",0);
			
			if(GameObject.Find("Sound")!=null)	GameObject.Find("Sound").GetComponent<Sound>().PlayAudioBG();
		}
		
		
	}
}
