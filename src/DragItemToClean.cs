/*
 * Drags whichever tagged object the user presses, found by a point raycast at the pointer, and
 * snaps it back on release unless its Man1_ItemClean component reports Cleaned. Start points the
 * help marker at the first object tagged ItemClean. The Active methods switch on follow-up
 * objects, Choilau after a two-second delay.
 */
using UnityEngine;
using Holoville.HOTween;

public class DragItemToClean : MonoBehaviour {
	public GameObject help1;
	public GameObject help2;
    public GameObject Mayhutmini;
    public GameObject Choilau;
    public GameObject Mayhutbui;
    public GameObject tv;
    GameObject moveOJ;
    Vector3 PositionGameOjectMoveDefault;
    bool move;
    
    #region func
    // Use this for initialization
    void Start()
    {
        ShowHelp();
    }

    public void ShowHelp()
    {
        help1.SetActive(true);
        help1.transform.position = GameObject.FindGameObjectWithTag("ItemClean").transform.position + new Vector3(0.15f, 0.6f, 0);
    }
    void ActiveMayhutMini()
    {
        Mayhutmini.SetActive(true);
    }

    public void ActiveChoilau()
    {
        Invoke("Show2", 2);
    }
    void ActiveMayhutbui()
    {
        Mayhutbui.SetActive(true);
    }
    void Show2()
    {
        Choilau.SetActive(true);
    }

    void ActiveTV()
    {
        tv.GetComponent<Animator>().SetInteger("state", 1);
        tv.collider2D.enabled = true;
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
            RaycastHit2D hit = Physics2D.Raycast(new Vector2(touchPos.x, touchPos.y), Vector2.zero);
            // Objects named Napthungrac or tagged Untagged cannot be picked up, and a press during
            // a drag is ignored.
            if (hit.collider != null && !move && (hit.collider.gameObject.name) != "Napthungrac" && hit.collider.gameObject.tag != "Untagged")
            {
                help1.SetActive(false);
                help2.SetActive(true);

                // Every pickable object must carry Man1_ItemClean, because its Cleaned flag is
                // read below without a null check.
                moveOJ = hit.collider.gameObject;
                PositionGameOjectMoveDefault = hit.collider.gameObject.transform.position;
                move = true;
                hit.collider.gameObject.renderer.sortingOrder = 6;
                // Returning skips the follow and release checks on the pickup frame.
                return;
            }
        }
        if (move)
        {
            // Once Cleaned turns true, the drag ends here without a snap-back.
            if (!moveOJ.GetComponent<Man1_ItemClean>().Cleaned)
            {
                Vector3 touchPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                moveOJ.transform.position = new Vector3(touchPos.x, touchPos.y, moveOJ.transform.position.z);
            } else
            {
                move = false;
            }
        }
        if (Input.GetMouseButtonUp(0))
        {
            if((moveOJ != null) && !moveOJ.GetComponent<Man1_ItemClean>().Cleaned)
            {
                moveOJ.renderer.sortingOrder = 4;
                help1.SetActive(true);
                help2.SetActive(false);
                RestorePosition(moveOJ);
            }
        }
    }

    void RestorePosition(GameObject g)
    {
        // Lerp with t of 1 returns the target exactly, so this is an immediate snap to the saved
        // position.
        g.transform.position = Vector3.Lerp(g.transform.position, PositionGameOjectMoveDefault, 1);
        move = false;
        PositionGameOjectMoveDefault = Vector3.zero;
        moveOJ = null;
    }
    #endregion
}
