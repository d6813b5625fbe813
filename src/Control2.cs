/*
 * Holds this cleaning screen's shared state: EnableDrap_a lets only one item be dragged at a time,
 * and the three FinishAction flags record finished groups. Begin plays the start sound. Five
 * seconds later RestoreChar hides Mieng, tweens CharMom, destroys cap1 and shows cap2, and one
 * second after that EnableDrap opens dragging and points help at TuClean.
 */
using UnityEngine;

public class Control2 : MonoBehaviour {
    public GameObject help1_a;
    public GameObject help2_a;
    public bool EnableDrap_a;
    public GameObject thungrac;
    public bool FinishAction1;
    public bool FinishAction2;
    public bool FinishAction3;
    public GameObject mayhutbui;
    public GameObject cap1;
    public GameObject cap2;
    public GameObject CharMom;
    public Animator btNext;
    public GameObject Mieng;
	// Use this for initialization
	void Start () {
	}
	
	void ActiveNext () {
        GameObject.Find("BG").GetComponent<SoundEffect>().PlayAudioFinishScreen();
        btNext.enabled = true;
	}

    void Begin()
    {
        GameObject.Find("BG").GetComponent<SoundEffect>().PlayAudioStart();
        Invoke("RestoreChar", 5);
    }
    void RestoreChar()
    {
        Mieng.SetActive(false);
        CharMom.GetComponent<TweenManager>().MoveToNewPosition();
        Destroy(cap1);
        cap2.SetActive(true);
        Invoke("EnableDrap", 1);
    }
    void EnableDrap()
    {
        EnableDrap_a = true;
        thungrac.GetComponent<Animator>().SetInteger("state", 1);
        help1_a.SetActive(true);
        help1_a.transform.position = GameObject.Find("TuClean").transform.position + new Vector3(0.15f, 0.6f, 0);
    }
    public void ShowHelpClean2()
    {
        // Help follows whichever active object is named ItemClean2; once none remain, mayhutbui is
        // activated instead.
        if(GameObject.Find("ItemClean2") != null)
        {
            help1_a.SetActive(true);
            help1_a.transform.position = GameObject.Find("ItemClean2").transform.position + new Vector3(0.15f, 0.6f, 0);
        } else {
            mayhutbui.SetActive(true);
        }
    }

    public void ActiveColliderItem2()
    {
        // The tag search returns only active objects, so inactive ItemClean2 items keep their
        // colliders off.
        GameObject[] ojItem2 = GameObject.FindGameObjectsWithTag("ItemClean2");
        foreach(GameObject g in ojItem2)
        {
            g.collider2D.enabled = true;
        }
    }
}
