/*
 * Handles dropping a dragged item into a container in the Control3 scene. On touching an object
 * named TagTarget, it plays the clean sound, spawns particles and runs two chained tweens. The
 * first goes 3.5 units above TargetOJ with two full turns and ScaleOutTarget. The second drops to
 * a random x between TargetOJLeft and TargetOJRight at TargetOJ's height, with rotation and
 * ScaleInTarget restored. 1.2 s later it checks for remaining RacClean objects; when none remain,
 * the Thungrac animator plays, and 2 s later Control3 shows the next help and Thungrac moves.
 */
using UnityEngine;
using Holoville.HOTween;

public class CheckOverlapwithTarget3 : MonoBehaviour {
    public Control3 ControlScreen;
    public bool Cleaned = false;
    public GameObject TargetOJ = null;
    public Transform TargetOJLeft = null;
    public Transform TargetOJRight = null;
    public GameObject ParticlesEff;
    public GameObject help1;
    public GameObject help2;
    public string TagTarget;
    public GameObject Thungrac;
    public int layerInTarget = 0;
    public float ScaleOutTarget;
    public float ScaleInTarget;
    public GameObject NextControl = null;
    public GameObject particles;
    // Use this for initialization
    void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnTriggerEnter2D(Collider2D other)
    {
        if (Time.timeScale == 0)
        {
            return;
        }
        if (other.gameObject.name == TagTarget)
        {
            GameObject.Find("BG").GetComponent<SoundEffect>().PlayAudioItemClean();
            GameObject.Instantiate(particles);

            this.gameObject.name = "Untagged";
            this.collider2D.enabled = false;
            ControlScreen.EnableDrap_a = true;
            help2.SetActive(false);
            Cleaned = true;
            MoveObjectToTarget();
        }
             
    }
    void MoveObjectToTarget()
    {
        TweenParms parms = new TweenParms();
        parms.Prop("position", (new Vector3(TargetOJ.transform.position.x, TargetOJ.transform.position.y, this.transform.position.z))+new Vector3(0,3.5f,0));
        // The third argument makes the rotation relative, so the item spins 720 degrees past its
        // current angle.
        parms.Prop("rotation", new Vector3(0, 0, 720f), true);
        parms.Prop("localScale", new Vector3(ScaleOutTarget, ScaleOutTarget, 0f));
        HOTween.To(transform, 1f, parms).ApplyCallback(CallbackType.OnComplete, MoveObjectInTarget);
    }
    void MoveObjectInTarget()
    {
        this.renderer.sortingOrder = layerInTarget;
        TweenParms parms = new TweenParms();
        // Both tweens keep this object's own z, so its depth does not change.
        parms.Prop("position", new Vector3(Random.Range(TargetOJLeft.transform.position.x, TargetOJRight.transform.position.x), TargetOJ.transform.position.y,this.transform.position.z));
        parms.Prop("rotation", new Vector3(0, 0, 0));
        parms.Prop("localScale", new Vector3(ScaleInTarget, ScaleInTarget,0f));
        HOTween.To(transform, 1f, parms);
        Invoke("CheckFinishScreen", 1.2f);
      
    }
    void CheckFinishScreen()
    {
        // Clearing the tag first means this object can no longer satisfy the RacClean tag check
        // below.
        this.gameObject.tag = "Untagged";
        CheckFinishActionCleanRac();
    }
    void Movethungrac()
    {
        ControlScreen.ShowHelpDia();
        Thungrac.GetComponent<TweenManager>().MoveToNewPosition();
    }
    void CheckFinishActionCleanRac()
    {
        // An object still named RacClean gets the help marker, with the same offset
        // Control3.BeginClean uses. Otherwise the finish runs only when no object is tagged
        // RacClean either.
        if (GameObject.Find("RacClean") != null)
        {
            help1.SetActive(true);
            help1.transform.position = GameObject.Find("RacClean").transform.position + new Vector3(0.15f, 0.6f, 0);
        }
        else
        {
            if (GameObject.FindGameObjectWithTag("RacClean") == null)
            {
                GameObject.Find("BG").GetComponent<SoundEffect>().PlayAudioFinishAction();
                Thungrac.GetComponent<Animator>().SetInteger("state", 1);
                Invoke("Movethungrac", 2f);
            }
        }
    }
}
