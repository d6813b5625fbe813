/*
 * A first tap on this object hides its help marker, blocks further taps and sets the animator
 * state to 1. 3 s later, son is destroyed, DrapItem and TweenManager are enabled, the help and
 * collider come back and the state becomes 2.
 */
using UnityEngine;

public class Conlan : MonoBehaviour {
    public GameObject son;
    Animator ani;
    public GameObject Help1;
    bool check = false;
    // Use this for initialization
    void Awake () {
        ani = this.GetComponent<Animator>();
	}
    void Start()
    {
      

    }
	// Update is called once per frame
	void Update () {
        if (Time.timeScale == 0)
        {
            return;
        }
        // check stays true after the first tap, so this tap handling runs only once.
        if (Input.GetMouseButtonDown(0)&&!check)
        {
            Vector3 touchpos0 = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            if (this.collider2D.OverlapPoint(new Vector2(touchpos0.x, touchpos0.y)))
            {
                check = true;
                Help1.SetActive(false);
                this.collider2D.enabled = false;
                ani.SetInteger("state", 1);
                Invoke("ActiveState2", 3f);
                
            }
        }
	}
    void ActiveAnimator()
    {
        ani.enabled = true;
        this.collider2D.enabled = true;
        Help1.SetActive(true);
    }
    void ActiveState2()
    {
        Destroy(son);
        this.GetComponent<DrapItem>().enabled = true;
        this.GetComponent<TweenManager>().enabled = true;
        Help1.SetActive(true);
        this.collider2D.enabled = true;
        ani.SetInteger("state", 2);
    }
}
