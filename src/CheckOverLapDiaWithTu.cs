/*
 * Handles dropping a dragged object onto its target in the Control3 scene. When it touches an
 * object whose name equals TagTarget, it marks itself cleaned, unlocks the next drag step and
 * tweens itself onto TargetTransform. 1.5 s after the tween ends, it either asks Control3 to point
 * the help marker at the next object still named DiaClean or, when none is left, plays the finish
 * sound and activates NextControl.
 */
using UnityEngine;
using Holoville.HOTween;

public class CheckOverLapDiaWithTu : MonoBehaviour {
    public Control3 ControlScreen;
    public bool Cleaned = false;
    public GameObject NextControl = null;
    public Transform TargetTransform = null;
    public float ScaleInTarget;
    public GameObject help1;
    public GameObject help2;
    public string TagTarget;
    public int layerInTarget = 0;
    private bool PlayAudio = false;
    private bool PlayAudioFinishAction = false;
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    /// <summary>
    /// Ignored while the game is paused with a time scale of 0. The match is on the other object's
    /// name, not its tag.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
        if (Time.timeScale == 0)
        {
            return;
        }
        if (other.gameObject.name == TagTarget)
        {
            if (!PlayAudio)
            {
                PlayAudio = true;
                GameObject.Find("BG").GetComponent<SoundEffect>().PlayAudioItemClean();
            }
            help2.SetActive(false);
            Cleaned = true;
            MoveObjectToTarget();
            ControlScreen.EnableDrap_b = true;
            // Renaming removes this object from later GameObject.Find searches by its old name,
            // such as the DiaClean check.
            this.gameObject.name = "Untagged";
            this.collider2D.enabled = false;
            NextControl.collider2D.enabled = true;
        }
    }
    void MoveObjectToTarget()
    {
        this.collider2D.enabled = false;
        TweenParms parms = new TweenParms();
        parms.Prop("position", TargetTransform.position);
        parms.Prop("localScale", new Vector3(ScaleInTarget, ScaleInTarget, 0f));
        HOTween.To(transform, 1f, parms).ApplyCallback(CallbackType.OnComplete, MoveObjectInTarget);
    }
    void MoveObjectInTarget()
    {
        this.renderer.sortingOrder = layerInTarget;
        Invoke("CheckFinishAction", 1.5f);
    }
    void CheckFinishAction()
    {
        if (GameObject.Find("DiaClean") != null)
        {
            ControlScreen.ShowHelpDia();
        }
        else
        {
            if (!PlayAudioFinishAction)
            {
                PlayAudioFinishAction = true;
                GameObject.Find("BG").GetComponent<SoundEffect>().PlayAudioFinishAction();
            }
            NextControl.SetActive(true);
        }
    }
}
