/*
 * Plays effect clips on this object's single AudioSource, so each call replaces whatever was
 * playing. Every player except PlayAudioStep first checks that the IsSound preference is 0 and
 * that the clip is non-null. All of them reset volume to 1 and set looping.
 */
using UnityEngine;

public class SoundEffect : MonoBehaviour {
	public AudioClip audio_start;
	public AudioClip audio_Finish;
	public AudioClip audio_ItemClean;
	public AudioClip[] audio_DoneAction;

	public bool ShowBanner;

	void Awake(){
	}

	/// <summary>
	/// Unlike the other players, this one ignores IsSound and can loop.
	/// </summary>
	public void PlayAudioStep(AudioClip a,bool loop = false){ // Phat am thanh effect Ten Buoc tung man
		audio.clip = a;
		
		audio.volume =1;
		audio.loop = loop;
		audio.Play();
	}
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void PlayAudioStart(){
		if(PlayerPrefs.GetInt("IsSound")==0 && audio_start!=null){
			audio.clip = audio_start;
			
			
			audio.volume = 1;
			audio.loop=false;
			audio.Play();
		}
	}
	
	public void PlayAudioItemClean(){
		if(PlayerPrefs.GetInt("IsSound")==0 && audio_ItemClean!=null){
			audio.clip = audio_ItemClean;
			
			audio.loop=false;
			
			audio.volume=1;
			
			audio.Play();
		}
	}

	public void PlayAudioFinishScreen(){
		if(PlayerPrefs.GetInt("IsSound")==0 && audio_Finish!=null){
			audio.clip = audio_Finish;
			
			
			audio.volume = 1;
			audio.loop=false;
			audio.Play();
		}
	}
	
	public void PlayAudioFinishAction(){

			// Picks an index from 0 to Length-1; with 3 clips that is 0, 1 or 2. The array needs
			// at least one entry, because with none Random.Range(0,0) gives 0 and the lookup
			// throws.
			int i = Random.Range(0,audio_DoneAction.Length);

		if(PlayerPrefs.GetInt("IsSound")==0 && audio_DoneAction[i]!=null){
				audio.clip = audio_DoneAction[i];

			
			audio.volume =1;
			audio.loop=false;
			audio.Play();
		}
	}
	
	public void StopAudioEffect(){
		audio.Stop();
	}
}
