/*
 * Handles a dragged item touching the object named by TagTarget: particles and sound play,
 * Control2's drag gate reopens, the item is marked Cleaned and tweened in two one-second stages
 * onto a random spot in the target. About 1.2 seconds later CheckFinishScreen finds which of three
 * object groups remain and points the help marker at the first of them. It also fires each
 * finished group's effect once, recorded in Control2's FinishAction flags. Once all three flags
 * are set, it shows the ItemClean2 help and enables those items' colliders.
 */
using UnityEngine;
using Holoville.HOTween;

public class CheckOverlapTargetClean : MonoBehaviour {
    public Control2 ControlScreen;
    /// <summary>
    /// Set once the item has reached the target; DrapItemClean stops dragging and skips the
    /// snap-back when it is true.
    /// </summary>
    public bool Cleaned;
    public GameObject TargetOJ;
    public Transform TargetOJLeft;
    public Transform TargetOJRight;
    public GameObject ParticlesEff;
    public GameObject help1, help2;
    public string TagTarget;
    public GameObject Tu, Hopgiay, Thungrac;
    public int layerInTarget;
    // Use this for initialization
    void Start () {
    }
	
    // Update is called once per frame
    void Update () {
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.name == TagTarget)
        {
            if ((Time.timeScale == 0))
            {
                return;
            }
            Instantiate(ParticlesEff);
            GameObject.Find("BG").GetComponent<SoundEffect>().PlayAudioItemClean();
            // Reopens the one-at-a-time drag gate that DrapItemClean closed on pickup, since this
            // item will never be dropped back.
            ControlScreen.EnableDrap_a = true;
            // Clearing the tag, together with the rename in CheckFinishScreen, removes this item
            // from both the name and the tag lookups in CheckFinishAction.
            gameObject.tag = "Untagged";
            help2.SetActive(false);
            Cleaned = true;
            MoveObjectToTarget();
        }
    }

    void MoveObjectToTarget()
    {
        // Disabled first so the trigger cannot fire again while the item tweens through the
        // target.
        gameObject.collider2D.enabled = false;
        TweenParms tweenParams = new TweenParms();
        tweenParams.Prop("position", new Vector3(TargetOJ.transform.position.x, TargetOJ.transform.position.y, transform.position.z) + new Vector3(0, 1.5f, 0));
        // The true flag makes the rotation relative, so the item spins two full turns about z on
        // its way up.
        tweenParams.Prop("rotation", new Vector3(0, 0, 720), true);
        tweenParams.Prop("localScale", new Vector3(1.1f, 1.1f, 0));
        HOTween.To(transform, 1, tweenParams).ApplyCallback(CallbackType.OnComplete, MoveObjectInTarget);
    }
    
    void MoveObjectInTarget()
    {
        renderer.sortingOrder = layerInTarget;
        TweenParms tweenParams = new TweenParms();
        // Lands at a random x between the left and right markers, at the target's own height.
        tweenParams.Prop("position", new Vector3(Random.Range(TargetOJLeft.transform.position.x, TargetOJRight.transform.position.x), TargetOJ.transform.position.y, transform.position.z));
        tweenParams.Prop("rotation", new Vector3(0, 0, 0));
        tweenParams.Prop("localScale", new Vector3(0.8f, 0.8f, 0));
        HOTween.To(transform, 1, tweenParams);
        // Waits slightly longer than the one-second tween so the check runs after the item has
        // settled.
        Invoke("CheckFinishScreen", 1.2f);
    }

    void CheckFinishScreen()
    {
        gameObject.name = "Untagged";
        // The first group, in order 1 to 3, that still has objects gets the help marker; when none
        // do, help1 stays where it was.
        if (!CheckFinishAction(1))
        {
            ShowHelpForAction(1);
        } else if (!CheckFinishAction(2))
        {
            ShowHelpForAction(2);
        } else if (!CheckFinishAction(3))
        {
            ShowHelpForAction(3);
        }

        // Each block fires once because it sets its flag before recursing. The recursive call
        // re-places the help and handles groups finished meanwhile, and its depth is bounded by
        // the three flags.
        if (CheckFinishAction(1) && !ControlScreen.FinishAction1)
        {
            GameObject.Find("BG").GetComponent<SoundEffect>().PlayAudioFinishAction();
            Tu.GetComponent<TuControl>().CloseTu();
            ControlScreen.FinishAction1 = true;
            CheckFinishScreen();
        }
        if (CheckFinishAction(2) && !ControlScreen.FinishAction2)
        {
            GameObject.Find("BG").GetComponent<SoundEffect>().PlayAudioFinishAction();
            Hopgiay.GetComponent<TweenManager>().MoveToNewPosition();
            ControlScreen.FinishAction2 = true;
            CheckFinishScreen();
        }
        if (CheckFinishAction(3) && !ControlScreen.FinishAction3)
        {
            GameObject.Find("BG").GetComponent<SoundEffect>().PlayAudioFinishAction();
            Thungrac.GetComponent<Animator>().SetInteger("state", 2);
            Invoke("Movethungrac", 2);
            ControlScreen.FinishAction3 = true;
            CheckFinishScreen();
        }
        if (ControlScreen.FinishAction1 && ControlScreen.FinishAction2 && ControlScreen.FinishAction3)
        {
            ControlScreen.ShowHelpClean2();
            ControlScreen.ActiveColliderItem2();
        }
    }
    void Movethungrac()
    {
        Thungrac.GetComponent<TweenManager>().MoveToNewPosition();
    }

    /// <summary>
    /// A group counts as finished only when no active object has its name and none has its tag, so
    /// an object renamed to Untagged but still tagged TuClean keeps group 1 open.
    /// </summary>
    bool CheckFinishAction(int typeAction)
    {
        switch (typeAction)
        {
                //check Tu
            case 1:
                if (GameObject.Find("TuClean") == null && GameObject.FindGameObjectWithTag("TuClean") == null)
                {
                    return true;
                }
                break;
            case 2:
                //Check dochoi
                if (GameObject.Find("DoChoi") == null && GameObject.FindGameObjectWithTag("DoChoi") == null)
                {
                    return true;
                }
                break;
            case 3:
                //check rac
                if (GameObject.Find("RacClean") == null && GameObject.FindGameObjectWithTag("RacClean") == null)
                {
                    return true;
                }
                break;
        }
        return false;
    }

    void ShowHelpForAction(int typeAction)
    {
        switch (typeAction)
        {
                //check Tu
            case 1:
                help1.transform.position = GameObject.Find("TuClean").transform.position + new Vector3(0.15f, 0.6f, 0);
                break;
            case 2:
                //Check dochoi
                help1.transform.position = GameObject.Find("DoChoi").transform.position + new Vector3(0.15f, 0.6f, 0);
                break;
            case 3:
                //check rac
                help1.transform.position = GameObject.Find("RacClean").transform.position + new Vector3(0.15f, 0.6f, 0);
                break;
        }
        help1.SetActive(true);
    }
}
