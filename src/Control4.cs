/*
 * Coordinates the Control4 scene. Begin shows Mieng with the start audio; after 3.5 s it moves
 * Nhanvat, and 1 s later it enables dragging with help1_a over Item. Two drag actions report back
 * through FinishAction1 and FinishAction2 in either order: the one that completes second activates
 * thungson, while the first points help1_a at the item still left. ActiveNext plays the finish
 * sound and enables btNext; when isEnd is set, it may first hide the banner and show the two
 * menus.
 */
using UnityEngine;
using Holoville.HOTween;
public class Control4: MonoBehaviour {
    public GameObject help1_a;
    public GameObject help2_a;
    public bool EnableDrap_a = false;

    public GameObject thungchua;
    public GameObject ItemGr;

    bool FinishActionA=false;
    bool FinishActionB = false;
    public GameObject thungson;
    //
    public GameObject Nhanvat;
    public Animator btNext;
    public GameObject Mieng;
    public bool isEnd;
    public GameObject menu1;
    public GameObject menu2;
    TestConnect Connect;
    bool showEndOnce = true;

    // Use this for initialization
    void Start () {
	
	}
    /*
     * common method all control
     */
    void ActiveNext()
    {
        if (isEnd)
        {
            print("aaa");
            // showEndOnce limits the ad check to the first ActiveNext call; the menus appear only
            // when TestConnect on LoadAdsApp reports Connected.
            if (showEndOnce)
            {
                showEndOnce = false;
                Connect = GameObject.Find("LoadAdsApp").GetComponent<TestConnect>();
                if (Connect.Connected)
                {
                    MyAdsManager.HideBanner();
                    GameObject.Find("Main Camera").GetComponent<FullScreen>().EnableBanner = false;
                    menu1.SetActive(true);
                    menu2.SetActive(true);
                }
            }
        }
        GameObject.Find("BG").GetComponent<SoundEffect>().PlayAudioFinishScreen();
        btNext.enabled = true;
    }

    void Update()
    {
    }



    
    void MoveCharTurn2()
    {
        Nhanvat.GetComponent<TweenManager>().MoveToNewPosition();
    }

    public void Begin()
    {
        Mieng.SetActive(true);
        GameObject.Find("BG").GetComponent<SoundEffect>().PlayAudioStart();
        Invoke("PlaySoundBegin", 3.5f);
    }
    void PlaySoundBegin()
    {
        Mieng.SetActive(false);
        Nhanvat.GetComponent<TweenManager>().MoveToNewPosition();
        Invoke("EnableDrap", 1f);
    }
    void EnableDrap()
    {
        EnableDrap_a = true;
        help1_a.SetActive(true);
        help1_a.transform.position = GameObject.Find("Item").transform.position + new Vector3(0.15f, 0.6f, 0f);
    }
    void FinishAction1()
    {
        this.FinishActionA = true;
        print("FinishA");
        RestoreThungchua();
        if(this.FinishActionB)
        {
            // Here thungson appears 1.1 s after the thungchua tween starts; from FinishAction2 the
            // delay is 0.1 s.
            Invoke("ActiveThungSon", 1.1f);
        }
        else
        {
            // When Item2 is already gone, no help is shown.
            if(GameObject.Find("Item2")!=null)
            {
                help1_a.SetActive(true);
                help1_a.transform.position = GameObject.Find("Item2").transform.position + new Vector3(0.15f, 0.6f, 0f);
            }
            
        }
    }
    void FinishAction2()
    {
        print("FinishB");
        this.FinishActionB = true;
        if (this.FinishActionA)
        {
            Invoke("ActiveThungSon", 0.1f);
        }
        else
        {
            if (GameObject.Find("Item1") != null)
            {
                help1_a.SetActive(true);
                help1_a.transform.position = GameObject.Find("Item1").transform.position + new Vector3(0.15f, 0.6f, 0f);
            }
        }   
    }
    void RestoreThungchua()
    {
        // Reparents ItemGr under thungchua before the tween, so the group travels with the
        // container.
        ItemGr.transform.parent = thungchua.transform;
        thungchua.GetComponent<TweenManager>().MoveToPositionDefault(true);
    }
    void ActiveThungSon()
    {
        thungson.SetActive(true);
    }
}
