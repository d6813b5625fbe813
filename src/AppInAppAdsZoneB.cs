/*
 * Shows the next ZoneB ad from AppInAppGetter on this sprite when ShowAds is called, which
 * DialogQuit does on each enable, and opens the store page for its id on click. If there is no
 * connection or no usable entry, it asks DialogQuit to switch to its offline layout instead.
 */
using UnityEngine;

public class AppInAppAdsZoneB : MonoBehaviour
{
    SpriteRenderer render;
    BoxCollider2D myColl;
    TestConnect Connect;
    public string linkConnect;
    float TimeDelay = 0;

    void Awake()
    {
        Connect = GameObject.Find("LoadAdsApp").GetComponent<TestConnect>();
        render = GetComponent<SpriteRenderer>();
        myColl = GetComponent<BoxCollider2D>();
    }

    public void ResetTime()
    {
        CheckShow = false;
    }

    float timeRun;
    public float timeCheck;
    void Update()
    {
    }

    bool GetTimeDelay;
    void GetTimeDelayGame()
    {
        if (!GetTimeDelay)
        {
            if (AppInAppGetter.TimeDelayImage_ZoneB > 0)
            {
                TimeDelay = AppInAppGetter.TimeDelayImage_ZoneB;
                GetTimeDelay = true;
            }
        }
    }
    /// <summary>
    /// Hides the sprite and stops clicks, fetching its components itself in case they are still
    /// unset.
    /// </summary>
    public void disableShit()
    {
        if (render == null)
        {
            render = GetComponent<SpriteRenderer>();
        }
        render.enabled = false;
        if (myColl == null)
        {
            myColl = GetComponent<BoxCollider2D>();
        }
        myColl.enabled = false;
    }

    bool IsLoadAds;
    bool Repeat;
    bool CheckShow;
    int indexTest;
    public void ShowAds()
    {
        // The collider goes off first, so the previous ad stays unclickable unless a new one is
        // accepted below.
        if (myColl != null)
        {
            myColl.enabled = false;
        }
        string _link = string.Empty;
        Sprite _sprite = null;

        GameInit GI = AppInAppGetter.GetGame_ZoneB();
        if (GI != null)
        {
            _link = GI.GetLink();
            _sprite = GI.GetImage();
        }
        // These lookups repeat the Awake ones, so the call works even while the fields are still
        // unset.
        if (Connect == null)
        {
            Connect = GameObject.Find("LoadAdsApp").GetComponent<TestConnect>();
        }
        if (render == null)
        {
            render = GetComponent<SpriteRenderer>();
        }
        if (myColl == null)
        {
            myColl = GetComponent<BoxCollider2D>();
        }
        if (Connect.Connected && _link != null && _link != string.Empty && _sprite != null)
        {

            if (Connect.Connected)
            {
                render.sprite = _sprite;
                myColl.enabled = true;
                linkConnect = _link;
                render.enabled = true;
            }
            else
            {
                render.enabled = false;
            }
        }
        else
        {
            // Requires an active object named DialogQuit. Only the dialog layout changes here;
            // this image keeps its current renderer state.
            GameObject.Find("DialogQuit").GetComponent<DialogQuit>().disableA();
        }

    }

    void OnEnable()
    {
    }

    void OnMouseDown()
    {
        Application.OpenURL("market://details?id=" + linkConnect);
    }
}
