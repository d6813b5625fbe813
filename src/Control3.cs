/*
 * Coordinates the Control3 scene. Begin shows Mieng with the start audio; after 5 s it moves
 * CharMom, and 1 s later it shows btTurnoffFire. Drag components set the EnableDrap flags here.
 * BeginClean and ShowHelpDia each unlock a drag step and park the shared help1_a marker above the
 * next object, named RacClean or DiaClean.
 */
using UnityEngine;

public class Control3 : MonoBehaviour {
    public GameObject help1_a;
    public GameObject help2_a;
    public bool EnableDrap_a = false;
    public bool EnableDrap_b = false;
    public bool EnableDrap_c = false;

    public GameObject DiaFirst;
    public bool FinishAction1 = false;
    public bool FinishAction2 = false;
    public bool FinishAction3 = false;

    public GameObject mayhutbui;
    public GameObject thungrac;
    public GameObject CharMom;
    public GameObject btTurnoffFire;
    public Animator btNext;
    public GameObject Mieng;
    // Use this for initialization
    void Start () {
	
        
	}
    /*
     * common method all control
     */
    void ActiveNext()
    {
        GameObject.Find("BG").GetComponent<SoundEffect>().PlayAudioFinishScreen();
        btNext.enabled = true;
    }

    


    void MoveCharMomFinish()
    {
        CharMom.GetComponent<TweenManager>().MoveToNewPosition();
    }

    void Begin()
    {
        Mieng.SetActive(true);
        GameObject.Find("BG").GetComponent<SoundEffect>().PlayAudioStart();
        Invoke("RestoreChar", 5f);
    }
    void RestoreChar()
    {
        Mieng.SetActive(false);
        CharMom.GetComponent<TweenManager>().MoveToNewPosition();
        Invoke("BeginTurnoffFire", 1f);
    }
    void BeginTurnoffFire()
    {
        btTurnoffFire.SetActive(true);
    }
    public void BeginClean()
    {
        this.thungrac.GetComponent<Animator>().enabled = true;
        this.EnableDrap_a = true;
        help1_a.SetActive(true);
        // GameObject.Find returns null when no object named RacClean exists, so this line needs
        // one in the scene; the same holds for DiaClean in ShowHelpDia.
        help1_a.transform.position = GameObject.Find("RacClean").transform.position + new Vector3(0.15f, 0.6f, 0f);
    }

    public void ShowHelpDia()
    {
        // action for help1_a
            this.EnableDrap_b = true;
            // Re-enables DiaFirst's collider so it can take part in trigger checks again.
            this.DiaFirst.collider2D.enabled = true;

            help1_a.SetActive(true);
            help1_a.transform.position = GameObject.Find("DiaClean").transform.position + new Vector3(0.3f, 1f, 0f);
    }
}
