/*
 * Fades a target sprite as the player rubs over it, then finishes the step. While the
 * "TargetClean" object stays inside this collider and the pointer is over it, each pointer
 * movement lowers the target's alpha. At 0.3 or below it plays the finish sound and particles,
 * destroys the target, stops dragging and tweening, and later sends a message.
 */
using UnityEngine;

public class FadeOutTarget : MonoBehaviour
{
	public GameObject TargetClean;
	
	public GameObject particles;
	
	public GameObject ObjectSendMess;
	public string SendMess;
	public float timeDelayToSendMess;
	public GameObject Help;
	public AudioClip audioStep;
	
	// Use this for initialization
	void Start () {
		if(audioStep != null)
		{
			GameObject.Find("BG").GetComponent<SoundEffect>().PlayAudioStep(audioStep);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	private Vector3 touch1 = Vector3.zero, touch2 = Vector3.zero;
	bool cleaned = false;
	void OnTriggerStay2D(Collider2D other) {
 		// The quit dialog sets the time scale to 0, so rubbing stops while the game is paused.
 		if (Time.timeScale == 0)
			return;
		
		if (TargetClean != null && other.gameObject.name == TargetClean.name && !cleaned) { 
			if(Help != null) 
				{
					print("disactiveHelp");
					Help.SetActive(false);
				}
			
        	Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        	if (this.collider2D.OverlapPoint(new Vector2(pos.x, pos.y))) {
            	// Two sampled positions are needed. On the first frame both equal the same point,
            	// so nothing fades; on a later frame a moved pointer gives a different touch2.
            	if (touch1 == Vector3.zero)           
              		touch1 = pos;          
            	if (touch1 != Vector3.zero)        
              		touch2 = pos;          
            	if (touch1 != Vector3.zero && touch2 != Vector3.zero && touch1 != touch2)
				{ 
					// Both positions are reset, so at most one step happens every other frame
					// while the pointer moves.
					touch1 = Vector3.zero; touch2 = Vector3.zero;
					Color temp = other.gameObject.GetComponent<SpriteRenderer>().color;
					// Starting from alpha 1, about 88 steps of 0.008 reach 0.3.
					temp = new Color(temp.r, temp.g, temp.b, temp.a - 0.008f);
					
					if(temp.a <= 0.3f)
					{
						GameObject.Find("BG").GetComponent<SoundEffect>().PlayAudioFinishAction();
						Instantiate(particles);
						this.collider2D.enabled = false;
						// This flag, together with the disabled collider, keeps the finish from
						// running twice.
						cleaned = true;
						Destroy(other.gameObject);
						GetComponent<DrapItem>().StopMove();
						GetComponent<TweenManager>().MoveToNewPosition();
						Invoke("SendMessFinish",timeDelayToSendMess);
					}
					else
						other.gameObject.GetComponent<SpriteRenderer>().color = temp;
					
				}
			}
		}
	}
	
	void SendMessFinish()
    {
		
        ObjectSendMess.SendMessage(SendMess, SendMessageOptions.DontRequireReceiver);
	}
	
}
