/*
 * Lets an object respond to a press inside its own collider in one of the ways chosen by
 * typeAction: change the animator's state, switch on ItemToPlay, or follow the pointer. The
 * optional flags run first, in order: deactivate, disable collider, set default state. A drag ends
 * on release, sending the object to positionDefaultToUse and turning its collider back on.
 * StopMove ends a drag in place, and ActiveHelp reopens the collider and shows Help1.
 */
using UnityEngine;

public class Man1_DrapItemToTarget : MonoBehaviour {
    #region Property
    /// <summary>
    /// AutoTween is accepted but has no press branch, so only the optional flags apply in that
    /// mode.
    /// </summary>
    public enum TypeAction
    {
        Drap, PlayAnimation, CreatItemToPlay, AutoTween
    }
    public int stateActionToPlayAnimation;
    public bool ShowHelp;
    public GameObject Help1;
    public GameObject Help2;
    public bool DisableCollider;
    public bool SetAnimationDefault;
    public int StateAnimationDefault;
    public bool DisableWhenCreatItem;
    public GameObject ItemToPlay;

    Animator animator;
    Vector3 positionDefault;
    /// <summary>
    /// RestorePosition uses this inspector value, not the position stored in Awake.
    /// </summary>
    public Vector3 positionDefaultToUse;
    bool move;

    public TypeAction typeAction = TypeAction.PlayAnimation;
    #endregion
    
    #region function

    void Awake()
    {
        animator = GetComponent<Animator>();
        positionDefault = transform.position;
    }
    // Use this for initialization
    void Start()
    {
    }

    void ActiveHelp()
    {
        // Needed before pressing works again when DisableCollider has turned the collider off.
        collider2D.enabled = true;
        if (Help1 != null)
        {
            Help1.SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if ((Time.timeScale == 0))
        {
            return;
        }
        if (Input.GetMouseButtonDown(0))
        {
            Vector3 touchPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            if (collider2D.OverlapPoint(new Vector2(touchPos.x, touchPos.y)))
            {
                if (DisableWhenCreatItem)
                {
                    // The object stops receiving Update from the next frame, yet the checks below
                    // still run now.
                    gameObject.SetActive(false);
                }
                if (DisableCollider)
                {
                    collider2D.enabled = false;
                }
                if (SetAnimationDefault)
                {
                    // In PlayAnimation mode this state is overwritten in the same frame by
                    // stateActionToPlayAnimation.
                    animator.SetInteger("state", StateAnimationDefault);
                }
                if (typeAction == TypeAction.PlayAnimation)
                {
                    animator.SetInteger("state", stateActionToPlayAnimation);
                }
                else if (typeAction == TypeAction.CreatItemToPlay)
                {
                    ItemToPlay.SetActive(true);
                }
                else if (typeAction == TypeAction.Drap)
                {
                    // Help swaps only when ShowHelp is set, while RestorePosition swaps it back
                    // regardless.
                    if (ShowHelp)
                    {
                        if (Help1 != null)
                        {
                            Help1.SetActive(false);
                        }
                        if (Help2 != null)
                        {
                            Help2.SetActive(true);
                        }
                    }
                    move = true;
                }
            }
        }

        if (move)
        {
            Vector3 touchPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            transform.position = new Vector3(touchPos.x, touchPos.y, transform.position.z);
        }
        // Only a drag in progress is restored; other releases leave the object alone.
        if (Input.GetMouseButtonUp(0) && move)
        {
            move = false;
            RestorePosition();
        }
    }

    public void RestorePosition()
    {
        if (typeAction == TypeAction.Drap)
        {
            if (Help1 != null)
            {
                Help1.SetActive(true);
            }
            if (Help2 != null)
            {
                Help2.SetActive(false);
            }
            if (SetAnimationDefault)
            {
                GetComponent<Animator>().SetInteger("state", 0);
            }
        }
        transform.position = Vector3.Lerp(transform.position, positionDefaultToUse, 1);
        collider2D.enabled = true;
    }

    public void StopMove()
    {
        move = false;
        if (Help2 != null)
        {
            Help2.SetActive(false);
        }
    }
    #endregion
}
