/*
 * Drives a wiping step: this object is dragged over up to four stains named vetbanbep1 to
 * vetbanbep4, and each trigger entry fades the touched stain. Each stain has a help marker that
 * guides the player. Start plays the step's voice clip. Update watches for the moment no object
 * tagged vetbanbep remains; it then plays the finish sound, spawns particles, stops dragging,
 * tweens this object home, activates NextControl and disables itself, so the finish runs once. The
 * markers are handled in order Help1 to Help4, and a destroyed marker compares equal to null in
 * Unity, so the order moves on as stains are removed.
 */
using UnityEngine;

public class CleanVetbanbep : MonoBehaviour {
    public GameObject Help1;
    public GameObject Help2;
    public GameObject Help3;
    public GameObject Help4;
    public GameObject NextControl = null; // object enable when done clean
    public GameObject particles;
    public AudioClip audio1;
    // Use this for initialization
    void Start () {
        GameObject.Find("BG").GetComponent<SoundEffect>().PlayAudioStep(audio1, false);
	}
	
	// Update is called once per frame
	void Update () {
        if (Time.timeScale == 0)
        {
            return;
        }
        // Both the tag and the names matter: the vetbanbep tag decides when the step ends, while
        // the vetbanbep1 to vetbanbep4 names decide which stain fades.
        if (GameObject.FindGameObjectsWithTag("vetbanbep").Length == 0)
        {
            GameObject.Find("BG").GetComponent<SoundEffect>().PlayAudioFinishAction();
            GameObject.Instantiate(particles);
            this.GetComponent<Man1_DrapItemToTarget>().StopMove();
            this.GetComponent<TweenManager>().MoveToPositionDefault(true);
            NextControl.SetActive(true);
            this.GetComponent<CleanVetbanbep>().enabled=false;
        }

	}
    /// <summary>
    /// Shows only the first marker still present, so the player is pointed at one stain at a time
    /// while holding the pointer down.
    /// </summary>
    void OnMouseDown()
    {
        if (Time.timeScale == 0)
        {
            return;
        }
        if (Help1 != null)
        {
            Help1.SetActive(true);
        }
        else
        {
            if (Help2 != null)
            {
                Help2.SetActive(true);
            }
            else
            {
                if (Help3 != null)
                {
                    Help3.SetActive(true);
                }
                else
                {
                    if(Help4!=null)
                    {
                        Help4.SetActive(true);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Hides the same marker OnMouseDown showed, following the same first-present order.
    /// </summary>
    void OnMouseUp()
    {
        if (Help1 != null)
        {
            Help1.SetActive(false);
        }
        else
        {
            if (Help2 != null)
            {
                Help2.SetActive(false);
            }
            else
            {
                if (Help3 != null)
                {
                    Help3.SetActive(false);
                }
                else
                {
                    if (Help4 != null)
                    {
                        Help4.SetActive(false);
                    }
                }
            }
           
        }
    }
    /// <summary>
    /// Hides every remaining marker while a stain is being wiped.
    /// </summary>
    void InvisibleHelp()
    {
        if (Help1 != null)
        {
            Help1.SetActive(false);
        }
        if (Help2 != null)
        {
            Help2.SetActive(false);
        }
        if (Help3 != null)
        {
            Help3.SetActive(false);
        }
        if (Help4 != null)
        {
            Help4.SetActive(false);
        }
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (Time.timeScale == 0)
        {
            return;
        }
        // Each branch lowers the stain's alpha by 0.02 per trigger entry, so the wiper must leave
        // and re-enter the stain to keep fading it. From an alpha of 1, about 30 entries bring it
        // to 0.4. At that point the stain and its marker are destroyed instead of the faded colour
        // being written back.
        if (other.gameObject.name == "vetbanbep1")
        {
           InvisibleHelp();
            Color color1 = other.gameObject.GetComponent<SpriteRenderer>().color;
            color1 = new Color(color1.r, color1.g, color1.b, color1.a - 0.02f);
            if (color1.a <= 0.4f)
            {
                Destroy(Help1);
                Destroy(other.gameObject);
            }
            else
            {
                other.gameObject.GetComponent<SpriteRenderer>().color = color1;
            }
        }
        else
        {
            if (other.gameObject.name == "vetbanbep2")
            {
                InvisibleHelp();
                Color color1 = other.gameObject.GetComponent<SpriteRenderer>().color;
                color1 = new Color(color1.r, color1.g, color1.b, color1.a - 0.02f);
                if (color1.a <= 0.4f)
                {
                    Destroy(Help2);
                    Destroy(other.gameObject);
                }
                else
                {
                    other.gameObject.GetComponent<SpriteRenderer>().color = color1;
                }
            }
            else
            {
                if (other.gameObject.name == "vetbanbep3")
                {
                    InvisibleHelp();
                    Color color1 = other.gameObject.GetComponent<SpriteRenderer>().color;
                    color1 = new Color(color1.r, color1.g, color1.b, color1.a - 0.02f);
                    if (color1.a <= 0.4f)
                    {
                        Destroy(Help3);
                        Destroy(other.gameObject);
                    }
                    else
                    {
                        other.gameObject.GetComponent<SpriteRenderer>().color = color1;
                    }
                }
                else
                {
                    if (other.gameObject.name == "vetbanbep4")
                    {
                        InvisibleHelp();
                        Color color1 = other.gameObject.GetComponent<SpriteRenderer>().color;
                        color1 = new Color(color1.r, color1.g, color1.b, color1.a - 0.02f);
                        if (color1.a <= 0.4f)
                        {
                            Destroy(Help4);
                            Destroy(other.gameObject);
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

}
