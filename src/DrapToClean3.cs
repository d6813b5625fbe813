/*
 * Drags this item while Control3's EnableDrap_a is true, setting it false on pickup and back to
 * true when a drop snaps the item home. Following the pointer stops once the
 * CheckOverlapwithTarget3 component on the same object has Cleaned set. Until then, a release
 * restores the saved position and sort order.
 */
using UnityEngine;

public class DrapToClean3 : MonoBehaviour {
    public GameObject help1;
    public GameObject help2;
    public Control3 ControlScreen;
    public int layerDrap;
    Vector3 PositionGameOjectMoveDefault;
    bool move;
    int layerDefault;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if ((Time.timeScale == 0))
        {
            return;
        }
        if (Input.GetMouseButtonDown(0))
        {
            Vector3 touchPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // All three conditions are needed: a press inside this collider, no drag already
            // running, and the shared gate open.
            if (collider2D.OverlapPoint(new Vector2(touchPos.x, touchPos.y)) && !move && ControlScreen.EnableDrap_a)
            {
                ControlScreen.EnableDrap_a = false;
                help1.SetActive(false);
                help2.SetActive(true);
                PositionGameOjectMoveDefault = gameObject.transform.position;
                move = true;
                layerDefault = gameObject.renderer.sortingOrder;
                gameObject.renderer.sortingOrder = layerDrap;
                return;
            }
        }
        if (move)
        {
            // That component must be on this object, since GetComponent's result is used without a
            // null check.
            if (!GetComponent<CheckOverlapwithTarget3>().Cleaned)
            {
                Vector3 touchPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                transform.position = new Vector3(touchPos.x, touchPos.y, transform.position.z);
            } else 
            {
                move = false;
            }
        }
        
        if (Input.GetMouseButtonUp(0))
        {
            if (move && !GetComponent<CheckOverlapwithTarget3>().Cleaned)
            {
                help1.SetActive(true);
                help2.SetActive(false);
                RestorePosition();
            }
        }
	}

    void RestorePosition()
    {
        // Lerp at t of 1 snaps straight to the saved spot.
        transform.position = Vector3.Lerp(transform.position, PositionGameOjectMoveDefault, 1);
        move = false;
        PositionGameOjectMoveDefault = Vector3.zero;
        renderer.sortingOrder = layerDefault;
        ControlScreen.EnableDrap_a = true;
    }
}
