/*
 * Lets the player drag this object with the mouse while the shared Control3 flag EnableDrap_b is
 * free. The object snaps back to where it started if it is released before CheckOverLapDiaWithTu
 * reports it Cleaned.
 */
using UnityEngine;

public class DrapDia : MonoBehaviour
{
	public GameObject help1;
	public GameObject help2;
	public Control3 ControlScreen;
	public int layerDrap;
	Vector3 PositionGameOjectMoveDefault;
	bool move;
	int layerDefault;

	void Start(){

	}
	// Update is called once per frame
	void Update(){
        if (Time.timeScale == 0)
        {
            return;
        }
        if (Input.GetMouseButtonDown(0))
        {
            Vector3 p = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // Taking EnableDrap_b stops any other object using the same flag from starting a drag.
            // The rename keeps the held object from being found by its usual name.
            if (GetComponent<Collider2D>().OverlapPoint(new Vector2(p.x, p.y)) && !move && ControlScreen.EnableDrap_b)
            {
                ControlScreen.EnableDrap_b = false;
                gameObject.name = "Untagged";
                help1.SetActive(false);
                help2.SetActive(true);
				PositionGameOjectMoveDefault = gameObject.transform.position;
                move = true;
				layerDefault = gameObject.GetComponent<SpriteRenderer>().sortingOrder;
				gameObject.GetComponent<SpriteRenderer>().sortingOrder = layerDrap;
				return;
            }
        }
		// Once Cleaned is set, dragging stops here without RestorePosition, so this component
		// leaves the name, sorting order and flag as they are.
		if(move){
			if(!GetComponent<CheckOverLapDiaWithTu>().Cleaned){
				Vector3 MousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				transform.position = new Vector3(MousePos.x,MousePos.y,transform.position.z);
			}else
				move = false;
		}

		if(Input.GetMouseButtonUp(0) && move)
		{
			if(!GetComponent<CheckOverLapDiaWithTu>().Cleaned){
				gameObject.name = "DiaClean";
				help1.SetActive(true);
				help2.SetActive(false);
				RestorePosition();
			}
		}

	}

	void RestorePosition(){
		// With t = 1 the lerp returns the saved position, so the object jumps straight back.
		transform.position = Vector3.Lerp(transform.position,PositionGameOjectMoveDefault,1.0f);
		move = false;
		PositionGameOjectMoveDefault = Vector3.zero;

		GetComponent<SpriteRenderer>().sortingOrder = layerDefault;

		ControlScreen.EnableDrap_b = true;
	}

}
