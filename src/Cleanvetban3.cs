/*
 * Lets the dragged object scrub off one target object: while it overlaps targetClean and the
 * pointer is over it, each pointer movement fades the target a little. When the target's alpha
 * reaches 0.2, it is destroyed and the finish sound and particles play. Dragging then stops, this
 * object tweens home and NextControl is activated; if SendMess is set, Mess is sent to ObjectSend
 * after delayTimeToSend seconds.
 */
using UnityEngine;

public class Cleanvetban3 : MonoBehaviour {
    public GameObject targetClean;
    public GameObject NextControl = null; // object enable when done clean
    public GameObject particles;
    public bool SendMess = false;
    public GameObject ObjectSend;
    public string Mess;
    public float delayTimeToSend;
    public GameObject help;
    bool cleaned = false;
    /// <summary>
    /// Vector3.zero marks an unset sample in touch1 and touch2.
    /// </summary>
    Vector3 touch1=Vector3.zero;
    Vector3 touch2=Vector3.zero;
	// Use this for initialization
	void Start () {
       
	}
	
	// Update is called once per frame
	void Update () {
	}
    void OnTriggerStay2D(Collider2D other)
    {
        if (Time.timeScale == 0)
        {
            return;
        }
        if (targetClean != null && other.gameObject.name == targetClean.name && cleaned==false)
        {
            if (help != null)
            {
                help.SetActive(false);
            }
            Vector3 touchpos0 = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            if (this.collider2D.OverlapPoint(new Vector2(touchpos0.x, touchpos0.y)))
            {
                
                // On the call after a reset, both samples take the same position, so nothing
                // fades. The next call overwrites touch2 and fades only if the pointer moved. Each
                // fade removes 0.005 alpha, so going from 1 to 0.2 takes about 160 moves.
                if(touch1==Vector3.zero)
                {
                    touch1 = touchpos0;
                }
                if(touch1!=Vector3.zero)
                {
                    touch2 = touchpos0;
                }
                if (touch1 != Vector3.zero && touch2 != Vector3.zero)
                {
                    if (touch1 != touch2)
                    {
                        touch1 = Vector3.zero;
                        touch2 = Vector3.zero;
                        Color color1 = other.gameObject.GetComponent<SpriteRenderer>().color;
                        color1 = new Color(color1.r, color1.g, color1.b, color1.a - 0.005f);
                        if (color1.a <= 0.2f)
                        {
                            GameObject.Find("BG").GetComponent<SoundEffect>().PlayAudioFinishAction();
                            GameObject.Instantiate(particles);
                            this.collider2D.enabled = false;
                            cleaned = true;
                            Destroy(other.gameObject);
                            if (NextControl != null)
                            {
                                NextControl.SetActive(true);
                            }
                            this.GetComponent<Man1_DrapItemToTarget>().StopMove();
                            this.GetComponent<TweenManager>().MoveToPositionDefault(true);
                            if (SendMess)
                            {
                                Invoke("Send", delayTimeToSend);
                            }
                        }
                        else
                        {
                            other.gameObject.GetComponent<SpriteRenderer>().color = color1;
                        }
                    }
                }
            }
        }
    }
    void Send()
    {
        // DontRequireReceiver lets the send pass silently when ObjectSend has no method named
        // Mess.
        ObjectSend.SendMessage(Mess, SendMessageOptions.DontRequireReceiver);
    }
}
