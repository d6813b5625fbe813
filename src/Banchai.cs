using UnityEngine;

public class Banchai : MonoBehaviour {
    public GameObject khanlau;
    // Use this for initialization
    void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void ActiveCleanBontam()
    {
        this.GetComponent<TweenManager>().MoveToPositionDefault(true);
        khanlau.SetActive(true);
    }
}
