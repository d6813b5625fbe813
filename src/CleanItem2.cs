/*
 * Click-to-tidy item: a full click renames it so Control2.ShowHelpClean2 no longer finds it, hides
 * help, disables the collider and straightens it, tweening non-book items away. Hovering enlarges
 * it to 1.1, and leaving restores its size and re-points the help.
 */
using UnityEngine;

public class CleanItem2 : MonoBehaviour {
    public bool IsBook;
    public GameObject Help;
    public Control2 ControlScreen;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnMouseUpAsButton()
    {
        if ((Time.timeScale == 0))
        {
            return;
        }
        gameObject.name = "Untagged";
        Help.SetActive(false);
        transform.localScale = new Vector3(1, 1, 1);
        gameObject.collider2D.enabled = false;
        if(IsBook)
        {
            transform.rotation = Quaternion.identity;
        } else 
        {
            GetComponent<TweenManager>().MoveToNewPosition();
            transform.rotation = Quaternion.identity;
        }
    }
    void OnMouseEnter()
    {
        transform.localScale = new Vector3(1.1f, 1.1f, 1);
    }

    void OnMouseExit()
    {
        transform.localScale = new Vector3(1, 1, 1);
        ControlScreen.ShowHelpClean2();
    }
}
